/*
 * FuncUtil builds identity and composition functions, and FuncSpec exposes them for Func<A,A>
 * through a shared instance. Combine(f, g) runs f first, then g. Each read of UNIT returns a new
 * identity function.
 */
using System;

using FP;

namespace FP
{
    public sealed class FuncUtil
    {
		public static Func<A,A> UNIT<A>()
		{
			return (A a) => {
                return a;
            };
		}

		public static Func<A,C> Combine<A,B,C>(Func<A,B> f, Func<B,C> g)
		{
			return (A a) => {
				return g(f(a));
			};
		}

	}

	public sealed class FuncSpec<A> : SemiGroup<Func<A,A>> {
        private FuncSpec() { }

        public static FuncSpec<A> instance = new FuncSpec<A>();

        public Func<A,A> UNIT {
            get {
                return FuncUtil.UNIT<A> ();
            }
        }

		public Func<A,A> Combine(Func<A,A> f, Func<A,A> g)
		{
			return FuncUtil.Combine<A,A,A> (f, g);
		}
    }
}
