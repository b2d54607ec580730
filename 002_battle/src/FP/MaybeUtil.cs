/*
 * Defines Maybe for reference types and converts it to and from an Either that carries Dummy on
 * the empty side. Maybe.Create and Maybe.Nothing build the two cases, and all branching goes
 * through the abstract maybe and doIf methods. Equality compares two Maybes, or a Maybe with an
 * Either, first by case and then by the held value through Object.Equals.
 */
using System;

namespace FP
{
    public static class MaybeUtil
    {
        /// <summary>
        /// Just x becomes Left x and Nothing becomes Right Dummy.Unit; toMaybe on Either&lt;T,
        /// Dummy&gt; turns them back.
        /// </summary>
        public static Either<T, Dummy> toEither<T>(this Maybe<T> m) where T : class
        {
            return m.maybe(arg => Either.Left<T, Dummy>(arg), () => Either.Right<T, Dummy>(Dummy.Unit));
        }


        public static Maybe<T> toMaybe<T>(this Either<T, Dummy> eith) where T : class
        {
            return eith.eitherT(arg => Maybe.Create(arg), arg => Maybe.Nothing<T>());
        }

        /// <summary>
        /// Mirror of toEither: the value goes to the Right side and Nothing becomes Left
        /// Dummy.Unit.
        /// </summary>
        public static Either<Dummy, T> toEitherRight<T>(this Maybe<T> m) where T : class
        {
            return m.maybe(arg => Either.Right<Dummy, T>(arg), () => Either.Left<Dummy, T>(Dummy.Unit));
        }


        public static Maybe<T> toMaybe<T>(this Either<Dummy, T> eith) where T : class
        {
            return eith.eitherT(arg => Maybe.Nothing<T>(), arg => Maybe.Create(arg));
        }
    }

    public sealed class Maybe
    {
        public Maybe() { }

        /// <summary>
        /// Always returns a Just, even for null data; use Nothing to get an empty Maybe.
        /// </summary>
        public static Maybe<T> Create<T>(T data) where T : class
        {
            return new Immutable.Just<T>(data);
        }

        public static Maybe<T> Nothing<T>() where T : class
        {
            return Immutable.Nothing<T>.Instance;
        }
    }

    public static class MaybeExtesion
    {
        /// <summary>
        /// Works for value-type results too: it goes through the void maybe overload and captures
        /// the result, while the generic maybe requires R to be a class.
        /// </summary>
        public static R maybeT<T, R>(this Maybe<T> m, Func<T, R> something, Func<R> nothing) where T : class
        {
            R result = default(R);
            m.maybe(arg => result = something(arg), () => result = nothing());
            return result;
        }


    }

    public abstract class Maybe<T> : IEquatable<Maybe<T>> where T : class
    {
        public abstract R maybe<R>(Func<T, R> something, Func<R> nothing) where R : class;
        public abstract void maybe(Action<T> something, Action nothing);
        public abstract bool isNothing();
        public abstract bool doIfSomething<R>(Func<T, R> something);
        public abstract bool doIfSomething(Action<T> something);
        public abstract bool doIfNothing<R>(Func<R> nothing);
        public abstract bool doIfNothing(Action nothing);

        protected Maybe() { }
        public override bool Equals(object obj)
        {
            Maybe<T> other = obj as Maybe<T>;
            if ((object)other != null)
            {
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Delegates to the == operator, so equal means the same case and, for two Justs,
        /// Object.Equals on their values.
        /// </summary>
        public bool Equals(Maybe<T> other)
        {
            return (object)other != null && this == other;
        }

        /// <summary>
        /// Returns the held value, which is null for a Just built from null; Nothing throws. A null
        /// Maybe throws NullReferenceException at the doIfSomething call.
        /// </summary>
        public static explicit operator T(Maybe<T> maybeT)
        {
            var result = default(T);
            var hasSomething = false;
            maybeT.doIfSomething(arg => { result = arg; hasSomething = true; });
            if (hasSomething) { return result; }
            throw new Exception("Can not cast Nothing to Something of " + typeof(T));
        }

        /// <summary>
        /// Two null references are equal, while one null reference never equals anything. Two
        /// Nothings are equal. Two Justs compare their values with Object.Equals, so Just(null)
        /// equals Just(null). Nothing and Just differ.
        /// </summary>
        public static bool operator ==(Maybe<T> a, Maybe<T> b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a != null && (object)b != null)
            {
                if (a.isNothing() && b.isNothing())
                    return true;
                else if (!a.isNothing() && !b.isNothing())
                {
                    bool isEquate = false;
                    a.doIfSomething(arg1 =>
                    {
                        b.doIfSomething(arg2 =>
                        {
                            isEquate = Object.Equals(arg1, arg2);
                        });
                    });
                    return isEquate;
                }
            }
            return false;
        }
        public static bool operator !=(Maybe<T> a, Maybe<T> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Nothing matches an Either that is not Left; a Just matches only a Left holding an equal
        /// value, so a Just never equals a non-Left.
        /// </summary>
        public static bool operator ==(Maybe<T> a, Either<T, Dummy> b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a != null && (object)b != null)
            {
                if (a.isNothing())
                    return !b.isLeft();
                else if (!b.isLeft())
                    return a.isNothing();
                else
                {
                    bool isEquate = false;
                    a.doIfSomething(arg1 =>
                    {
                        b.doIfLeft(arg2 =>
                        {
                            isEquate = Object.Equals(arg1, arg2);
                        });
                    });
                    return isEquate;
                }
            }
            return false;
        }
        public static bool operator !=(Maybe<T> a, Either<T, Dummy> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Here the value sits on the Right: Nothing matches a Left, and a Just matches only a
        /// Right holding an equal value.
        /// </summary>
        public static bool operator ==(Maybe<T> a, Either<Dummy, T> b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a != null && (object)b != null)
            {
                if (a.isNothing())
                    return b.isLeft();
                else if (b.isLeft())
                    return a.isNothing();
                else
                {
                    bool isEquate = false;
                    a.doIfSomething(arg1 =>
                    {
                        b.doIfRight(arg2 =>
                        {
                            isEquate = Object.Equals(arg1, arg2);
                        });
                    });
                    return isEquate;
                }
            }
            return false;
        }
        public static bool operator !=(Maybe<T> a, Either<Dummy, T> b)
        {
            return !(a == b);
        }

    }
}
