/*
 * A reward row for one score milestone. bindElement caches the child widgets and wires a click.
 * updateItem fills the row from a DungeonScoreCfg and builds its reward icons. updateState
 * switches between the claimed, claimable and locked looks using view data, and reports the result
 * back through its out parameters. bindElement must run before the other two, and updateItem must
 * run before any click or updateState call, because both read the cached widgets and currentData.
 * The click path checks the live totals in MagicFamDataHolder, not the view data given to
 * updateState, and then either sends a claim request or shows a tip.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

//积分奖励Item
public class MagicFamIntegralRewardItem : MonoBehaviour {

	/// <summary>
	/// Pooled prefab for each reward icon. showUpdate takes a new one from the pool only when Table
	/// has no child with the expected name.
	/// </summary>
	private const string path2 = "Assets/UIPrefab/MainCity/Common/Part_RewardItem.prefab";
	//存储根节点
	private Transform me;
	//积分的背景框
	private UITexture bgTexture;
	//显示积分数值
    private UILabel integralLabel;
	//显示已领取
	private GameObject got;
	//显示黑色描边
	private GameObject blackMask;
	//有特效的背景
	private GameObject effect;
    //好看的背景
    private UIButton btn;
	//装饰用的条碗
	private UITable table;
	private GameObject m_table;
	//对应的服务器传来的数据
	private DungeonScoreCfg currentData;

	private BoxCollider collider;

	//绑定元素
	public void bindElement() {
		me = transform;
		btn = me.GetComponent<UIButton>();
		effect = me.Find ("fx_liu").gameObject;
		collider = me.GetComponent<BoxCollider>();
		bgTexture = me.Find("bg").GetComponent<UITexture>();
		integralLabel = me.Find ("Label").GetComponent<UILabel> ();
		got = me.Find ("yilingqu").gameObject;
		blackMask = me.Find ("menbang").gameObject;
		m_table = me.Find ("Table").gameObject;
		table = m_table.GetComponent<UITable> ();
		//点击领取积分奖励
        UIEventListener.Get(gameObject).onClick = (GameObject obj1) =>
            {
                // The totals are read at click time, so this check uses the holder's current data
                // rather than what updateState last displayed. currentData comes from updateItem.
                int currentInter = MagicFamDataHolder.Instance.getTotalIntegral();
                List<int> gotInter = MagicFamDataHolder.Instance.getFirstData().GotScoreReward;
                //不存在且积分足够
                if (!gotInter.Contains(currentData.BonusId) && (currentInter >= currentData.Score))
                {
                    // A claim is sent only when this BonusId is unclaimed and the total reaches
                    // Score. For example, Score 100 with a total of 99 falls through to the tip.
                    NetMsg_UnendingWar.GetIntegralReward(currentData.BonusId);
                }
                else
                {
                    UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("1021").Text);
                }
            };
	}

	//根据传入的积分数值判断是否可领取进行一系列判定，将最终结果返回
	public void updateState(UIMagicFamIntegralRewardViewData data,out bool canGet,out bool noGot) {
		// The defaults mean "not claimable, not yet claimed". If the claimed list or currentData
		// is null, they are returned unchanged and no widget is touched.
		canGet = false;
		noGot = true;
		int totalIntegral = data.totalIntegral;
		List<int> gotInter = data.gotScoreReward;
		if (gotInter != null && currentData != null) {
			//已经获取了
			if (gotInter.Contains(currentData.BonusId)) {
				//根据显隐条件进行触发
				got.SetActive(true);
				blackMask.SetActive(true);
				effect.SetActive(false);
				// noGot turns false only in this branch and canGet turns true only in the next, so
				// a single call never changes both flags.
				noGot = false;
				//没有获取并且可以获取
			} else if (totalIntegral >= currentData.Score) {
				got.SetActive(false);
				blackMask.SetActive(false);
				effect.SetActive(true);
				canGet = true;
				//没有领取并且没有达到要求
			} else {
				got.SetActive(false);
				blackMask.SetActive(false);
				effect.SetActive(false);
			}
		}
	}

	//更新Item数据，绑定UI和对应数据
	public void updateItem(DungeonScoreCfg data) {
		// Stores the config that the click handler and updateState read.
		currentData = data;
		integralLabel.text = CodeChineseHelper.instance.GetCfg ("1022").Text + data.Score;
		List<tagItemData> dataList = new List<tagItemData>();
		// Reward is a comma list of id_count tokens. "1001_5,1002" yields (1001, 5) and (1002, 1),
		// because a missing or non-integer count defaults to 1. A token whose id part is not an
		// integer is skipped.
		string[] rewardStrs = data.Reward.Split(',');
		for (int i = 0; i < rewardStrs.Length; i++)
		{
            string[] strs = rewardStrs[i].Split('_');
            tagItemData tagData = null;
			int id = 0;
			if (int.TryParse(strs[0], out id))
			{
                tagData = new tagItemData();
                tagData.modelId = id;
                int count = 0;
                if (strs.Length > 1 && int.TryParse(strs[1], out count))
                {
                    tagData.count = count;
                }
                else
                {
                    tagData.count = 1;
                }
			}
			if (tagData != null)
			{
				dataList.Add(tagData);

			}
		}
		showUpdate(dataList);
		// 初始化这个Item的背景框的色彩

		if (!string.IsNullOrEmpty (data.frontBgColor)) {
			bgTexture.color = data.parsedFrontBgColor;
			btn.pressed = data.parsedFrontBgColor;
			btn.hover = data.parsedFrontBgColor;
		}
	}

	void showUpdate(List<tagItemData> datas)
	{
		for (int i = 0; i < datas.Count; ++i)
		{
			// Children are reused by the name Part_RewardItem_i, so repeated calls refresh
			// existing icons instead of adding more.
			GameObject ob = m_table.FindCom(("Part_RewardItem_" + i));
			if (null == ob)
			{
				GameObject prefab = GameFramework.UIPoolManager.Instance.GetUIPrefab(path2, ViewID.UI_MagicReward);
                prefab.transform.localScale = Vector3.one * 0.8f;

                ob = GameUtil.AddChild(m_table, prefab);
			}
			ob.name = "Part_RewardItem_" + i;
			ob.SetActive(true);
			PartRewardItem palyer = ob.GetComponent<PartRewardItem>();
			if (null == palyer)
			{
				palyer = ob.AddComponent<PartRewardItem>();
			}
			palyer.SetData(datas[i],false,false,false,true);
		}
		//隐藏
		for (int i = m_table.transform.childCount, j = datas.Count; j < i; ++j) {
			GameObject ob1 = m_table.FindCom(("Part_RewardItem_" + j));
			if (null != ob1) {
				ob1.SetActive(false);
			}
		}
		// Asks the UITable to lay its children out again now that the active set has changed.
		table.repositionNow = true;
	}
}
