/*
 * Holds a value that is either a Left or a Right, built through Either.Left and Either.Right,
 * which return EitherLeft and EitherRight instances. Each of these two subclasses sends the either
 * and doIf calls to the callback for its own case and skips the other one, so callers branch by
 * passing both callbacks. eitherT turns the Action-based either into a returned value by writing
 * to a captured local. Equality checks the case first and then compares the held values with
 * Object.Equals.
 */
using System;

namespace FP {
    public static class Either {
        public static Either<L, R> Left<L, R> (L left) {
            return new Immutable.EitherLeft<L, R> (left);
        }

        public static Either<L, R> Right<L, R> (R right) {
            return new Immutable.EitherRight<L, R> (right);
        }
    }

    public static class EitherExtesion {
        public static T eitherT<T, Left, Right> (this Either<Left, Right> eith, Func<Left, T> leftF, Func<Right, T> rightF) {
            // The result stays default(T) only if no callback runs. EitherLeft and EitherRight
            // each call exactly one callback.
            T result = default(T);
            eith.either ((Left left) => result = leftF (left)
                , (Right right) => result = rightF (right));
            return result;
        }

    }

    public abstract class Either<Left, Right> : IEquatable<Either<Left, Right>> {
        public abstract void either (Action<Left> leftF, Action<Right> rightF);
        public abstract bool isLeft (); //是“如果不是left 就是right”以及“left 和 right 是互斥的”两个假设
        public abstract bool doIfLeft<T> (Func<Left, T> leftF);
        public abstract bool doIfLeft (Action<Left> leftF);
        public abstract bool doIfRight<T> (Func<Right, T> rightF);
        public abstract bool doIfRight (Action<Right> rightF);

        public override bool Equals (Object obj) {
            var eitObj = obj as Either<Left, Right>;
            // A null argument or a non-Either object gives false. Otherwise the typed overload
            // decides.
            return (!Object.ReferenceEquals (eitObj, null)) ? Equals (eitObj) : false;
        }

        public bool Equals (Either<Left, Right> other) {
            return !Object.ReferenceEquals (other, null) && this == other;
        }

        public static bool operator == (Either<Left, Right> a, Either<Left, Right> b) {
            //accroding to: https://msdn.microsoft.com/en-us/library/ms173147(v=vs.80).aspx#Y275
            //To compare the variables against null, using the ReferenceEquals static method of the
            //Object class wherever possible to prevent an unwanted invocation of a user-overloaded operator. 
            if (Object.ReferenceEquals (a, null) && Object.ReferenceEquals (b, null))
                return true;
            // The nested doIf calls reach the private data of both sides. isEquate is set only
            // inside the inner callback, so it stays false unless both calls run. For example,
            // Left(3) against Left(3) gives true.
            if (!Object.ReferenceEquals (a, null) && !Object.ReferenceEquals (b, null)) {
                if (a.isLeft () && b.isLeft ()) {
                    bool isEquate = false;
                    a.doIfLeft (aLeft => b.doIfLeft (bLeft => isEquate = Object.Equals (aLeft, bLeft)));
                    return isEquate;
                }
                else if (!a.isLeft () && !b.isLeft ()) {
                    bool isEquate = false;
                    a.doIfRight (aRight => b.doIfRight (bRight => isEquate = Object.Equals (aRight, bRight)));
                    return isEquate;
                }
            }
            // Reached when exactly one side is null or the cases differ. For example, Left(1)
            // against Right(1) gives false even though the held values are equal.
            return false;
        }

        public static bool operator != (Either<Left, Right> a, Either<Left, Right> b) {
            return !(a == b);
        }
    }
}

namespace FP.Immutable {
    // should be an ADT
    public sealed class EitherLeft<Left, Right> : Either<Left, Right> {
        private Left data;

        internal EitherLeft (Left l) {
            this.data = l;
        }

        public override string ToString () {
            return string.Format ("[Either<{0},{1}>: Left= {2}]", typeof (Left), typeof (Right), data.GenNullStrRep ());
        }

        public override int GetHashCode () {
            // Null data hashes to 0. A Left and a Right that hold equal data get the same hash,
            // which is allowed because == treats them as unequal.
            return data == null ? 0 : data.GetHashCode ();
        }

        public override void either (Action<Left> leftF, Action<Right> rightF) { leftF (data); }
        public override bool isLeft () { return true; }
        /// <summary>
        /// The Func result is thrown away. The return value only reports that the callback ran.
        /// </summary>
        public override bool doIfLeft<T> (Func<Left, T> leftF) { leftF (data); return true; }
        public override bool doIfLeft (Action<Left> leftF) { leftF (data); return true; }
        /// <summary>
        /// Returns false without calling rightF. This is how callers can tell that the value was
        /// not a Right.
        /// </summary>
        public override bool doIfRight<T> (Func<Right, T> rightF) { return false; }
        public override bool doIfRight (Action<Right> rightF) { return false; }
    }

    public sealed class EitherRight<Left, Right> : Either<Left, Right> {
        private Right data;

        internal EitherRight (Right r) {
            this.data = r;
        }

        public override string ToString () {
            return string.Format ("[Either<{0},{1}>: Right= {2}]", typeof (Left), typeof (Right), data.GenNullStrRep ());
        }

        public override int GetHashCode () {
            return data == null ? 0 : data.GetHashCode ();
        }

        public override void either (Action<Left> leftF, Action<Right> rightF) { rightF (data); }
        public override bool isLeft () { return false; }
        public override bool doIfLeft<T> (Func<Left, T> leftF) { return false; }
        public override bool doIfLeft (Action<Left> leftF) { return false; }
        /// <summary>
        /// The Func result is thrown away, as in the Left case.
        /// </summary>
        public override bool doIfRight<T> (Func<Right, T> rightF) { rightF (data); return true; }
        public override bool doIfRight (Action<Right> rightF) { rightF (data); return true; }
    }
}
