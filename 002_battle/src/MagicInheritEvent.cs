using UnityEngine;

/// <summary>
/// Magic and skill name pair shown on the advance view.
/// </summary>
public struct MagicAdvanceData
{
	public string magicName;
	public string skillName;
}

/// <summary>
/// Sub-views of the magic screen. The order of the members sets their integer values.
/// </summary>
public enum MagicViewType
{
	UpgradeView,	//升级
	AdvanceView,	//进阶
	SmeltView,		//锻造
	InheritView,	//传承
	None,
}

/// <summary>
/// Shared contract for the magic sub-views.
/// </summary>
public interface MagicBaseView
{
	/// <summary>
	/// 显示选中法宝view
	/// </summary>
	/// <param name="magicId">级别低的法宝</param>
	void ShowSelectMagicView(GameObject root, string magicId,System.Action<string> action);

	/// <summary>
	/// 隐藏
	/// </summary>
	void HideView();
	
    /// <summary>
    /// Takes an untyped argument, so the implementation decides how to cast it.
    /// </summary>
    void SetInheritSelectMagic(System.Object par);

	void DestroyView();
}
