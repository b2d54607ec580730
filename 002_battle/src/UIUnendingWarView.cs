/*
 * Drives the main chapter-selection screen: it shows one card per chapter, displays two score
 * totals and routes button clicks to actions supplied by the caller. Each time the view is shown,
 * it runs the caller's show callback and then may open either a chest popup or a buff-exchange
 * popup. PartMagicFamDifficultyItem is the per-chapter card. It asks MagicFamChapterDataHolder for
 * the chapter's state and the player's level to decide which buttons, gray-out and lock overlay to
 * show. Its click handlers start a challenge, send a sweep request or explain why the chapter is
 * locked.
 */
using UnityEngine;
using GameFramework;
using System;
using System.Collections.Generic;

public class UIUnendingWarView:UIBaseView
{
	private const string path="Assets/UIPrefab/MainCity/MagicFam/Part_FamItem.prefab";
	
	private UILabel magicMoney;
	private UILabel integralTotal;
	private Transform table;
	private Action<UIUnendingWarView> OnShowViewCallback;
	
	private GameObject redPoint;
	private Action<UIUnendingWarView> ViewShowAction;
	
	public UIUnendingWarView ()
	{
	}
	/// <summary>
	/// The same callback is passed to UIManager and is also called directly on the returned view,
	/// so it should be safe to run more than once.
	/// </summary>
	public static UIUnendingWarView Show(Action<UIUnendingWarView> activeEvent)
	{
		UIUnendingWarView view=UIManager.Instance.ShowView<UIUnendingWarView>(ViewID.UIUnendingWar,(activeView)=>{
			activeEvent(activeView as UIUnendingWarView);
		});
		activeEvent(view);
		return view;
	}

	protected override void InitViewProperty ()
	{
		base.InitViewProperty ();
		SetNormalViewProperty ();

	}
	/// <summary>
	/// This and the other Set*Click methods replace the onClick of one named button under offset;
	/// calling one again swaps out the earlier action.
	/// </summary>
	public void SetClickCloseEvent(Action<UIUnendingWarView> closeAction)
	{
		UIEventListener.Get (transform.Find("offset/Btn_Back").gameObject).onClick = (GameObject a) => {
			closeAction(this);
		};
	}
	public void SetClickRankingEvent(Action rankingAction)
	{
		UIEventListener.Get (transform.Find("offset/Btn_IntegralRank").gameObject).onClick = (GameObject a) => {
			rankingAction();
		};
	}
	public void SetClickRewardsEvent(Action rewardsAction)
	{
		UIEventListener.Get (transform.Find("offset/Btn_IntegralReward").gameObject).onClick = (GameObject a) => {
			rewardsAction();
		};
	}
	public void SetClickStorEvent(Action storAction)
	{
		UIEventListener.Get (transform.Find("offset/Btn_Store").gameObject).onClick = (GameObject a) => {
			storAction();
		};
	}
	public void SetClickRuleEvent(Action ruleAction)
	{
		UIEventListener.Get (transform.Find("offset/Btn_Rule").gameObject).onClick = (GameObject a) => {
			ruleAction();
		};
	}
	/// <summary>
	/// The stored callback runs on every OnShowView, before the popup checks.
	/// </summary>
	public void SetOnShowViewEvent(Action<UIUnendingWarView> showEvent)
	{
		OnShowViewCallback=showEvent;
	}
	protected override void OnBindViewElements ()
	{
		table=transform.Find ("offset/Table");
		magicMoney=gameObject.FindThenScript<UILabel> ("offset/MyIntegral/Label");
		integralTotal = gameObject.FindThenScript<UILabel>("offset/AllIntegral/Label");
		redPoint = gameObject.FindCom ("offset/Btn_IntegralReward/redpoint");
	}

	protected override void OnShowView ()
	{
		base.OnShowView ();
		if (OnShowViewCallback != null) {
			OnShowViewCallback (this);
		}
		CheckShowSweepBox();
	}
	
	/// <summary>
	/// The chest popup takes priority: when a chapter id above 0 is returned, the chest opens and
	/// the buff check is skipped, so at most one popup opens per show.
	/// </summary>
	private void CheckShowSweepBox()
	{
		var show= UnendingWarLogic.CheckNeedOpenBoxChapterId();
		if(show>0)
		{
			UIMagicFamChestLogic.Show(true);
			return;
		}
		if(UnendingWarLogic.CheckNeedOpenSweepBuff()>0)
		{
			UIMagicFamBuffExchangeLogic.Show(true);
		}
	}

	/// <summary>
	/// ViewShowAction holds the hide callback set through SetViewHideEvent, and it runs after the
	/// base hide.
	/// </summary>
	protected override void OnHideView (Action callbackAction = null)
	{
		base.OnHideView (callbackAction);
		if (ViewShowAction !=null) {
			ViewShowAction(this);		
		}
	}
	public void SetViewHideEvent(Action<UIUnendingWarView> action)
	{
		ViewShowAction = action;
	}

	public void UpdateView(UIUnendinVWarViewData data)
	{
		UpdateShowDifficulty (data);
		ShowInfo (data);
	}
	/// <summary>
	/// Card names are 1-based: Part_FamItem_1 shows modelList[0]. Missing cards come from the UI
	/// pool. bindElement runs on every refresh, so it finds the child references again and
	/// re-assigns the click handlers before showUpdate.
	/// </summary>
	private void UpdateShowDifficulty(UIUnendinVWarViewData data)
	{
		List<MagicChapterCfg> modelList = data.chapterDatas;
		
		for (int i=1; i<=modelList.Count; i++) 
		{
			GameObject go = table.gameObject.FindCom ("Part_FamItem_" + i);
			if (null == go){
				go = UIPoolManager.Instance.GetUIPrefab (path,ViewID.UIUnendingWar);
				UIUtility.AddChildToTarget(table.gameObject,go,false,ViewID.Invaild);
				go.name="Part_FamItem_" + i;
			}
			PartMagicFamDifficultyItem item = go.GetComponent<PartMagicFamDifficultyItem> ();
			if (null == item) {
				item=go.AddComponent<PartMagicFamDifficultyItem> ();			
			}
			item.bindElement();
			item.showUpdate(modelList[i-1]);
		}

		table.GetComponent<UIGrid> ().repositionNow=true;
	}
	/// <summary>
	/// Adding the number to string.Empty turns it into text.
	/// </summary>
	private void ShowInfo(UIUnendinVWarViewData data)
	{
		magicMoney.text = string.Empty+data.magicMoney;
		integralTotal.text = string.Empty+data.todyIntegral;
	}
	/// <summary>
	/// Guarded because FindCom may not have found the red point.
	/// </summary>
	public void SetRedPointState(bool show)
	{
		if (redPoint) {
			redPoint.SetActive (show);
		}
	}
}

/// <summary>
/// Shows one chapter card and handles its challenge, sweep and lock clicks for the chapter last
/// passed to showUpdate.
/// </summary>
public class PartMagicFamDifficultyItem: MonoBehaviour
{
	private UISprite icon;
	private GameObject passed;
	private GameObject nextLabel;
	private Transform challageButton;
	private Transform sweepButton;
	private UISprite challageSprite;
	private UISprite sweepSprite;
	private UILabel sweepLabel;
	private Transform me;
	private MagicChapterCfg currentData;
	private BoxCollider sweepCollider;
	private GameObject lockObject;
	private UIButton m_SweepBtn;
	public PartMagicFamDifficultyItem ()
	{
	}
	public void bindElement()
	{
		me=transform;
		lockObject = me.Find ("Locker").gameObject;
		icon=me.Find("icon").GetComponent<UISprite>();
		passed = me.Find ("bg_gaizhangdi").gameObject;
		nextLabel = me.Find ("Prompt").gameObject;
		challageButton = me.Find ("Btn_Dekaron");
		sweepButton = me.Find ("Btn_Sweep");
		sweepCollider = sweepButton.GetComponent<BoxCollider> ();
		sweepLabel = sweepButton.Find ("Label").GetComponent<UILabel>();
		challageSprite = challageButton.Find ("background").GetComponent<UISprite>();
		sweepSprite = sweepButton.Find ("background").GetComponent<UISprite>();
		UIEventListener.Get(challageButton.gameObject).onClick=OnClickChallage;
		UIEventListener.Get(sweepButton.gameObject).onClick=OnClickSweep;
		UIEventListener.Get(lockObject).onClick=OnClickLock;
		m_SweepBtn=sweepButton.GetComponent<UIButton>();
	}
	/// <summary>
	/// Saves the open main-city views before leaving, and stores the chapter id in the static
	/// entryChpterId for the challenge logic to read.
	/// </summary>
	private void OnClickChallage(GameObject obj){
		
		UIManager.Instance.SaveCurrentShowViews(GameSceneType.MainCity);
		UnendingWarLogic.entryChpterId=currentData.ChapterId;

		UIMagicFamDekaronLogic.show ();
	}
	/// <summary>
	/// Below LevelLimit, the config text is formatted with the limit as {0}. Otherwise the message
	/// names the previous chapter, looked up by ChapterId-1 as a string key; chapter 3, for
	/// example, looks up "2".
	/// </summary>
	private void OnClickLock(GameObject obj)
	{
		if(NSGameData.GameData.MainRole.Level<currentData.LevelLimit)
		{
			string msgTips = CodeChineseHelper.instance.GetCfg("1039").Text;
			msgTips = string.Format(msgTips, currentData.LevelLimit);
			UIMsgTips.Show(msgTips);
		}
		else
		{
			MagicChapterCfg cfg=ICfgHelper<MagicChapterCfgCfgHelper,MagicChapterCfg>.instance.GetCfg((currentData.ChapterId-1).ToString());
			UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1040").Text+cfg.StageName+CodeChineseHelper.instance.GetCfg("861").Text);
		}
	}
	
	private void OnClickSweep(GameObject obj){
		NetMsg_UnendingWar.SweepRewardRequest (currentData.ChapterId);
	}


	/// <summary>
	/// The icon name is built from ChapterId, so chapter 3 gives "ect_CaiBao_03". Every branch
	/// hides passed and nextLabel. Locked, default and Challage below LevelLimit gray the icon and
	/// show the lock overlay; Sweep shows an active sweep button, and Passed shows a grayed sweep
	/// button that cannot be clicked.
	/// </summary>
	public void showUpdate(MagicChapterCfg data)
	{
		currentData = data;
		string assetId=data.Icon;
		icon.spriteName = "ect_CaiBao_0"+data.ChapterId;
		icon.MakePixelPerfect();

		MagicFamState state =MagicFamChapterDataHolder.Instance.AdjustChapterOpen(data.ChapterId);
		switch (state) {
		case MagicFamState.Locked:
			challageButton.gameObject.SetActive(false);
			sweepButton.gameObject.SetActive(false);
			nextLabel.SetActive(false);
			passed.SetActive(false);
			GameUtil.GraySprite(icon,true);
			lockObject.SetActive(true);
			break;
		// Reaching the challenge state is not enough on its own; the player must also meet
		// LevelLimit before the challenge button appears.
		case MagicFamState.Challage:
			if(NSGameData.GameData.MainRole.Level<currentData.LevelLimit)
			{
				challageButton.gameObject.SetActive(false);
				challageButton.localPosition = new Vector3 (0, -94, 0);
				sweepButton.gameObject.SetActive(false);
				nextLabel.SetActive(false);
				passed.SetActive(false);
				GameUtil.GraySprite(icon,true);
				lockObject.SetActive(true);
			}
			else
			{
				challageButton.gameObject.SetActive(true);
				challageButton.localPosition = new Vector3 (0, -94, 0);
				sweepButton.gameObject.SetActive(false);
				nextLabel.SetActive(false);
				passed.SetActive(false);
				GameUtil.GraySprite(icon,false);
				lockObject.SetActive(false);
			}
			break;
		case MagicFamState.Sweep:
			challageButton.gameObject.SetActive(false);
			// Cards are reused, so button positions are set in each branch; Challage moves the
			// challenge button back to x 0.
			challageButton.localPosition = new Vector3 (-68, -94, 0);
			sweepButton.gameObject.SetActive(true);
			sweepCollider.enabled=true;
			sweepButton.localPosition = new Vector3 (0, -94, 0);
			sweepLabel.text=CodeChineseHelper.instance.GetCfg("720").Text;
			GameUtil.GrayBtn(m_SweepBtn,false);
			nextLabel.SetActive(false);
			passed.SetActive(false);
			GameUtil.GraySprite(icon,false);
			lockObject.SetActive(false);
			break;
		case MagicFamState.Passed:
			challageButton.gameObject.SetActive(false);
			sweepButton.gameObject.SetActive(true);
			// Turning off the collider stops clicks on the grayed button; the Sweep branch turns
			// it back on.
			sweepCollider.enabled=false;
			sweepButton.localPosition = new Vector3 (0, -94, 0);
			sweepLabel.text=CodeChineseHelper.instance.GetCfg("1041").Text;
			GameUtil.GrayBtn(m_SweepBtn,true);
			nextLabel.SetActive(false);
			passed.SetActive(false);
			GameUtil.GraySprite(icon,false);
			lockObject.SetActive(false);
			break;
		default:
			challageButton.gameObject.SetActive(false);
			sweepButton.gameObject.SetActive(false);
			nextLabel.SetActive(false);
			passed.SetActive(false);
			GameUtil.GraySprite(icon,true);
			lockObject.SetActive(true);
			break;
		}
	}
	/// <summary>
	/// Clears the cached child references.
	/// </summary>
	private void OnDestry(){
		me =null;
		icon = null;
		passed = null ;
		nextLabel = null;
		challageButton = null;
		sweepButton = null;
		challageSprite = null;
		sweepSprite = null;
	}
}
