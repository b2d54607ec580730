/*
 * Holds one slot for each kind of value the expression parser produces, with implicit conversions
 * between the struct and an expression node.
 */
using System;
using System.Linq;
using FP;
using GuideExp.VisitSkeleton;

namespace GuideExp
{
    public struct ValueType
    {
        public int int_;
        public char char_;
        public double double_;
        public string string_;
        public global::GuideExp.Absyn.Exp exp_;
        public global::GuideExp.Absyn.IdentList identlist_;
        public global::GuideExp.Absyn.NonEmptyIdentList nonemptyidentlist_;
        public global::GuideExp.Absyn.SelectorList selectorlist_;
        public global::GuideExp.Absyn.ExpList explist_;
        public global::GuideExp.Absyn.EnumValue enumvalue_;
        public global::GuideExp.Absyn.TrueValue truevalue_;
        public global::GuideExp.Absyn.FalseValue falsevalue_;

        static public implicit operator global::GuideExp.Absyn.Exp(global::GuideExp.ValueType vt)
        {
            // A missing expression is logged but not treated as fatal; the null is still returned.
            if (vt.exp_ == null)
            {
                GameDebug.LogError("bad cast from GuideExp.ValueType to Absyn.Exp");
            }
            return vt.exp_;
        }

        static public implicit operator global::GuideExp.ValueType(global::GuideExp.Absyn.Exp e)
        {
            // Only exp_ is set; every other slot keeps its default of null or zero.
            global::GuideExp.ValueType tmp = new global::GuideExp.ValueType();

            tmp.exp_ = e;
            return tmp;
        }

    }
}
