/*
 * Holds the synced state of one count-type activity: its cfgId, the count reached, and its sub
 * rewards with their taken flags. ActivityCountTypeItemHolder fills groupItem with other items of
 * the same config group, so one head item stands for the whole group. GetItemAndGroupItem,
 * GetAllSubCfgs and GetItemById all work over that head plus its members. Cfg is fetched from the
 * helper on each access, so a missing row shows up as whatever GetCfg returns.
 */
using System.Collections.Generic;

public class ActivityCountTypeItem : SynItem, IActivityItem
{

    private string id;
    public string Id
    {
        get { return id; }
    }

    private string cfgId;
    public string CfgId
    {
        get { return cfgId; }
    }
    /// <summary>
    /// Progress toward the sub rewards; the view compares it with each sub config's AwardCount to
    /// decide whether a reward can be claimed.
    /// </summary>
    public int count;
    /// <summary>
    /// 配置表结构
    /// </summary>
    public ActivityCountTypeCfg Cfg
    {
        get
        {
            return ICfgHelper<ActivityCountTypeCfgHelper, ActivityCountTypeCfg>.instance.GetCfg(cfgId);
        }
    }

    /// <summary>
    /// Head first, then the group members in the order the holder added them; `as` yields null for
    /// any entry that is not an ActivityCountTypeItem.
    /// </summary>
    public List<ActivityCountTypeItem> GetItemAndGroupItem()
    {
        List<ActivityCountTypeItem> returnValue = new List<ActivityCountTypeItem>();
        returnValue.Add(this);
        for (int i = 0; i < groupItem.Count; i++)
        {
            returnValue.Add(groupItem[i] as ActivityCountTypeItem);
        }
        return returnValue;
    }

    /// <summary>
    /// Flattens the sub rewards of the head and every member into their sub configs, one per synced
    /// sub item, looked up by the sub item's CfgId.
    /// </summary>
    public List<ActivityCountTypeSubCfg> GetAllSubCfgs()
    {
        List<ActivityCountTypeItem> list = GetItemAndGroupItem();
        List<ActivityCountTypeSubCfg> returnValue = new List<ActivityCountTypeSubCfg>();
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list[i].subItemList.Count; j++)
            {
                ActivityCountTypeSubCfg subCfg = ICfgHelper<ActivityCountTypeSubCfgHelper, ActivityCountTypeSubCfg>.instance.GetCfg(list[i].subItemList[j].CfgId);
                returnValue.Add(subCfg);
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Finds which item of the group owns a sub config; it checks the head, then each member, and
    /// returns null when none has this cfgId.
    /// </summary>
    public ActivityCountTypeItem GetItemById(string cfgId)
    {
        if (cfgId == this.cfgId)
        {
            return this;
        }
        for (int i = 0; i < groupItem.Count; i++)
        {
            ActivityCountTypeItem resultItem = groupItem[i] as ActivityCountTypeItem;
            if (resultItem.cfgId == cfgId)
            {
                return resultItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on the string form of the id, so subId 3 matches a sub item whose CfgId is "3"; an
    /// id with no sub item counts as not taken.
    /// </summary>
    public bool IsSubItemTaken(int subId)
    {
        for (int i = 0; i < subItemList.Count; i++)
        {
            if (subItemList[i].CfgId == subId.ToString())
            {
                return subItemList[i].Taken;
            }
        }
        return false;
    }

    public string Title
    {
        get
        {
            return Cfg.Title;
        }
    }

    public List<ActivityCountTypeSubItem> subItemList = new List<ActivityCountTypeSubItem>();
    /// <summary>
    /// 活动主类型
    /// </summary>
    public ActivityMainType MainType
    {
        get
        {
            return ActivityMainType.COUNT_TYPE;
        }
    }

    /// <summary>
    /// Cleared and refilled by the holder on every GetItemList, so it only holds entries on an item
    /// that ended up as a group head.
    /// </summary>
    public List<object> groupItem = new List<object>();

    /// <summary>
    /// 是否能打开活动界面
    /// </summary>
    /// <returns>true,能打开；false,不能打开</returns>
    public bool Open()
    {
        long startTimeStamp = 0;
        long endTimeStamp = 0;
        // A server-side time override for this cfgId and version wins, as in the view's countdown.
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out startTimeStamp, out endTimeStamp))
        {
            startTimeStamp = Cfg.StartTime;
            endTimeStamp = Cfg.EndTime;
        }
        // The window is half-open: open at exactly the start time, closed at exactly the end time.
        bool timeCondition = startTimeStamp <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTimeStamp;
        bool levelCondition = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return timeCondition && levelCondition;
    }

    /// <summary>
    /// Lists the cfgIds of the group members only; the head's own cfgId is not included.
    /// </summary>
    public List<string> GroupItems
    {
        get
        {
            List<string> returnValue = new List<string>();
            for (int i = 0; i < groupItem.Count; i++)
            {
                returnValue.Add((groupItem[i] as ActivityCountTypeItem).cfgId);
            }
            return returnValue;
        }
    }

    public string Icon
    {
        get { return Cfg.Icon; }
    }
    public string Icon2
    {
        get { return Cfg.Icon2; }
    }
}
