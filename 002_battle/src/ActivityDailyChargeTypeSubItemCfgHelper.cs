/*
 * Loads the daily-recharge sub-item configs and derives from them the reward lists and the
 * sub-items of an activity. Both GetCfgReward overloads resolve a gift config and turn each of its
 * GiftCount entries into a TagItemInfo, with the gift id parsed as an int. The second overload
 * lets a reward held by ActivityModifyDataHolder replace the configured gift. The config class
 * below holds the per-row data used for ordering, the required count, the day and the jump target.
 */
using System.Collections.Generic;
public class ActivityDailyChargeTypeSubItemCfgHelper : ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityDailyChargeTypeSubCfg, null);
    }

    public List<TagItemInfo> GetCfgReward(string cfgId)
    {
        ActivityDailyChargeTypeSubItemCfg curCfg= ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfg(cfgId);
        if(curCfg == null)
        {
            GameDebug.LogError(string.Format("ActivityDailyChargeTypeSubItemCfg 中不存在id为{0}的配置",cfgId));
            // Callers get null both here and when the gift config is missing, so they must check
            // the result before iterating.
            return null;
        }
        string Id = curCfg.GiftId;
        ComGiftCfg giftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(Id);
        if (giftCfg != null)
        {
            List<TagItemInfo> list = new List<TagItemInfo>();
            foreach(GiftCount gift in giftCfg.GiftList)
            {
                TagItemInfo itemInfo = new TagItemInfo();
                // int.Parse throws if a gift id in the gift config is not numeric.
                itemInfo.itemID = int.Parse(gift.GiftId);
                itemInfo.itemNum = gift.Count;
                list.Add(itemInfo);
            }
            return list;
        }
        else
        {
            GameDebug.LogError(string.Format("ComGiftCfg中不存在id:{0}的数据.....", Id));
        }
        return null;
    }

    /// <summary>
    /// Requires a non-null curCfg and an actiId that resolves to an activity config, since both are
    /// dereferenced without checks.
    /// </summary>
    public List<TagItemInfo> GetCfgReward(string actiId, ActivityDailyChargeTypeSubItemCfg curCfg)
    {
        ActivityDailyChargeTypeItemCfg activityCfg = ICfgHelper<ActivityDailyChargeTypeItemCfgHelper, ActivityDailyChargeTypeItemCfg>.instance.GetCfg(actiId);
        string Id = curCfg.GiftId;
        string reward = ActivityModifyDataHolder.Instance.GetActivityReward(actiId, curCfg.Id, activityCfg.Version);
        // A non-empty reward for this activity, sub-item and version replaces the sub-item's own
        // GiftId as the gift config id.
        if (!string.IsNullOrEmpty(reward))
        {
            Id = reward;
        }
        ComGiftCfg giftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(Id);
        if(giftCfg != null)
        {
            List<TagItemInfo> list = new List<TagItemInfo>();
            foreach (GiftCount gift in giftCfg.GiftList)
            {
                TagItemInfo itemInfo = new TagItemInfo();
                itemInfo.itemID = int.Parse(gift.GiftId);
                itemInfo.itemNum = gift.Count;
                list.Add(itemInfo);
            }
            return list;
        }
        else
        {
            GameDebug.LogError(string.Format("ComGiftCfg中不存在id:{0}的数据.....",Id));
        }
        return null;
    }

    public List<ActivityDailyChargeTypeSubItemCfg> GetCfgSubItems(string cfgId)
    {
        List<ActivityDailyChargeTypeSubItemCfg> retList = new List<ActivityDailyChargeTypeSubItemCfg>();
        List<ActivityDailyChargeTypeSubItemCfg> list = GetAllCfg();

        foreach(ActivityDailyChargeTypeSubItemCfg cfg in list)
        {
            // Matches on the numeric Type as text, so Type 1001 belongs to cfgId "1001", while an
            // id such as "01001" never matches.
            if(cfg.Type.ToString() == cfgId)
            {
                retList.Add(cfg);
            }
        }

        return retList;
    }
}

/// <summary>
/// One sub-item config row. Sort orders rows in the view, Count is the charge count needed, Day is
/// compared with the day number as text, and GoToType selects the view opened when the count is not
/// met.
/// </summary>
public class ActivityDailyChargeTypeSubItemCfg
{
    int id;
    int type;
    string emailTitle;
    int sort;
    int goToType;
    int count;
    string giftId;
    string title;
    string day;

    public int Id
    {
        get
        {
            return id;
        }
    }

    public int Type
    {
        get
        {
            return type;
        }
    }

    public string EmailTitle
    {
        get
        {
            return emailTitle;
        }
    }

    public int Sort
    {
        get
        {
            return sort;
        }
    }

    public int GoToType
    {
        get
        {
            return goToType;
        }
    }

    public int Count
    {
        get
        {
            return count;
        }
    }

    public string GiftId
    {
        get
        {
            return giftId;
        }
    }

    public string Title
    {
        get
        {
            return title;
        }
    }

    public string Day
    {
        get
        {
            return day;
        }
    }
}
