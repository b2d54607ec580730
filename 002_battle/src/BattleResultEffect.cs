/*
 * Drives the victory sequence after a battle. Callers inject scene objects and visibility flags
 * through write-only properties, then call PlayEffect. Delayed timer calls run the star or no-star
 * win effect and then enable the win animator. A coroutine then reveals each reward child in turn.
 * Finally, a queued level-upgrade popup may be shown while this panel is faded out, and the
 * buttons and the optional callback follow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class BattleResultEffect : MonoBehaviour
{
	private GameObject itemListGO;
	private GameObject winEffect;
	private GameObject winEffectNoStar;
	private Animator winAnimator;
	private GameObject starsPanel;
	private GameObject emptyLabel;
	private UIPanel mainPanel;

	private GameObject replay;
	private GameObject hurt;
	private GameObject next;

	private UIScrollView scrollViewLeft;

	private Action onOtherViewShowAct;

	private bool isShowReplay = false;
	private bool isShowHurt = false;
	private bool isShowNext = false;
	private bool isShowStarPanel = false;
	private bool isShowEmptyLabel = false;

	public UIScrollView ScrollViewLeft {
		set {
			scrollViewLeft = value;
		}
	}

	public GameObject StarsPanel {
		set {
			starsPanel = value;
		}
	}

	public GameObject ItemListGO {
		set {
			itemListGO = value;
		}
	}

	public GameObject WinEffect {
		set {
			winEffect = value;
		}
	}

	public Animator WinAnimator {
		set {
			winAnimator = value;
		}
	}

	public GameObject WinEffectNoStar {
		set {
			winEffectNoStar = value;
		}
	}

	public GameObject Replay {
		set {
			replay = value;
		}
	}

	public GameObject Hurt {
		set {
			hurt = value;
		}
	}

	public GameObject Next {
		set {
			next = value;
		}
	}

	public bool IsShowReplay {
		set {
			isShowReplay = value;
		}
	}

	public bool IsShowHurt {
		set {
			isShowHurt = value;
		}	
	}

	public bool IsShowNext {
		set {
			isShowNext = value;
		}
	}

	public bool IsShowStarPanel {
		set {
			isShowStarPanel = value;
		}
	}

	public GameObject EmptyLabel {
		set {
			emptyLabel = value;
		}
	}

	public bool IsShowEmptyLabel {
		set {
			isShowEmptyLabel = value;
		}
	}

	public UIPanel MainPanel {
		set {
			mainPanel = value;
		}
	}

	public Action OnOtherViewShowAct {
		set {
			onOtherViewShowAct = value;
		}
	}

	/// <summary>
	/// Applies the button flags set beforehand. It runs at the end of the reveal, or from the
	/// upgrade view's return logic once that view is done.
	/// </summary>
	public void ShowButtons()
	{
		replay.SetActive(isShowReplay);
		hurt.SetActive(isShowHurt);	
		next.SetActive(isShowNext);

		onOtherViewShowAct.DoOnceNull ();
	}

	/// <summary>
	/// Plays the battle win effect.
	/// 播放战斗胜利特效
	/// </summary>
	public void PlayEffect()
	{
		PlayEffect1 ();
	}

	/// <summary>
	/// With isShowStarPanel set, it enables the ShakeCamera on the "Stars" child if one is found
	/// and waits 3.0s. Otherwise it hides the star panel and waits 2.6s. Either way it then
	/// continues to PlayEffect2.
	/// </summary>
	private void PlayEffect1()
	{
		if(isShowStarPanel) {
			ShakeCamera sc = winEffect.FindThenScript<ShakeCamera> ("Stars");
			if (sc != null) {
				sc.enabled = true;
			}
			winEffect.SetActive (true);
			TimerManager.Instance.CallDelay (3.0f, PlayEffect2);
		} else {
			starsPanel.SetActive (false);
			winEffectNoStar.SetActive (true);
			TimerManager.Instance.CallDelay (2.6f, PlayEffect2);
		}
	}

	private void PlayEffect2()
	{
		winAnimator.enabled = true;
		// The reward reveal starts 1.5s after the animator is enabled.
		TimerManager.Instance.CallDelay (1.5f, PlayEffect3);
	}

	private void PlayEffect3()
	{
		// The coroutine runs on UIManager's MonoBehaviour, not on this component.
		UIManager.Instance.StartCoroutine(tmpEff());	
	}

	private System.Collections.IEnumerator tmpEff()
	{
		// Children are copied into a list first, so the loop indexes a fixed snapshot of them.
		List<GameObject> itemLst = new List<GameObject>();
		foreach (Transform child in itemListGO.transform) {
			itemLst.Add(child.gameObject);
		}
		for (int i = 0; i < itemLst.Count; ++i) {
			GameObject child = itemLst [i];
			child.SetActive (true);
			PlayGoodsSound();
			PartItemIcon childCom = child.GetComponent<PartItemIcon> ();

			// From the seventh item on (i = 6), the scroll view is re-pivoted to its right edge
			// and reset at every step.
			if (i > 5) {
				scrollViewLeft.contentPivot = UIWidget.Pivot.Right;
				scrollViewLeft.ResetPosition ();
			}

			// Each child is expected to carry a PartItemIcon. With 0.2s between items, ten items
			// take about 2s.
			childCom.ShowLightEffect ();
			yield return new WaitForSeconds(0.2f);
		}
		emptyLabel.SetActive (isShowEmptyLabel);
		ShowOtherView ();
	}

	private void PlayGoodsSound()
	{
		GameFramework.SoundManager.Instance.PlayEffectSound ("Assets/Sounds/UI/UI_RewardShow.mp3", true, false);
	}

	/// <summary>
	/// 显示其他提示
	/// 比如升级所得
	/// </summary>
	private void ShowOtherView()
	{
		// If a level-upgrade popup is queued, the panel is made transparent. The registered logic
		// restores it and shows the buttons, and it returns false.
		UpgradeView view = UIManager.Instance.GetSequencePopupView<UpgradeView> (ViewID.RoleLevelUpgrade);
		if (view) {
			HideAll ();
			view.RegisterReturnLogic (() => {
				ShowAll ();
				ShowButtons ();
				return false;
			});
			UIManager.Instance.ExecutePopupEvent (UISeqPopupExecuteEvent.ToShow);
		} else {
			ShowButtons ();
		}
	}

	private void HideAll()
	{
		// Alpha 0 hides the panel visually without deactivating any objects, and a null panel is
		// skipped.
		if (mainPanel) {
			mainPanel.alpha = 0.0f;	
		}
	}

	private void ShowAll()
	{
		if (mainPanel) {
			mainPanel.alpha = 1.0f;
		}
	}
}
