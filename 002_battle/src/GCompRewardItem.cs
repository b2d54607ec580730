/*
 * Fills one reward row from an IGCompRewardItem: a table of item icons built from the reward list,
 * an optional description, and a rank shown either as a sprite or as numeric labels. Init caches
 * the child widgets by path once, and UpdateView must come after it. Each UpdateView returns the
 * old icons to the common pool and then rebuilds every part, so one row can be reused for
 * different data.
 */
using UnityEngine;
using System.Collections.Generic;

public class GCompRewardItem : MonoBehaviour
{
    UITable table;
    UILabel labelDesc;
    UISprite spriteRank;
    UITable tableRankInfo;
    UILabel labelRankFrom;
    UILabel labelRankTo;
    UILabel labelRankSingle;
    
    /// <summary>
    /// Finds the children by relative path; every widget field stays null until this runs, so
    /// UpdateView needs Init first.
    /// </summary>
    public void Init()
    {
        table = gameObject.FindCom("Table").GetComponent<UITable>();
        labelDesc = gameObject.FindCom("Desc").GetComponent<UILabel>();
        spriteRank = gameObject.FindCom("RankSign").GetComponent<UISprite>();
        tableRankInfo = gameObject.FindCom("RankTable").GetComponent<UITable>();
        labelRankFrom = gameObject.FindCom("RankTable/RankLabel").GetComponent<UILabel>();
        labelRankTo = gameObject.FindCom("RankTable/RankLabel2").GetComponent<UILabel>();
        labelRankSingle = gameObject.FindCom("RankSingle").GetComponent<UILabel>();
    }

    public void UpdateView(IGCompRewardItem rewardData)
    {
        // Clearing first keeps a reused row from stacking the previous reward's icons beside the
        // new ones.
        GameUtil.DeleteAllChildrenToCommonPool(table.transform);
        InitReward(rewardData.RewardList);
        InitDesc(rewardData);
        InitRankLabel(rewardData);
        InitRankIcon(rewardData);
    }


    /// <summary>
    /// Numeric rank appears only when a Ranking exists and no IconName is set; with an icon,
    /// InitRankIcon shows the sprite and both labels stay hidden. A single place such as 2..2
    /// writes "2" but keeps the label hidden because 2 is not above 3, while 5..5 shows "5"; a
    /// range such as 4..10 shows the from/to table with "4" and "10".
    /// </summary>
    void InitRankLabel(IGCompRewardItem rewardData)
    {
        if (rewardData.Ranking != null && string.IsNullOrEmpty(rewardData.IconName))
        {
            bool singleRank = rewardData.Ranking.from == rewardData.Ranking.to;

            if (singleRank)
            {
                tableRankInfo.gameObject.SetActive(false);
                labelRankSingle.text = rewardData.Ranking.from.ToString();
                labelRankSingle.gameObject.SetActive(rewardData.Ranking.from > 3);
            }
            else
            {
                tableRankInfo.gameObject.SetActive(true);
                labelRankSingle.gameObject.SetActive(false);
                labelRankFrom.text = rewardData.Ranking.from.ToString();
                labelRankTo.text = rewardData.Ranking.to.ToString();
                // The two label texts can change width, so the table is asked to lay itself out
                // again.
                tableRankInfo.repositionNow = true;
            }
        }
        else
        {
            tableRankInfo.gameObject.SetActive(false);
            labelRankSingle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 填充描述UI
    /// </summary>
    /// <param name="rewardData"></param>
    void InitDesc(IGCompRewardItem rewardData)
    {
        if (string.IsNullOrEmpty(rewardData.Desc))
        {
            labelDesc.gameObject.SetActive(false);
        }
        else
        {
            labelDesc.gameObject.SetActive(true);
            labelDesc.text = rewardData.Desc;
        }
    }

    /// <summary>
    /// 查找排名图片
    /// </summary>
    /// <param name="rewardData"></param>
    void InitRankIcon(IGCompRewardItem rewardData)
    {
        if (string.IsNullOrEmpty(rewardData.IconName))
        {
            spriteRank.gameObject.SetActive(false);
        }
        else
        {
            spriteRank.gameObject.SetActive(true);
            spriteRank.spriteName = rewardData.IconName;
        }
    }

    /// <summary>
    /// 初始化奖励列表
    /// </summary>
    /// <param name="rewards"></param>
    void InitReward(List<ActivityCfgGoods> rewards)
    {

        // Each reward gets its own pooled icon under the table, scaled to 0.8 and given a tap tip
        // keyed by its goods id; an empty list adds no icons but still requests a reposition.
        for (int i = 0; i < rewards.Count; i++)
        {
            var icon = PartItemIcon.GetItemIcon(table.transform, true, true);
            icon.SetData(rewards[i].GoodsId, rewards[i].GoodsCount, false);
            icon.SetScale(0.8f);

            CommonTipsLogic.ShowCommonTipsView(icon.gameObject, rewards[i].GoodsId.ToString(), true, string.Empty, 0);
        }

        // A single reposition after the loop lays out all icons at once.
        table.repositionNow = true;
    }
}
