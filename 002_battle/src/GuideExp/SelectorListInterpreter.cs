/*
 * Compiles field-access chains into evaluators that project a named member out of an object value.
 * Each step calls project on the value produced by the previous step, passing the environment
 * along. A chain is therefore evaluated from its root outward on every call.
 */
using System;
using GuideExp.Absyn;
using GuideExp.VisitSkeleton;
using FP;

namespace GuideExp
{
    internal class SelectorListInterpreter : AbstractSelectorListVisitor<Func<object, SemanticValue>, IntpContext>
    {
        SelectorListInterpreter() { }
        public static readonly SelectorListInterpreter instance = new SelectorListInterpreter();

        public override Func<object, SemanticValue> Visit(ExpProjList expprojlist_, IntpContext ctx)
        {
            // The root may be any expression; unlike the named case, its type is not checked.
            var root = expprojlist_.Exp_.Accept(ExpInterpreter.instance, ctx);
            var selector = expprojlist_.Ident_;
            return env => {
                return root(env).project(env, selector);
            };
        }

        public override Func<object, SemanticValue> Visit(BasicProjList basicprojlist_, IntpContext ctx)
        {
            var objName = basicprojlist_.Ident_1;
            var selectorName = basicprojlist_.Ident_2;

            return ctx.getFull(objName)
                .maybe<Func<object, SemanticValue>>(
                    atomDef =>
                    {
                        TypeRep ti = atomDef.p1;
                        // The name must be bound with an object type, or compilation fails here;
                        // an unknown name also throws at compile time.
                        if (ti.isObj())
                        {
                            return env =>
                            {
                                var obj = atomDef.p2(env);
                                return obj.project(env, selectorName);
                            };
                        }
                        else
                        {
                            throw new BadTypeException("Only Object can us selector: {0}", atomDef);
                        }
                    }
                    , () => { throw new Exception("Object not found: " + objName); }
                );
        }

        public override Func<object, SemanticValue> Visit(ConsProjList consprojlist_, IntpContext ctx)
        {
            // For a chain of an object and selectors s1 then s2, the prefix compiles to the object
            // projected by s1, and this step projects that result by s2.
            var pre = consprojlist_.SelectorList_.Accept(this, ctx);
            var selectorName = consprojlist_.Ident_;
            return env => {
                var obj = pre(env);
                return obj.project(env, selectorName);
            };
        }
    }
}
