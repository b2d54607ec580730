/*
 * Loads the per-rank reward rows of ranking activities, groups them by parent activity id, and
 * turns one row into its reward goods and rank range. A row's reward can be replaced by a server
 * override. Its rank range string is either a single rank or a start and end joined by an
 * underscore.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityRankTypeSubCfgHelper :
    ICfgHelper<ActivityRankTypeSubCfgHelper, ActivityRankTypeSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityRankTypeSubCfg);
    }

    public List<ActivityRankTypeSubCfg> GetSubCfgByParentId(string parentId)
    {
        // Builds a new list on each call by scanning every row and matching the parent id with
        // ordinal string equality.
        List<ActivityRankTypeSubCfg> subs = new List<ActivityRankTypeSubCfg>();

        var allCfgs = GetAllCfg();
        for (int i = 0; i < allCfgs.Count; i++)
        {
            if (allCfgs[i].ParentCfgId == parentId)
            {
                subs.Add(allCfgs[i]);
            }
        }
        return subs;
    }
}

public class ActivityRankTypeSubCfg
{
    private string rankRange;
    public string RankRange
    {
        get { return rankRange; }
    }

    private int rank;
    public int Rank
    {
        get { return rank; }
    }

    private string reward;
    public string Reward
    {
        get { return reward; }
    }

    private string parentCfgId;
    public string ParentCfgId
    {
        get { return parentCfgId; }
    }

    private int id;
    public int Id
    {
        get { return id; }
    }

    public List<ActivityCfgGoods> GetRewards(string activityId)
    {
        string value = reward;
        var actCfg = ICfgHelper<ActivityRankTypeCfgHelper,ActivityRankTypeCfg>.instance.GetCfg(activityId);
        if (actCfg != null)
        {
            // A non-empty override for this activity, row Id and version replaces the config
            // reward. If the activity config is missing, the config reward is kept.
            string newReward = ActivityModifyDataHolder.Instance.GetActivityReward(activityId, Id, actCfg.Version);
            if (!string.IsNullOrEmpty(newReward))
                value = newReward;
        }

        List<ActivityCfgGoods> needGoods = new List<ActivityCfgGoods>();

        // The format is id_count pairs joined by commas. For example, "1001_5,2002_1" gives goods
        // 1001 x5 and 2002 x1. int.Parse throws when either part of an entry is not an integer.
        string[] itemInfo = value.Split(',');
        for (int i = 0; i < itemInfo.Length; i++)
        {
            string[] tmperInfo = itemInfo[i].Split('_');

            ActivityCfgGoods goodConfigInfo =
                new ActivityCfgGoods(int.Parse(tmperInfo[0]), int.Parse(tmperInfo[1]));
            needGoods.Add(goodConfigInfo);
        }

        return needGoods;
    }

    public string GetRankRangeStart()
    {
        string[] strs = rankRange.Split('_');
        return strs[0];
    }

    public string GetRankRangeEnd()
    {
        string[] strs = rankRange.Split('_');

        // For example, "4_10" gives 10, while a single "3" gives 3 for both start and end.
        if (strs.Length >= 2)
            return strs[1];

        return strs[0];
    }

    public bool IsJustRankNotRankge()
    {
        string[] strs = rankRange.Split('_');
        return strs.Length == 1;
    }
}
