/*
 * A lazy value that remembers its result: the factory first runs on the first read, and its
 * result, or the exception it threw, is cached as an Either for every later read.
 */
using System;

namespace FP.Immutable
{
    public sealed class Lazy<T> : FP.Lazy<T>
    {
        Func<Either<T, Exception>> valueFactory;

        internal Lazy(Func<T> factory)
        {
            // On its first call this closure runs the factory, then replaces itself with one that
            // returns the stored result, so the factory is not called again.
            valueFactory = () =>
            {
                Either<T, Exception> res;
                try
                {
                    var v = factory();
                    res = Either.Left<T, Exception>(v);
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e, "lazy evaluating throw error");
                    res = Either.Right<T, Exception>(e);
                }
                valueFactory = () => res;
                return res;
            };
        }

        public Either<T, Exception> eval { get { return valueFactory(); } }

        public void WaitForEval(Action<Either<T, Exception>> onFinished)
        {
            if (onFinished != null) { onFinished(valueFactory()); }
        }

        /// <summary>
        /// Returns the Left value, or rethrows the cached exception on every access when the
        /// factory failed.
        /// </summary>
        public T Value { get { return valueFactory().eitherT(arg => arg, e => { throw e; }); } }
        public override string ToString()
        {
            return string.Format("[Lazy<{1}>: Value={0}]", valueFactory(), typeof(T));
        }
    }
}
