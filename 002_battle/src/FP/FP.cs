/*
 * Wraps a struct in a reference type with value equality: two wrappers are equal when their stored
 * values are equal, the hash follows the value, and implicit conversions move between T and
 * Wrapper<T> in both directions.
 */
using System;

namespace FP {
    public static class WrapperExtesion {
        public static Wrapper<T> Wrap<T>(this T wrapped) where T: struct, IEquatable<T> {
            return new Wrapper<T>(wrapped);
        } 
    }
    public class Wrapper<T> : IEquatable<Wrapper<T>> where T: struct, IEquatable<T> {
        private T t;
        public Wrapper (T d) {
            t = d;
        }
        public static Wrapper<T0> Create<T0>(T0 d) where T0: struct, IEquatable<T0> {
            return new Wrapper<T0>(d);
        }
        public override bool Equals(object obj) {
            // The as-cast gives null for any other type, so Equals(object) then returns false.
            var a = obj as Wrapper<T>;
            return Equals(a);

        }
        public override int GetHashCode() {
            return t.GetHashCode();
        }
        public bool Equals(Wrapper<T> other) {
            // Casting to object checks the reference directly instead of re-entering the
            // overloaded ==.
            return (object)other != null && other.t.Equals(t);
        }
        public T Value {
            get { return this.t; }
            set { t = value; }
        }
        public override string ToString() {
            return string.Format("[Wrapper<{0}>: Value={1}]", typeof(T), t);
        }
        public static implicit operator T(Wrapper<T> w) {
            return w.t;
        }
        public static implicit operator Wrapper<T>(T d) {
            return new Wrapper<T>(d);
        }
        public static bool operator == (Wrapper<T> a, Wrapper<T> b){
            // Two nulls are equal, a null left side equals nothing else, and a null right side
            // reaches Equals, which returns false.
            if ((object)a == null && (object)b == null)
                return true;
            if ((object)a == null)
                return false;
            return a.Equals(b);
        }
        public static bool operator != (Wrapper<T> a, Wrapper<T> b) {
            return !(a == b);
        }
    }
}
