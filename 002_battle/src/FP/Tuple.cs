/*
 * Supplies pairs, triples and quadruples that compare by value; the Create overloads build them
 * with the element types inferred from the arguments. Equals accepts only a tuple of the same
 * arity and type arguments and compares each element with that type's default comparer, and
 * GetHashCode folds the element hashes in order through Hash. Equal tuples therefore always hash
 * alike, which lets them work as keys in a Dictionary or HashSet.
 */
using System.Collections.Generic;

namespace FP
{
    /// <summary>
    /// Creates tuples with the element types taken from the arguments.
    /// </summary>
    public static class Tuple
    {
        public static Tuple<T1, T2> Create<T1, T2>(T1 p1, T2 p2)
        {
            return new Tuple<T1, T2>(p1, p2);
        }

        public static Tuple<T1, T2, T3> Create<T1, T2, T3>(T1 p1, T2 p2, T3 p3)
        {
            return new Tuple<T1, T2, T3>(p1, p2, p3);
        }

        public static Tuple<T1, T2, T3, T4> Create<T1, T2, T3, T4>(T1 p1, T2 p2, T3 p3, T4 p4)
        {
            return new Tuple<T1, T2, T3, T4>(p1, p2, p3, p4);
        }

        /// <summary>
        /// Folds one more element into a running hash: the hash so far times 31, plus the element's
        /// hash from the default comparer, which gives 0 for a null reference rather than throwing.
        /// For a pair whose elements hash to 1 and 2, the result is (17 * 31 + 1) * 31 + 2 = 16370,
        /// so swapping the elements changes the hash.
        /// </summary>
        internal static int Hash<T>(int hash, T value)
        {
            return hash * 31 + EqualityComparer<T>.Default.GetHashCode(value);
        }
    }

    /// <summary>
    /// An immutable pair; two pairs are equal when their elements are, so it serves as a key.
    /// </summary>
    public class Tuple<T1, T2>
    {
        /// <summary>
        /// The fields cannot be reassigned after construction. A mutable element can still change,
        /// though, and its hash changes with it, which would leave the tuple under the wrong bucket
        /// of a hash table that already holds it.
        /// </summary>
        public readonly T1 p1;
        public readonly T2 p2;

        public Tuple(T1 p1, T2 p2)
        {
            this.p1 = p1;
            this.p2 = p2;
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for null, for an unrelated type and for a tuple with other
            // type arguments, so those cases compare unequal instead of throwing.
            var other = obj as Tuple<T1, T2>;
            return other != null
                && EqualityComparer<T1>.Default.Equals(p1, other.p1)
                && EqualityComparer<T2>.Default.Equals(p2, other.p2);
        }

        public override int GetHashCode()
        {
            return Tuple.Hash(Tuple.Hash(17, p1), p2);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", p1, p2);
        }
    }

    /// <summary>
    /// An immutable triple, equal by its elements.
    /// </summary>
    public class Tuple<T1, T2, T3>
    {
        public readonly T1 p1;
        public readonly T2 p2;
        public readonly T3 p3;

        public Tuple(T1 p1, T2 p2, T3 p3)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Tuple<T1, T2, T3>;
            return other != null
                && EqualityComparer<T1>.Default.Equals(p1, other.p1)
                && EqualityComparer<T2>.Default.Equals(p2, other.p2)
                && EqualityComparer<T3>.Default.Equals(p3, other.p3);
        }

        public override int GetHashCode()
        {
            return Tuple.Hash(Tuple.Hash(Tuple.Hash(17, p1), p2), p3);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", p1, p2, p3);
        }
    }

    /// <summary>
    /// An immutable quadruple, equal by its elements.
    /// </summary>
    public class Tuple<T1, T2, T3, T4>
    {
        public readonly T1 p1;
        public readonly T2 p2;
        public readonly T3 p3;
        public readonly T4 p4;

        public Tuple(T1 p1, T2 p2, T3 p3, T4 p4)
        {
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Tuple<T1, T2, T3, T4>;
            return other != null
                && EqualityComparer<T1>.Default.Equals(p1, other.p1)
                && EqualityComparer<T2>.Default.Equals(p2, other.p2)
                && EqualityComparer<T3>.Default.Equals(p3, other.p3)
                && EqualityComparer<T4>.Default.Equals(p4, other.p4);
        }

        public override int GetHashCode()
        {
            return Tuple.Hash(Tuple.Hash(Tuple.Hash(Tuple.Hash(17, p1), p2), p3), p4);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", p1, p2, p3, p4);
        }
    }
}
