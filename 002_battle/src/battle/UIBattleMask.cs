/*
 * Plays a full-screen fade mask. Show packs the fade times and callbacks into ViewData, and
 * InitData unpacks them. OnShowView plays the background's alpha tween forward over the fade-in
 * time. On finish, the fade-in callback runs and the same tween plays in reverse over the fade-out
 * time, after which the fade-out callback runs. Each callback is cleared after it fires, so it
 * runs at most once per shown mask.
 */
using UnityEngine;
using GameFramework;
using System;

namespace battle
{
	public class UIBattleMask : UIBaseView
	{
		/// <summary>
		/// Durations and callbacks for one fade cycle. They are carried through ViewData.data and
		/// copied into m_MaskData by InitData.
		/// </summary>
		private struct MaskData
		{
			public float m_FadeInTime;
			public float m_FadeOutTime;
			public Action m_OnFadeInFinish;
			public Action m_OnFadeOutFinish;

			public MaskData(float fadeInTime, float fadeOutTime, Action OnFadeInFinish, Action OnFadeOutFinish)
			{
				m_FadeInTime = fadeInTime;
				m_FadeOutTime = fadeOutTime;
				m_OnFadeInFinish = OnFadeInFinish;
				m_OnFadeOutFinish = OnFadeOutFinish;
			}
		}

		private TweenAlpha m_AniAlpha;
		private Transform m_Backgroud;
		private MaskData m_MaskData;

		/* @note: 静态函数,用来做显示这个UI的函数 */
		public static UIBattleMask Show(float fadeInTime, float fadeOutTime, Action onFadeInFinish, Action onFadeOutFinish)
		{
			var viewData = new ViewData();
			MaskData maskData = new MaskData(fadeInTime, fadeOutTime, onFadeInFinish, onFadeOutFinish);
			viewData.data = maskData;
			UIManager.Instance.ShowView<UIBattleMask>(ViewID.UIBattleMask, viewData, null);
			return uiManager.GetView(ViewID.UIBattleMask) as UIBattleMask;
		}

		protected override void InitViewProperty()
		{
			base.InitViewProperty();
			this.ColliderMode = UIViewColliderMode.None;
			this.ShowMode = UIViewShowMode.ExtenalStandalone;
			this.ViewType = UIViewType.PopUp;
		}

		protected override void OnBindViewElements()
		{
			this.m_Backgroud = this.transform.Find("Background");
			this.m_AniAlpha = this.m_Backgroud.GetComponent<TweenAlpha>();
		}

		protected override void InitData(ViewData viewData)
		{
			base.InitData(viewData);
			// The cast requires viewData.data to hold a MaskData, which Show supplies.
			this.m_MaskData = (MaskData)viewData.data;
		}

		protected override void OnShowView()
		{
			base.OnShowView();
			this.m_AniAlpha.duration = this.m_MaskData.m_FadeInTime;
			// EventDelegate.Set replaces any earlier onFinished handlers, so the tween ends by
			// calling only ExecuteFadeInAction.
			EventDelegate.Set(this.m_AniAlpha.onFinished, new EventDelegate.Callback(this.ExecuteFadeInAction));
			this.m_AniAlpha.PlayForward();
		}

		private void ExecuteFadeInAction()
		{
			if (this.m_MaskData.m_OnFadeInFinish != null)
			{
				this.m_MaskData.m_OnFadeInFinish();
				// m_MaskData is a field, so clearing its callback here persists and stops a repeat
				// call if this handler fires again.
				this.m_MaskData.m_OnFadeInFinish = null;
			}
			this.m_AniAlpha.duration = this.m_MaskData.m_FadeOutTime;
			EventDelegate.Set(this.m_AniAlpha.onFinished, new EventDelegate.Callback(this.ExecuteFadeOutAction));
			// The same tween is reused for fade-out. Its duration and finish handler are switched
			// before PlayReverse runs it back toward its starting alpha.
			this.m_AniAlpha.PlayReverse();
		}

		private void ExecuteFadeOutAction()
		{
			if (this.m_MaskData.m_OnFadeOutFinish != null)
			{
				this.m_MaskData.m_OnFadeOutFinish();
				this.m_MaskData.m_OnFadeOutFinish = null;
			}
		}

	}
}
