/*
 * Holds the two cases of Maybe: Nothing, a single shared instance per T, and Just, which wraps a
 * value that may itself be null. Each member runs only the branch for its own case, and the doIf
 * methods report through their bool whether they ran the callback.
 */
using System;

namespace FP.Immutable
{
    public sealed class Nothing<T> : Maybe<T> where T : class
    {
        private Nothing() { }
        /// <summary>
        /// The instance.
        /// </summary>
        public static readonly Nothing<T> Instance = new Nothing<T>();
        public override string ToString()
        {
            return string.Format("[Maybe<{0}>: Value=Nothing]", typeof(T));
        }

        /// <summary>
        /// All Nothings are equal under Maybe's ==, so they share one hash; a Just holding null
        /// also hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override void maybe(Action<T> something, Action nothing)
        {
            nothing();
        }

        public override R maybe<R>(Func<T, R> something, Func<R> nothing)
        {
            return nothing();
        }

        public override bool isNothing()
        {
            return true;
        }

        public override bool doIfSomething<R>(Func<T, R> something)
        {
            return false;
        }
        public override bool doIfSomething(Action<T> something)
        {
            return false;
        }

        /// <summary>
        /// The callback's result is discarded; only the true return tells the caller that it ran.
        /// </summary>
        public override bool doIfNothing<R>(Func<R> nothing)
        {
            nothing();
            return true;
        }

        public override bool doIfNothing(Action nothing)
        {
            nothing();
            return true;
        }

    }

    public sealed class Just<T> : Maybe<T> where T : class
    {
        private T _data;

        /// <summary>
        /// Built through Maybe.Create, which does not reject null, so _data may be null.
        /// </summary>
        internal Just(T data)
        {
            _data = data;
        }

        public override string ToString()
        {
            return string.Format("[Maybe<{0}>: Value=Just {1}]", typeof(T), _data.GenNullStrRep());
        }

        public override int GetHashCode()
        {
            // Uses the wrapped value's hash, or 0 for null, so Justs that are equal under
            // Object.Equals hash alike.
            return _data == null ? 0 : _data.GetHashCode();
        }

        public override bool isNothing()
        {
            return false;
        }

        public override void maybe(Action<T> something, Action nothing)
        {
            something(_data);
        }

        public override R maybe<R>(Func<T, R> something, Func<R> nothing)
        {
            return something(_data);
        }

        public override bool doIfSomething<R>(Func<T, R> something)
        {
            something(_data);
            return true;
        }

        public override bool doIfSomething(Action<T> something)
        {
            something(_data);
            return true;
        }

        public override bool doIfNothing<R>(Func<R> nothing)
        {
            return false;
        }

        public override bool doIfNothing(Action nothing)
        {
            return false;
        }

    }
}
