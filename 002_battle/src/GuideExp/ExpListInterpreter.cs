/*
 * Turns an argument list into a sequence of lazily compiled argument evaluators, so an argument
 * expression is compiled only when its lazy wrapper is forced.
 */
using System;
using System.Collections.Generic;
using GuideExp.VisitSkeleton;
using GuideExp.Absyn;
using FP;

namespace GuideExp
{
    using FP; // FP.Tuple and FP.Lazy before System's (the engine's .NET had neither)
    internal class ExpListInterpreter : AbstractExpListVisitor<IEnumerable<Lazy<Func<object, SemanticValue>>>, IntpContext>
    {
        ExpListInterpreter() { }
        public static readonly ExpListInterpreter instance = new ExpListInterpreter();

        public override IEnumerable<Lazy<Func<object, SemanticValue>>> Visit(NilExpList nilexplist_, IntpContext ctx)
        {
            return empty;
        }
        /// <summary>
        /// Shared empty array returned for every empty list.
        /// </summary>
        private static Lazy<Func<object, SemanticValue>>[] empty = new Lazy<Func<object, SemanticValue>>[0];
        public override IEnumerable<Lazy<Func<object, SemanticValue>>> Visit(OneExpList oneexplist_, IntpContext ctx)
        {
            // Nothing is compiled until the caller both enumerates the sequence and forces this
            // item.
            yield return Lazy.Create(() => oneexplist_.Exp_.Accept(ExpInterpreter.instance, ctx));
        }

        public override IEnumerable<Lazy<Func<object, SemanticValue>>> Visit(ConsExpList consexplist_, IntpContext ctx)
        {
            yield return Lazy.Create(() => consexplist_.Exp_.Accept(ExpInterpreter.instance, ctx));
            // The tail is compiled the same way and its items follow the head's, keeping source
            // order.
            var rec = consexplist_.ExpList_.Accept(this, ctx);
            foreach (var item in rec)
                yield return item;
        }

    }
}
