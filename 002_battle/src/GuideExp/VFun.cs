namespace GuideExp
{
	public sealed partial class VFun {
		/// <summary>
		/// Two function values are equal when they hold the same code under the same type, as
		/// GetHashCode hashes them.
		/// </summary>
		public override bool Equals(SemanticValue obj) {
			var v = obj as VFun;
			return v != null && v.semType == semType && v.code == code;
		}
	}
}
