/*
 * A lazy value whose evaluation gives either the value or an exception, and a semigroup with a
 * unit and a combine step.
 */
using System;

namespace FP
{
    public interface Lazy<T>
    {
        T Value { get; }
        Either<T, Exception> eval { get; }
        void WaitForEval(Action<Either<T, Exception>> onFinished);
    }

    public interface SemiGroup<T>
    {
        T UNIT { get; }
        T Combine(T a, T b);
    }
}
