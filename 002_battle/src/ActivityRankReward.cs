/*
 * Fills one row of the ranking reward list. UpdateData first rebuilds the reward icons under the
 * grid, then shows either a trophy sprite for rank 3 or less or the rank number labels. Child
 * widgets are found by path in Awake, so the prefab must contain those paths before UpdateData
 * runs.
 */
using UnityEngine;

/// <summary>
/// 一行榜单排名奖励
/// </summary>
public class ActivityRankReward : MonoBehaviour
{
    private UISprite topRankSprite;
    private UIGrid rewardTable;
    private GameObject rankNumGO;
    private UILabel left;
    private UILabel mid;
    private UILabel right;

    private void Awake()
    {
        topRankSprite = gameObject.FindCom("RankTrophy").GetComponent<UISprite>();
        rewardTable = gameObject.FindCom("Table").GetComponent<UIGrid>();
        rankNumGO = gameObject.FindCom("RankLabel");
        left = gameObject.FindCom("RankLabel/left").GetComponent<UILabel>();
        mid = gameObject.FindCom("RankLabel/Label").GetComponent<UILabel>();
        right = gameObject.FindCom("RankLabel/right").GetComponent<UILabel>();
    }

    public void UpdateData(string activityId, ActivityRankTypeSubCfg cfg)
    {
        SetRewards(activityId, cfg);
        SetRankRange(cfg);
    }

    void SetRankRange(ActivityRankTypeSubCfg cfg)
    {
        // With no underscore in the range string, only the single Rank value is shown. Otherwise
        // "4_10" shows 4 and 10, with a configured text in the middle label.
        if (cfg.IsJustRankNotRankge())
        {
            left.text = cfg.Rank.ToString();
            right.text = string.Empty;
            mid.text = string.Empty;
        }
        else
        {
            left.text = cfg.GetRankRangeStart();
            right.text = cfg.GetRankRangeEnd();
            mid.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("296").Text;
        }

        rankNumGO.SetActive(cfg.Rank > 3);
        topRankSprite.gameObject.SetActive(cfg.Rank <= 3);
        topRankSprite.spriteName = ActivityUtil.GetRankTopNSprite(cfg.Rank);
    }

    void SetRewards(string activityId, ActivityRankTypeSubCfg cfg)
    {
        // Existing icons go back to the common pool first, so a reused row doesn't keep the
        // previous rewards.
        HideReward();

        var rewards = cfg.GetRewards(activityId);
        for (int i = 0; i < rewards.Count; i++)
        {
            PartItemIcon item = PartItemIcon.GetItemIcon(rewardTable.transform, true, true);
            item.bPressShowTip = true;
            item.SetData(rewards[i].GoodsId, rewards[i].GoodsCount);
        }

        rewardTable.Reposition();
    }

    public void HideReward()
    {
        GameUtil.DeleteAllChildrenToCommonPool(rewardTable.transform);
    }
}
