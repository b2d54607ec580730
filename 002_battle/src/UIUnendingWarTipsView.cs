/*
 * Shows a popup with three stacked sections inside one vertical scroll view. The top section shows
 * the player's current ranking and its reward items. The middle section shows rule text joined
 * from config strings, and the bottom section lists ranking rewards from the top-ten config.
 * OnBindViewElements builds all three helper parts and fills the rule and reward sections.
 * ShowRuleView is called later with the ranking; it moves the rule section and places the reward
 * section 50 units below the bottom of the rule text, using the label's resized height.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using NSGameData;
using System;
public class UIUnendingWarTipsView:UIBaseView
{
	private Transform me;
	private UILabel ruleLabel;

	private MagicFamRulePart1 part1;
	private MagicFamRulePart2 part2;
	private MagicFamRulePart3 part3;

	private GameObject closeObject;

	public UIUnendingWarTipsView ()
	{
		
	}
	/// <summary>
	/// Opens the view through UIManager and passes it straight to the callback, so the caller can
	/// wire events and call ShowRuleView right away; the callback must not be null.
	/// </summary>
	public static UIUnendingWarTipsView Show (Action<UIUnendingWarTipsView> viewOpenEvent)
	{
		UIUnendingWarTipsView view = UIManager.Instance.ShowView<UIUnendingWarTipsView> (ViewID.UIUnendingWarTips);
		viewOpenEvent(view);
		return view;
	}
	protected override void InitViewProperty ()
	{
		base.InitViewProperty ();
		SetPopupViewProperty ();
	}

	/// <summary>
	/// Assigns rather than adds the click handler, so only the last action set is used; closeObject
	/// is only available after OnBindViewElements has run.
	/// </summary>
	public void SetHideEvent (Action<UIUnendingWarTipsView> action)
	{
		UIEventListener.Get (closeObject).onClick = (GameObject a) => {
			action(this);
		};
	}

	/// <summary>
	/// showRule has to run before getRuleHeight, because the height is 0 until the rule label
	/// exists.
	/// </summary>
	protected override void OnBindViewElements ()
	{
		me = this.transform.Find ("offset");
		closeObject = me.Find ("CloseBtn").gameObject;

		part1 = new MagicFamRulePart1 (me.Find ("Scroll View/CurrentRank").gameObject);
		part1.bindElement ();

		part2 = new MagicFamRulePart2 (me.Find ("Scroll View/CombatRules").gameObject);
		part2.bindElement ();
		part2.showRule ();

		part3 = new MagicFamRulePart3 (me.Find ("Scroll View/RankReward").gameObject);
		part3.bindElement ();
		part3.show ();

		// Places the reward section under the rule text. For example, CombatRules at y 55 with a
		// 300-high label gives ruleHeigh -245, which puts RankReward at y -295. The cast to int
		// drops any fraction of y.
		var y = me.Find ("Scroll View/CombatRules").localPosition.y;
		var ruleHeigh= (int)y - part2.getRuleHeight ();
		me.Find ("Scroll View/RankReward").localPosition = new Vector3 (0, ruleHeigh - 50, 0);

		me.Find ("Scroll View").GetComponent<UIScrollView> ().movement = UIScrollView.Movement.Vertical;
	}
	/// <summary>
	/// A ranking of 0 or below counts as unranked: the reward items are hidden and the rule section
	/// moves up to y 155. A positive ranking shows the rewards and keeps the rule section at y 55.
	/// The reward section is then placed again under the rule text.
	/// </summary>
	public void ShowRuleView(int ranking,List<tagItemData> data)
	{
		if (ranking <= 0) {
			part1.showUpdate(ranking,null);
		} else {
			if(part1 !=  null){
				part1.showUpdate(ranking,data);
			}
		}
		if (ranking <= 0) {
			me.Find("Scroll View/CombatRules").localPosition =new Vector3(0,155,0);
		} else {
			me.Find("Scroll View/CombatRules").localPosition =new Vector3(0,55f,0);
		}

		var y = me.Find ("Scroll View/CombatRules").localPosition.y;
		var ruleHeigh= (int)y - part2.getRuleHeight ();
		me.Find ("Scroll View/RankReward").localPosition = new Vector3 (0, ruleHeigh - 50, 0);
	}

}

/// <summary>
/// Fills the current-ranking header and the row of reward items under its Table child.
/// </summary>
public class MagicFamRulePart1
{
	private const string path="Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
	private Transform me;
	private GameObject m_table;
	private UITable table;
	private UILabel currentRanking;
	private UILabel currentDes;

	public MagicFamRulePart1 (GameObject go)
	{
		me=go.transform;
	}
	public void bindElement ()
	{
		m_table = me.Find ("Table").gameObject;
		table = m_table.GetComponent<UITable> ();
		table.padding = new Vector2 (7, 25);
		currentRanking =me.Find("RankLabel").GetComponent<UILabel>();
		currentDes = me.Find("rule").GetComponent<UILabel>();
	}
	/// <summary>
	/// Reuses children named Part_RewardItem_i and takes new ones from the UI pool only when a name
	/// is missing. It then hides the leftovers: with 5 children and 3 items, indices 3 and 4 are
	/// deactivated. Null or empty data hides every item. The labels use fixed config texts for
	/// ranking &lt;= 0 and append the ranking number otherwise.
	/// </summary>
	public void showUpdate(int ranking,List<tagItemData> datas)
	{
		if (datas != null && datas.Count > 0) {
			for (int i=0; i<datas.Count; i++) {
				GameObject go = m_table.FindCom ("Part_RewardItem_" + i);
				if (null == go) {
					go= GameUtil.AddChild (m_table, UIPoolManager.Instance.GetUIPrefab (path,ViewID.UIUnendingWarTips));
				}
				go.transform.localScale=Vector3.one*0.8f;
				go.name = "Part_RewardItem_" + i;
				go.SetActive (true);
				PartRewardItem item= go.GetComponent<PartRewardItem> ();
				if (null == item) {
					item = go.AddComponent<PartRewardItem> ();
				}
				item.SetData (datas [i].modelId, datas [i].count,false,false,false);
				
			}
			for (int i=m_table.transform.childCount,j=datas.Count; j <i; j++) {
				GameObject go = m_table.FindCom ("Part_RewardItem_" + j);
				if (null != go) {
					go.SetActive (false);
				}
			}
			
			table.repositionNow=true;
		} else {
			for (int i=m_table.transform.childCount,j=0; j <i; j++) {
				GameObject go = m_table.FindCom ("Part_RewardItem_" + j);
				if (null != go) {
					go.SetActive (false);
				}
			}
		}
		if (ranking <= 0) {
			currentRanking.text=CodeChineseHelper.instance.GetCfg("1025").Text;
			currentDes.text=CodeChineseHelper.instance.GetCfg("1026").Text;
		} else {
			currentRanking.text=CodeChineseHelper.instance.GetCfg("1027").Text+ranking;
			currentDes.text=CodeChineseHelper.instance.GetCfg("1028").Text+ranking+CodeChineseHelper.instance.GetCfg("1029").Text;
		}


	}
}

/// <summary>
/// Builds the combat-rule text block whose height decides where the reward section sits.
/// </summary>
public class MagicFamRulePart2
{
	private const string path="Assets/UIPrefab/MainCity/MagicFam/Part_rule.prefab";
	private Transform me;
	private UILabel fightRule;
	private GameObject m_table;
	private UITable table;
	private UILabel ruleShow;
	
	public MagicFamRulePart2 (GameObject go)
	{
		me=go.transform;
	}
	public void bindElement ()
	{
		fightRule = me.Find("Label").GetComponent<UILabel>();
		m_table = me.Find ("Table").gameObject;
		table = m_table.GetComponent<UITable> ();
	}
	/// <summary>
	/// ResizeHeight with a fixed width of 500 and a top-left pivot lets the label grow downward as
	/// the text wraps, so its height measures the rendered text.
	/// </summary>
	public void showRule()
	{	GameObject showPrefab=AssetManager.Instance.LoadRes (path,typeof(GameObject),false) as GameObject;
		GameObject go=UIUtility.AddChildToTarget (m_table,showPrefab,false,ViewID.Invaild);
		ruleShow=go.FindCom ("Label").GetComponent<UILabel> ();
		ruleShow.overflowMethod = UILabel.Overflow.ResizeHeight;
		ruleShow.pivot = UIWidget.Pivot.TopLeft;
		ruleShow.width = 500;
		ruleShow.text = getRuleContent ();
	}
	/// <summary>
	/// Returns 0 until showRule has created the label.
	/// </summary>
	public int getRuleHeight()
	{
		if (ruleShow) {
			return ruleShow.height;
		} else {
			return 0;		
		}
	}
	/// <summary>
	/// The config texts are joined with no separator, so any line breaks have to come from the
	/// texts themselves.
	/// </summary>
	private string getRuleContent()
	{
		string text = string.Empty;
		text+=CodeChineseHelper.instance.GetCfg("1030").Text;
		text+=CodeChineseHelper.instance.GetCfg("1031").Text;
		text+=CodeChineseHelper.instance.GetCfg("1032").Text;
		text+=CodeChineseHelper.instance.GetCfg("1033").Text;
		text+=CodeChineseHelper.instance.GetCfg("1034").Text;
		text+=CodeChineseHelper.instance.GetCfg("1035").Text;
		text+=CodeChineseHelper.instance.GetCfg("1036").Text;
		text+=CodeChineseHelper.instance.GetCfg("1037").Text;
		return text;
	}
}

/// <summary>
/// Lists one ranking-reward row for each entry returned by getTopTenInfos.
/// </summary>
public class MagicFamRulePart3
{

	private const string path="Assets/UIPrefab/MainCity/MagicFam/Part_RankRewardItems.prefab";
	private Transform me;
	private UILabel rankingReward;
	
	private GameObject m_table;
	private UITable table;
	private List<MagicFamRuleRankingItem> items=new List<MagicFamRuleRankingItem>();
	public MagicFamRulePart3 (GameObject go)
	{
		me=go.transform;
	}
	public void bindElement ()
	{
		rankingReward = me.Find("Label").GetComponent<UILabel>();
		m_table = me.Find ("Table").gameObject;
		table = m_table.GetComponent<UITable> ();
	}
	/// <summary>
	/// Rows are placed by hand rather than by the table: row i goes to y -48 - i*110, so row 0 sits
	/// at -48 and row 2 at -268. Each row's item is bound and filled before it is stored in items.
	/// </summary>
	public void show()
	{
		List<MagicScoreRankCfg> tenInfos = MagicScoreRankCfgHelper.instance.getTopTenInfos ();
		for (int i=0;i<tenInfos.Count;i++) {
			GameObject go = m_table.FindCom ("Part_RankRewardItems_" + i);
			if (null == go) {
				go= GameUtil.AddChild (m_table, UIPoolManager.Instance.GetUIPrefab (path,ViewID.UIUnendingWarTips));
			}
			go.name = "Part_RewardItem_" + i;
			go.AddComponent<UIDragScrollView>();

			MagicFamRuleRankingItem item = go.GetComponent<MagicFamRuleRankingItem> ();
			if (null == item) {
				item = go.AddComponent<MagicFamRuleRankingItem> ();
			}
			item.bindElement();
			item.show(tenInfos[i]);
			items.Add(item);
			go.transform.localPosition= new Vector3(0,-48-i*110,0);
		}

	}
}

/// <summary>
/// Shows one ranking-reward row; bindElement must run before show, because show uses the labels and
/// table that it finds.
/// </summary>
public class MagicFamRuleRankingItem:MonoBehaviour
{
	private const string path="Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
	private Transform me;
	private UILabel ranking;
	private GameObject m_table;
	private UITable table;

	public void bindElement ()
	{
		me = transform;
		ranking=me.Find("rank").GetComponent<UILabel>();
		m_table = me.Find ("Table").gameObject;
		table = m_table.GetComponent<UITable> ();
		table.padding = new Vector2 (4, 20);
	}
	/// <summary>
	/// The rank label wraps RankEnd between two config texts, and the reward list is looked up by
	/// that same RankEnd.
	/// </summary>
	public void show(MagicScoreRankCfg data)
	{
		ranking.text=CodeChineseHelper.instance.GetCfg("418").Text+data.RankEnd+CodeChineseHelper.instance.GetCfg("1038").Text;
		showItems (MagicScoreRankCfgHelper.instance.getCurrentReward(data.RankEnd));
	}
	/// <summary>
	/// Follows the same reuse-then-hide pattern as MagicFamRulePart1.showUpdate, but passes each
	/// whole tagItemData to SetData.
	/// </summary>
	private void showItems(List<tagItemData>datas){
		for (int i=0; i<datas.Count; i++) {
			GameObject go = m_table.FindCom ("Part_RewardItem_" + i);
			if (null == go) {
				go= GameUtil.AddChild (m_table, UIPoolManager.Instance.GetUIPrefab (path,ViewID.UIUnendingWarTips));
			}
			go.transform.localScale=Vector3.one*0.8f;
			go.name = "Part_RewardItem_" + i;
			go.SetActive (true);
			PartRewardItem item= go.GetComponent<PartRewardItem> ();
			if (null == item) {
				item = go.AddComponent<PartRewardItem> ();
			}
			item.SetData (datas [i],false,false,false);
			
		}
		for (int i=m_table.transform.childCount,j=datas.Count; j <i; j++) {
			GameObject go = m_table.FindCom ("Part_RewardItem_" + j);
			if (null != go) {
				go.SetActive (false);
			}
		}
		
		table.repositionNow=true;

	}
}
