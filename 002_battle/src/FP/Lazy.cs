/*
 * Public entry point for creating lazy values, since the Immutable.Lazy constructor is internal.
 */
using System;

namespace FP
{
    public static class Lazy
    {
        public static Lazy<T> Create<T>(Func<T> valueFactory)
        {
            return new Immutable.Lazy<T>(valueFactory);
        }
    }

    public sealed class ParralleEvaluationNotSupported : Exception { public ParralleEvaluationNotSupported() { } }
}
