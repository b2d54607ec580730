/*
 * Single-value type: the private constructor leaves Unit as its only instance.
 */
namespace FP {
	public sealed class Dummy
	{
		private Dummy () {}
		public static readonly Dummy Unit = new Dummy();
	}
}
