/*
 * Popup listing the player's current-rank reward and a table of every rank's rewards. ShowView
 * stores the setup delegate statically, so recoverEvent can run it again when UIManager restores
 * the view. UpdataView rebuilds the current-rank icons on every call and moves the full list into
 * the current-rank slot when no current reward is shown. It builds the full list only once per
 * view instance and reuses it afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class WBRewardRuleView:UIBaseView{
	const string ScrollViewPath = "offset/Scroll View";
	const string BtnClosePath = "offset/CloseBtn";
	private UIButton m_BtnClose;
	private UIScrollView m_ScrollView;
	private GameObject CurrentRank;
	private UILabel m_RankIndex;
	private UILabel m_RankTips;
	private UITable m_CurRewardTable;

	private GameObject RankReward;
    private UITable RankTable;

	private float offsetY;//CurrentRank默认物体高度
	private float defaultY;//RankReward的y默认值

	public static Action<WBRewardRuleView> initFunc;
	List<PartRewardRule> rewardList = new List<PartRewardRule>();

	/// <summary>
	/// The static field is read once, when the class is initialized, so code text 1074 must already
	/// be loaded by then.
	/// </summary>
	static string RankTipsStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1074").Text;

	public WBRewardRuleView(){}

	public static void ShowView(Action<WBRewardRuleView> initFun){
		initFunc = initFun;
		// recoverEvent is passed so the setup delegate also runs when the view is restored.
		WBRewardRuleView view = UIManager.Instance.ShowView<WBRewardRuleView>(ViewID.WB_RewardRuleView,recoverEvent);
		initFun(view);
	}

    public static void recoverEvent(View view) {
		// Unity object truthiness skips a destroyed view.
		if (view) {
           var ruleview = view as WBRewardRuleView;
		   initFunc(ruleview);
		}
	}


    protected override void OnBindViewElements () {
        base.OnBindViewElements();
		m_BtnClose = gameObject.FindThenScript<UIButton>(BtnClosePath);
		m_ScrollView = gameObject.FindThenScript<UIScrollView>(ScrollViewPath);
		CurrentRank = m_ScrollView.gameObject.FindCom("CurrentRank");

		m_RankIndex = CurrentRank.FindThenScript<UILabel>("RankLabel/Index");
		m_RankTips = CurrentRank.FindThenScript<UILabel>("rule");
		m_CurRewardTable = CurrentRank.FindThenScript<UITable>("Table");

		RankReward = m_ScrollView.gameObject.FindCom("RankReward");
		RankTable = RankReward.FindThenScript<UITable>("Table");
		// The original positions are recorded at bind time; offsetY is the current-rank block's y,
		// used to move RankReward up into its place.
		offsetY = CurrentRank.transform.localPosition.y;
		defaultY = RankReward.transform.localPosition.y;
    }
    protected override void InitViewProperty () {
        base.InitViewProperty();

        SetPopupViewProperty();
		m_ViewProperty.viewType = UIViewType.PopUp;
    }

	/// <summary>
	/// 设置关闭按键
	/// </summary>
	/// <param name="CallBack">Call back.</param>
	public void SetCloseBtnEvt(Action CallBack){
		m_BtnClose.SetClickEvent(CallBack);
	}

	public void UpdataView(int rankIndex){
		// Old icons are destroyed and the block is hidden before deciding whether to show it
		// again.
		NGUITools.DestroyChildren(m_CurRewardTable.transform);
		CurrentRank.SetActive(false);
		bool update = false;

		// -1 means no rank info, so no current-rank reward is shown.
		if (rankIndex != -1) {
			List<TagItemInfo> datas = ICfgHelper<WBRankAwardCfgHelper, WBRankAwardCfg>.instance.GetCfg (rankIndex);
			if (!datas.IsNullOrEmpty ()) {
				CurrentRank.SetActive (true);
				m_RankIndex.text = rankIndex.ToString ();
				m_RankTips.text = string.Format(RankTipsStr, rankIndex);
				for (int i = 0; i < datas.Count; i++) {
					PartItemIcon icon = PartItemIcon.GetItemIcon (m_CurRewardTable.transform);
					icon.bPressShowTip = true;
					icon.SetData (datas [i].itemID, datas [i].itemNum);
				}
				m_CurRewardTable.repositionNow = true;
				update = true;
			}
		}

		if (!update) {
			// With no current reward, the full list moves to CurrentRank's y, leaving no gap.
			RankReward.transform.localPosition = new Vector3 (0, offsetY, 0);
		} else {
			RankReward.transform.localPosition = new Vector3 (0, defaultY, 0);
		}

		//不为空则代表已经创建过了
		if (!rewardList.IsNullOrEmpty()) {
			return;
		}
		List<WBRankAwardCfg> sourceData = ICfgHelper<WBRankAwardCfgHelper, WBRankAwardCfg>.instance.GetAllCfg ();
		for (int i = 0; i < sourceData.Count; i++) {
			WBRankAwardCfg cfg = sourceData [i];
			// The name lookup skips rows that already exist under RankTable.
			GameObject item = RankTable.gameObject.FindCom ("Part_RewardItems_" + i);
			if (item == null) {
				PartRewardRule reward = PartRewardRule.GetItem (RankTable.transform);
				item = reward.gameObject;

				// The row's rewards are fetched again by cfg.Rank, the same lookup used for the
				// current rank.
				List<TagItemInfo> rewardDatas = ICfgHelper<WBRankAwardCfgHelper, WBRankAwardCfg>.instance.GetCfg (cfg.Rank);
				reward.Show (cfg.Rank,rewardDatas,cfg.Size);
				item.name = "Part_RewardItems_" + i;
				rewardList.Add (reward);
			}
		}
		RankTable.repositionNow = true;
	}
}
