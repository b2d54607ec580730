/*
 * Compiles a parsed expression tree into one evaluator closure that takes an environment object
 * and returns a SemanticValue. Each Visit compiles its subexpressions once, up front, and returns
 * a closure that calls their evaluators on every run, so the tree is walked only at compile time.
 * Arithmetic, comparison and logic are left to SemanticValue's operators and conversions. Names
 * are resolved against the IntpContext during compilation, and enumeration values, projections and
 * call arguments are handed to EnumInterpreter, SelectorListInterpreter and ExpListInterpreter.
 */
using System;
using GuideExp.VisitSkeleton;
using FP;
using GuideExp.Absyn;

namespace GuideExp
{
    internal class ExpInterpreter : AbstractExpVisitor<Func<object, SemanticValue>, IntpContext>
    {
        ExpInterpreter() { }
        /// <summary>
        /// Single shared instance; the visitor keeps no state of its own, and the context is passed
        /// in to each Visit.
        /// </summary>
        public static readonly ExpInterpreter instance = new ExpInterpreter();
        

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ELambda elambda_, IntpContext ctx)
        {
            return null;
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ETrueLit etruelit_, IntpContext ctx)
        {
            // The argument is ignored; the bool becomes a SemanticValue through an implicit
            // conversion, as the lambda's return type demands.
            return _ => true;
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EFalseLit efalselit_, IntpContext ctx)
        {
            return _ => false;
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EEnum eenum_, IntpContext ctx)
        {
            var tp = eenum_.EnumValue_.Accept(EnumInterpreter.instance, ctx);
            // Only the evaluator half of the enum's stored pair is kept; its type was already
            // checked during lookup.
            return tp.p2;
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EProjList eprojlist_, IntpContext ctx)
        {
            return eprojlist_.SelectorList_.Accept(SelectorListInterpreter.instance, ctx);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ELess eless_, IntpContext ctx)
        {
            var e1 = eless_.Exp_1.Accept(this, ctx);
            var e2 = eless_.Exp_2.Accept(this, ctx);
            // Both operand evaluators run on every call, the left one first, before the
            // SemanticValue operator compares them.
            return arg => e1(arg) < e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ELessEq elesseq_, IntpContext ctx)
        {
            var e1 = elesseq_.Exp_1.Accept(this, ctx);
            var e2 = elesseq_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) <= e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EGt egt_, IntpContext ctx)
        {
            var e1 = egt_.Exp_1.Accept(this, ctx);
            var e2 = egt_.Exp_2.Accept(this, ctx);
            return arg => (SemanticValue)(e1(arg) > e2(arg));
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EGtEq egteq_, IntpContext ctx)
        {
            var e1 = egteq_.Exp_1.Accept(this, ctx);
            var e2 = egteq_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) >= e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EEqual eequal_, IntpContext ctx)
        {
            var e1 = eequal_.Exp_1.Accept(this, ctx);
            var e2 = eequal_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) == e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EInEqual einequal_, IntpContext ctx)
        {
            var e1 = einequal_.Exp_1.Accept(this, ctx);
            var e2 = einequal_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) != e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EAnd eand_, IntpContext ctx)
        {
            var e1 = eand_.Exp_1.Accept(this, ctx);
            var e2 = eand_.Exp_2.Accept(this, ctx);
            // This uses the & operator, not &&, so both sides are always evaluated; a false left
            // side does not skip the right.
            return arg => e1(arg) & e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EOr eor_, IntpContext ctx)
        {
            var e1 = eor_.Exp_1.Accept(this, ctx);
            var e2 = eor_.Exp_2.Accept(this, ctx);
            // Likewise both sides of | always run, even when the left is already true.
            return arg => e1(arg) | e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ENot enot_, IntpContext ctx)
        {
            var e = enot_.Exp_.Accept(this, ctx);
            return arg => !e(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ENeg eneg_, IntpContext ctx)
        {
            var e = eneg_.Exp_.Accept(this, ctx);
            return arg => -e(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EAdd eadd_, IntpContext ctx)
        {
            var e1 = eadd_.Exp_1.Accept(this, ctx);
            var e2 = eadd_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) + e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ESub esub_, IntpContext ctx)
        {
            var e1 = esub_.Exp_1.Accept(this, ctx);
            var e2 = esub_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) - e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EMul emul_, IntpContext ctx)
        {
            var e1 = emul_.Exp_1.Accept(this, ctx);
            var e2 = emul_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) * e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EDiv ediv_, IntpContext ctx)
        {
            var e1 = ediv_.Exp_1.Accept(this, ctx);
            var e2 = ediv_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) / e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ERemainder eremainder_, IntpContext ctx)
        {
            var e1 = eremainder_.Exp_1.Accept(this, ctx);
            var e2 = eremainder_.Exp_2.Accept(this, ctx);
            return arg => e1(arg) % e2(arg);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EInt eint_, IntpContext ctx)
        {
            // The integer is read from the node when the closure runs, and the environment
            // argument is unused.
            return (x) => (SemanticValue)(eint_.Integer_);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EDouble edouble_, IntpContext ctx)
        {
            return (x) => (SemanticValue)(edouble_.Double_);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EStr estr_, IntpContext ctx)
        {
            return (x) => (SemanticValue)(estr_.String_);
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EAtom eatom_, IntpContext ctx)
        {
            string nm = eatom_.Ident_;
             
            // Lookup happens once, at compile time; a found name yields the stored evaluator
            // itself, so evaluating the atom calls it with the same environment.
            return ctx.getFull(nm)
                .maybe(
                    atomDef =>
                    {
                        return atomDef.p2;
                    }
                    , () => { return a => { throw new Exception("Atom not found:" + nm); }; }
                );
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.ECall ecall_, IntpContext ctx)
        {
            string nm = ecall_.Ident_;
            var argList = ecall_.ExpList_;

            // The name is resolved at compile time, but the function value is produced from the
            // environment on each call, so it may differ between runs.
            return ctx.getFull(nm)
                .maybe<Func<object, SemanticValue>>(
                    atomDef => env =>
                        {
                            var func = atomDef.p2(env);
                            // The argument list is compiled inside the closure, so this step
                            // repeats on every evaluation; its items are lazy, and only those the
                            // function forces get compiled.
                            var args = argList.Accept(ExpListInterpreter.instance, ctx);
                            return func.apply(env, args);
                        }
                    , () => { return a => { throw new Exception("Function not found:" + nm); }; }
                );
        }

        public override Func<object, SemanticValue> Visit(global::GuideExp.Absyn.EComplexCall ecomplexcall_, IntpContext ctx)
        {
            var fun = ecomplexcall_.Exp_.Accept(this, ctx);
            var argLst = ecomplexcall_.ExpList_.Accept(ExpListInterpreter.instance, ctx);
            // For a non-empty list, argLst is a deferred iterator, so each enumeration by apply
            // reruns ExpListInterpreter and builds fresh lazy arguments; only the function
            // expression is compiled just once.
            return env => { var f = fun(env); return f.apply(env, argLst); };
        }
    }
}
