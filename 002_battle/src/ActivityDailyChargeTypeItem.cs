/*
 * Keeps one daily-recharge activity's synced state for the player: its ids, version, closed flag,
 * finish count, view flag and the list of per-day sub-items. Display data such as the title and
 * icons is not stored here but read through Cfg, which looks the config up by cfgId. Open decides
 * whether the activity is available from its time window, the main role's level and the closed
 * flag.
 */
using System.Collections.Generic;
using NSGameData;

public class ActivityDailyChargeTypeItem : SynItem, IActivityItem
{
    string id;
    string userId;
    string cfgId;
    int version;
    bool closed;
    int finishCount;
    long lasttime;
    bool hasViewed;
    /// <summary>
    /// Starts empty, and the view sorts this same list in place when it draws, so its order can
    /// change after display.
    /// </summary>
    List<ActivityDailyChargeTypeSubItem> subItemList = new List<ActivityDailyChargeTypeSubItem>();

    public int Version
    {
        get
        {
            return version;
        }
    }

    public bool Closed
    {
        get
        {
            return closed;
        }
    }

    public int FinishCount
    {
        get
        {
            return finishCount;
        }
    }

    public long Lasttime
    {
        get
        {
            return lasttime;
        }
    }

    public bool HasViewed
    {
        get
        {
            return hasViewed;
        }
    }

    public string UserId
    {
        get
        {
            return userId;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }

    public string CfgId
    {
        get
        {
            return cfgId;
        }
    }

    public List<ActivityDailyChargeTypeSubItem> SubItemList
    {
        get
        {
            return subItemList;
        }
    }

    public ActivityDailyChargeTypeItemCfg Cfg
    {
        get
        {
            // There is no caching: each use of Title, Icon, Icon2 or Open repeats the config
            // lookup by cfgId.
            return ICfgHelper<ActivityDailyChargeTypeItemCfgHelper, ActivityDailyChargeTypeItemCfg>.instance.GetCfg(cfgId);
        }
    }

    public string Title
    {
        get
        {
            return Cfg.Title;
        }
    }

    public ActivityMainType MainType
    {
        get
        {
            return ActivityMainType.DAILYRECHARGE;
        }
    }

    public bool Open()
    {
        long startTime = 0;
        long endTime = 0;
        // A time held by ActivityModifyDataHolder for this id and version takes priority, as in the
        // view's UpdateTitle; otherwise the start and end from the config are used.
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out startTime, out endTime))
        {
            startTime = Cfg.StartTimeStr;
            endTime = Cfg.EndTimeStr;
        }
        // Both ends of the window are inclusive. With start 100 and end 200, server time 200 is
        // still open and 201 is not.
        bool isTimeOk = (startTime <= TimeUtil.GetServerTime() && !(TimeUtil.GetServerTime() > endTime));
        bool isLevelOk = (GameData.MainRole.Level >= Cfg.LevelLimit);

        // A true closed flag hides the activity even inside its time window and above the level
        // limit.
        return isTimeOk && isLevelOk && !closed;
    }

    public List<string> GroupItems
    {
        get
        {
            return null;
        }
    }

    public string Icon
    {
        get
        {
            return Cfg.Icon;
        }
    }

    public string Icon2
    {
        get
        {
            return Cfg.Icon2;
        }
    }
}
