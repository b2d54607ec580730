/*
 * Resolves an enumeration value by looking up its text in the context at compile time. Once the
 * stored type is confirmed to be an enumeration, it returns the stored type and evaluator pair
 * unchanged.
 */
using System;
using GuideExp.VisitSkeleton;
using GuideExp.Absyn;
using FP;

namespace GuideExp
{
    using FP; // FP.Tuple and FP.Lazy before System's (the engine's .NET had neither)
    internal class EnumInterpreter : AbstractEnumValueVisitor<Tuple<TypeRep, Func<object, SemanticValue>>, IntpContext>
    {
        EnumInterpreter() { }
        public static readonly EnumInterpreter instance = new EnumInterpreter();

        public override Tuple<TypeRep, Func<object, SemanticValue>> Visit(EnumValue enumvalue_, IntpContext ctx)
        {
            string nm = enumvalue_.ToString();
            return ctx.getFull(nm)
                .maybe(
                    atomDef =>
                    {
                        TypeRep ti = atomDef.p1;
                        if (ti.isEnum())
                        {
                            return atomDef;
                        }
                        else
                        {
                            throw new BadTypeException("{0} is not an enumeration value ({1})", nm, ti);
                        }
                    }
                    , () => { throw new Exception("Enumeration value not found:" + nm); }
                );
        }
    }
}
