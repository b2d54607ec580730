/*
 * Keeps the synced list of red-envelope activity items and exposes each item's day, gold and claim
 * state. The singleton holder forwards sync messages to a SynDataListHolder. On read, it passes
 * the list to ActivityUtil.AFilter with a predicate that is true for items whose config lookup
 * fails. Each item finds its config by CfgId. Its time windows come from ActivityModifyDataHolder
 * when that holder has values for the CfgId and config version, and from the config times
 * otherwise. The view reads GetRewardStatus, CanGainReward and TotalDay to choose button text and
 * tips.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using NSGameData;

public class ActivityRedEnvelopeItemHolder
{
    /// <summary>
    /// Stores the items as delivered by sync messages; GetItemList reads from here on every call.
    /// </summary>
    SynDataListHolder<ActivityRedEnvelopeTypeItem> dataListHolder = new SynDataListHolder<ActivityRedEnvelopeTypeItem>();

    public static ActivityRedEnvelopeItemHolder Instance
    {
        get { return SingletonPool.Get<ActivityRedEnvelopeItemHolder>(); }
    }

    public List<ActivityRedEnvelopeTypeItem> GetItemList()
    {
        List<ActivityRedEnvelopeTypeItem> itemList = dataListHolder.getItemList();
        // The predicate is true exactly for items whose CfgId has no loaded config row.
        ActivityUtil.AFilter(itemList, delegate(ActivityRedEnvelopeTypeItem item)
        {
            return item.Cfg == null;
        });
        return itemList;
    }
    public bool Syn(MsgDataSyn msgDataSyn)
    {
        var result = this.dataListHolder.Syn(msgDataSyn);
        return result;
    }
}

public class ActivityRedEnvelopeTypeItem : SynItem,IActivityItem
{
    private string id;
    private string cfgId;
    private bool closed;
    private bool istaken;
    private int day;

    public int GoldCount
    {
        get { return goldCount; }
    }
    private int goldCount;
    private List<ActivityRedEnvelopeTypeSubItem> subItemList;

    public string Id
    {
        get { return id; }
    }
    public int Day
    {
        get { return day; }
    }
    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public bool Closed
    {
        get { return closed; }
    }

    public bool Istaken
    {
        get { return istaken; }
    }

    public List<ActivityRedEnvelopeTypeSubItem> SubItemList
    {
        get { return subItemList; }
    }
    public ActivityRedEnvelopeTypeCfg Cfg
    {
        get { return ICfgHelper<ActivityRedEnvelopeTypeCfgHelper ,ActivityRedEnvelopeTypeCfg>.instance.GetCfg(CfgId); }
    }
    public int TotalDay
    {
        // One more than the number of sub-items, so six day sub-items give a total of 7.
        get { return this.subItemList.Count + 1; }
    }

    /// <summary>
    /// The claim window opens when the vice window ends and closes at the activity end or reward
    /// deadline. For example, with EndTime 100 and GetRewardTime 200 and no overrides, server time
    /// 150 is inside the window, while 99 and 200 are not.
    /// </summary>
    public bool CanGainReward()
    {
        long viceEndTime = 0, viceStartTime =0;
        long endTime =0, startTime =0;
        // When no vice override exists, the config EndTime replaces whatever the out parameter
        // returned. This makes the end of the main phase the start of the claim window.
        if (ActivityModifyDataHolder.Instance.GetActivityViceTime(CfgId,Cfg.Version,out viceStartTime,out viceEndTime) == false)
        {
            viceEndTime = Cfg.EndTime;
        }
        // Only endTime is used from this override. The startTime it returns is ignored here,
        // unlike in Open.
        if (ActivityModifyDataHolder.Instance.GetActivityTime(CfgId, Cfg.Version, out startTime, out endTime) == false)
        {
            endTime = Cfg.GetRewardTime;
        }
        bool isOpened = viceEndTime <= TimeUtil.GetServerTime() &&  TimeUtil.GetServerTime() < endTime;
        return isOpened;
    }

    public ActivityStatus GetRewardStatus()
    {
        // Taken is checked first, so a claimed envelope reports Finish even while the claim window
        // is still open.
        if (Istaken)
        {
            return ActivityStatus.Finish;
        }
        else if (CanGainReward())
        {
            return ActivityStatus.CanTake;
        }
        else
        {
            return ActivityStatus.ConditionNotMatch;
        }

    }
    public string Title
    {
        get { return Cfg.Title; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.RED_ENVELOPE; }
    }


    /// <summary>
    /// The activity is listed from its start time up to the reward deadline, not up to EndTime, and
    /// only at or above the level limit. The override times are used when present, as in
    /// CanGainReward.
    /// </summary>
    public bool Open()
    {
        long startTime = 0, endTime = 0;
        if (ActivityModifyDataHolder.Instance.GetActivityTime(CfgId, Cfg.Version, out startTime, out endTime) == false)
        {
            startTime = Cfg.StartTime;
            endTime = Cfg.GetRewardTime;
        }
        //时间限制
        bool isOpened = startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTime;
        bool isFit = GameData.MainRole.Level >= Cfg.LevelLimit;
        return isOpened&&isFit;
    }
    public List<string> GroupItems { get { return null; } }

    public string Icon { get { return Cfg.Icon; } }
    public string Icon2 { get { return Cfg.Icon2; } }
}
public class ActivityRedEnvelopeTypeSubItem
{
    private string cfgId;
    private int count;
    private int day;

    public string CfgId
    {
        get { return cfgId; }
    }
    public int Count
    {
        get { return count; }
    }

    public int Day
    {
        get { return day; }
    }
}
