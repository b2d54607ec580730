/*
 * Popup view that shows a tip label and background above a target widget and keeps it inside the
 * screen. ShowView opens the view through UIManager and also runs the given InitView on the
 * returned view. InitView supplies the data getter that UpdateView reads. UpdateView sets the text
 * first and then places the popup, because placement uses the background size.
 */
using System;
using GameFramework;
using UnityEngine;

public class ReleaseSkillTipsView : UIBaseView
{
	private System.Func<ReleaseSkillTipsViewData> GetViewData;

	private GameObject offset;

	private UISprite bg;

	private UILabel tips;

	private float space = 5f;

	public static void ShowView(GameFramework.UIActiveEvent InitView)
	{
		ReleaseSkillTipsView releaseSkillTipsView = GameFramework.UIManager.Instance.ShowView<ReleaseSkillTipsView>(ViewID.UI_RleaseSkillTips, InitView);
		// InitView is handed to UIManager and is also run here directly on the returned view.
		InitView(releaseSkillTipsView);
	}

	public void UpdateView()
	{
		// SetGetViewDataFunc must have been called first, because GetViewData is otherwise null.
		ReleaseSkillTipsViewData releaseSkillTipsViewData = this.GetViewData();
		this.SetTip(releaseSkillTipsViewData);
		this.AdjustPosition(releaseSkillTipsViewData);
	}

	private void SetTip(ReleaseSkillTipsViewData viewData)
	{
		this.tips.text = viewData.Tips;
		// The background anchors are re-evaluated after the text changes, so bg.localSize is
		// current when AdjustPosition reads it.
		this.bg.ResetAnchors();
	}

	private void AdjustPosition(ReleaseSkillTipsViewData viewData)
	{
		this.offset.transform.position = viewData.TargetGO.transform.position;
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(viewData.TargetGO.transform);
		// The popup is lifted by the target's top bound plus half the background height plus the
		// gap. For example, a top of 40 and a height of 30 give 40 + 15 + 5 = 60.
		float liftY = bounds.max.y + this.bg.localSize.y / 2f + this.space;
		this.offset.transform.localPosition += new Vector3(0f, liftY, 0f);
		this.offset.transform.localPosition = this.AdjustInScreen(this.offset.transform.localPosition, this.bg.localSize.x, this.bg.localSize.y);
	}

	private Vector3 AdjustInScreen(Vector3 center, float targetWidth, float targetHeight)
	{
		Vector3 result = default(Vector3);
		// X is clamped by the full background width but y only by half the height. With a screen
		// width of 1280 and a width of 200, x stays within -440..440, so 600 becomes 440. Z is
		// always 0.
		result.x = Math.Max(-DeviceInfo.DisplayScreenWidth / 2 + targetWidth, Math.Min(DeviceInfo.DisplayScreenWidth / 2 - targetWidth, center.x));
		result.y = Math.Max(-DeviceInfo.DisplayScreenHeight / 2 + targetHeight / 2f, Math.Min(DeviceInfo.DisplayScreenHeight / 2 - targetHeight / 2f, center.y));
		return result;
	}

	protected override void InitViewProperty()
	{
		base.InitViewProperty();
		this.ViewType = GameFramework.UIViewType.PopUp;
		this.ShowMode = GameFramework.UIViewShowMode.ExtenalStandalone;
		this.ColliderMode = GameFramework.UIViewColliderMode.None;
	}

	/// <summary>
	/// These child paths must exist in the prefab, otherwise FindCom or GetComponent fails during
	/// binding.
	/// </summary>
	protected override void OnBindViewElements()
	{
		base.OnBindViewElements();
		this.offset = base.gameObject.FindCom("offset");
		this.bg = base.gameObject.FindCom("offset/Bg").GetComponent<UISprite>();
		this.tips = base.gameObject.FindCom("offset/Tips").GetComponent<UILabel>();
	}

	public void SetGetViewDataFunc(System.Func<ReleaseSkillTipsViewData> anFunc)
	{
		this.GetViewData = anFunc;
	}
}
