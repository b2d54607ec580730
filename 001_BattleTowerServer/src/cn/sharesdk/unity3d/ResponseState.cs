using UnityEngine;

namespace cn.sharesdk.unity3d
{
	/// <summary>
	/// Share callback state.
	/// </summary>
	public enum ResponseState
	{
		/// <summary>
		/// Begin = 0 is default(ResponseState), so an unset state reads as Begin.
		/// </summary>
		Begin = 0,
		Success = 1,
		Fail = 2,
		Cancel = 3,
		BeginUPLoad = 4
	}
}
