/*
 * Pause popup for battle. Show opens the view through the UI manager and returns the instance, and
 * SetContinueBtnEvent on that instance lets the caller react when play resumes. Binding wires four
 * buttons found by child path: continue, sound toggle, camera-effect toggle and exit. Each show
 * refreshes the camera button from CameraEffectLogic. Sound choices are saved through
 * LocalDataMgr, while exit tears the battle down and returns to the main scene.
 */
using GameFramework;
using NSGameData;
using UnityEngine;

namespace battle
{
	public class UIBattlePauseView : UIBaseView
	{
		private System.Action continueBtnEvent;

		private UILabel m_SoundSwitchTitle;

		private TweenAlpha twAlpha;

		public UIBattlePauseView()
		{
		}

		public static UIBattlePauseView Show()
		{
			((ViewManager)UIManager.Instance).ShowView<UIBattlePauseView>(ViewID.BattlePause, null, null);
			return UIBaseView.uiManager.GetView(ViewID.BattlePause) as UIBattlePauseView;
		}

		protected override void InitViewProperty()
		{
			base.InitViewProperty();
			this.SetPopupViewProperty();
			this.ColliderEvent = null;
		}

		protected override void OnBindViewElements()
		{
			UIButton continueButton = base.transform.Find("BackToBattleButton").GetComponent<UIButton>();
			UIUtility.SetButtonEventDelegate(continueButton, new EventDelegate.Callback(this.onContinuePressed), true);
			UIButton soundButton = base.transform.Find("SoundSwitchButton").GetComponent<UIButton>();
			UIUtility.SetButtonEventDelegate(soundButton, new EventDelegate.Callback(this.OnSoundSwitchPressed), true);
			this.m_SoundSwitchTitle = base.transform.Find("SoundSwitchButton/Title").GetComponent<UILabel>();
			// The title uses config entry 37 if either background or effect sound is off, and
			// entry 36 only when both are on.
			this.m_SoundSwitchTitle.text = ((!SoundManager.Instance.IsEnableBgSound || !SoundManager.Instance.IsEnableEffectSound) ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("37").Text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("36").Text);
			UIButton cameraButton = base.transform.Find("CamereSwitchButton").GetComponent<UIButton>();
			UIUtility.SetButtonEventDelegate(cameraButton, new EventDelegate.Callback(this.OnCameraSwitchPressed), true);
			UIButton exitButton = base.transform.Find("ExitBattleButton").GetComponent<UIButton>();
			UIUtility.SetButtonEventDelegate(exitButton, new EventDelegate.Callback(this.onExitBattlePressed), true);
		}

		protected override void OnShowView()
		{
			base.OnShowView();
			this.ApplyCameraEffectState();
		}

		public void SetContinueBtnEvent(System.Action pEvent)
		{
			this.continueBtnEvent = pEvent;
		}

		private void onContinuePressed()
		{
			((ViewManager)UIBaseView.uiManager).CloseView(this.ID, null);
			if (this.continueBtnEvent != null)
			{
				this.continueBtnEvent();
			}
		}

		private void OnSoundSwitchPressed()
		{
			string accountId = GameData.AccountId;
			// Only background sound decides which way to switch, but both sound kinds are switched
			// together. Both are saved per account under keys built from the account id, with 0
			// for off and 1 for on.
			if (SoundManager.Instance.IsEnableBgSound)
			{
				this.m_SoundSwitchTitle.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("37").Text;
				SoundManager.Instance.DisableBgSound();
				SoundManager.Instance.DisableEffectSound();
				LocalDataMgr.SetInt(accountId + "GameEffects", 0);
				LocalDataMgr.SetInt(accountId + "GameMusic", 0);
			}
			else
			{
				this.m_SoundSwitchTitle.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("36").Text;
				SoundManager.Instance.EnableBgSound();
				SoundManager.Instance.EnableEffectSound();
				LocalDataMgr.SetInt(accountId + "GameEffects", 1);
				LocalDataMgr.SetInt(accountId + "GameMusic", 1);
			}
		}

		private void OnCameraSwitchPressed()
		{
			// Flips the stored flag and applies it, then redraws the button so the label and gray
			// state match the new value.
			CameraEffectLogic.Set(!CameraEffectLogic.Get());
			CameraEffectLogic.Apply();
			this.ApplyCameraEffectState();
		}

		/// <summary>
		/// Looks the child widgets up on each call. When the effect is off, the label shows entry
		/// 39 in red and the button and both sprites are grayed. When it is on, the label shows
		/// entry 38 in white and nothing is grayed.
		/// </summary>
		public void ApplyCameraEffectState()
		{
			UIButton cameraButton = base.transform.Find("CamereSwitchButton").GetComponent<UIButton>();
			UILabel titleLabel = base.transform.Find("CamereSwitchButton/Title").GetComponent<UILabel>();
			UISprite backSprite = base.transform.Find("CamereSwitchButton/back").GetComponent<UISprite>();
			UISprite frontSprite = base.transform.Find("CamereSwitchButton/front").GetComponent<UISprite>();
			bool effectOn = CameraEffectLogic.Get();
			titleLabel.text = ((!effectOn) ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("39").Text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("38").Text);
			GameUtil.GrayBtn(cameraButton, !effectOn);
			titleLabel.color = ((!effectOn) ? Color.red : Color.white);
			GameUtil.GraySprite(backSprite, !effectOn);
			GameUtil.GraySprite(frontSprite, !effectOn);
		}

		private void onExitBattlePressed()
		{
			// Interrupts the battle first, then clears drop boxes, the battle UI and the music
			// before going back to the main scene.
			BattleEventControl.InterruptBattle();
			DropBoxMgr.instance.DestroyAllBox();
			UIBattleMgr.instance.ExitGame();
			SoundManager.Instance.StopBgSound();
			MainCityOpenWindow.BackMainSceen(null);
		}
	}
}
