/*
 * Holds the live state of one vitality activity: its config id, the player's active count, whether
 * the reward layout applies, and its task and box lists. It exposes this state through
 * IActivityItem, and ActivityVitalityTypeItemView reads it to draw the activity. Display fields
 * such as Title, Icon and Icon2 come from the config row found by cfgId, and Open decides whether
 * the activity is currently available.
 */
using System.Collections.Generic;
using NSGameData;

public class ActivityVitalityTypeItem : SynItem, IActivityItem
{
    private string id;
    private string cfgId;
    private int activeCount = 0;
    private bool isCanGetReward;

    private List<ActivityVitalityTypeSubItem> subItemList;
    private List<ActivityVitalityTypeSubBoxItem> subBoxItemList;

    public bool IsCanGetReward
    {
        get { return isCanGetReward; }
        set { isCanGetReward = value; }
    }

    public int ActiveCount
    {
        get { return activeCount; }
        set { activeCount = value; }
    }

    public List<ActivityVitalityTypeSubItem> SubItemList
    {
        get { return subItemList; }
    }

    public List<ActivityVitalityTypeSubBoxItem> SubBoxItemList
    {
        get { return subBoxItemList; }
    }

    public string Id
    {
        get { return id; }
    }

    public ActivityVitalityTypeCfg Cfg
    {
        // The config is looked up again on every access, so Title, Icon, Icon2 and Open each do a
        // fresh lookup, and they throw if cfgId matches no row.
        get { return ICfgHelper<ActivityVitalityTypeCfgHelper, ActivityVitalityTypeCfg>.instance.GetCfg(cfgId); }
    }

    public string Title
    {
        get { return Cfg.Title; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.VITALITY_TYPE; }
    }

    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    /// <summary>
    /// Open only inside [StartTime, EndTime) of server time and at or above the level limit. An
    /// activity-time override for this version takes precedence over the configured start and end
    /// times, as in the view's countdown.
    /// </summary>
    public bool Open()
    {
        long startTime = 0;
        long endTime = 0;
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out startTime, out endTime))
        {
            startTime = Cfg.StartTime;
            endTime = Cfg.EndTime;
        }
        // A server time exactly equal to endTime counts as closed: for a window of 100 to 200, a
        // time of 200 returns false.
        var inTime = startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTime;
        var levelOk = GameData.MainRole.Level >= Cfg.LevelLimit;
        return inTime && levelOk;
    }

    public List<string> GroupItems
    {
        get
        {
            // This activity type has no group items, so callers receive null rather than an empty
            // list.
            return null;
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
