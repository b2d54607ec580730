/*
 * Tracks one synced limited-time hero activity record and answers what its UI asks: whether the
 * activity is open by time window and level, what state each score chest is in, and whether a
 * single draw is free or what it costs. Config values are looked up by cfgId, while score, chest
 * claims and last single-draw time are the record's own fields. The holder hands out the first
 * synced entry.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 限时英雄
/// </summary>
public class ActivityLimitHeroTypeItem : SynItem, IActivityItem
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

    private bool closed;
    public bool Closed
    {
        get { return closed; }
    }

    private List<ActivityLimitHeroTypeSubItem> subList;
    public List<ActivityLimitHeroTypeSubItem> SubList
    {
        get { return subList; }
    }

    private int integral;
    public int Integral
    {
        get { return integral; }
    }

    private long lastSingleTime;
    public long LastSingleTime
    {
        get { return lastSingleTime; }
    }

    public ActivityLimitHeroCfg Cfg
    {
        get
        {
            // Looked up on every access. Title, Icon, Open and the draw-cost properties all
            // dereference it, so a config entry must exist for cfgId.
            return ICfgHelper<ActivityLimitHeroCfgHelper, ActivityLimitHeroCfg>.instance.GetCfg(cfgId);
        }
    }

    public string Title
    {
        get { return Cfg.Title; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.LIMIT_HERO; }
    }

    public bool Open()
    {
        var actualStartTime = 0L;
        var actualEndTime = 0L;
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out actualStartTime, out actualEndTime))
        {
            actualStartTime = Cfg.StartTime;
            actualEndTime = Cfg.EndTime;
        }

        // Half-open window: the activity is open at the start instant and already closed at the
        // end instant.
        var timeIsOpen = actualStartTime <= TimeUtil.GetServerTime() &&
                         TimeUtil.GetServerTime() < actualEndTime;

        var isLevelPass = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;

        return timeIsOpen && isLevelPass;
    }

    public List<string> GroupItems
    {
        get { return null; }
    }

    public string Icon
    {
        get { return Cfg.Icon; }
    }
    public string Icon2
    {
        get { return Cfg.Icon2; }
    }

    public bool IsChestGain(string boxCfgId)
    {
        if (subList == null)
            return false;

        for (int i = 0; i < subList.Count; i++)
        {
            // The first matching sub item decides. With no list or no match, the chest counts as
            // unclaimed.
            if (subList[i].CfgId.Equals(boxCfgId))
            {
                return subList[i].IsTanken;
            }
        }
        return false;
    }

    public ActivityStatus GetChestStatus(ActivityLimitHeroBoxCfg cfg)
    {
        // Claimed is checked first. Score 120 against a 100-point box gives Finish if claimed and
        // CanTake if not, and score 80 gives ConditionNotMatch.
        if (IsChestGain(cfg.Id.ToString()))
        {
            return ActivityStatus.Finish;
        }

        if (this.Integral >= cfg.Integral)
        {
            return ActivityStatus.CanTake;
        }

        return ActivityStatus.ConditionNotMatch;
    }

    public int GetBuyOneCDLeftTime
    {
        get
        {
            // Freecd seconds minus elapsed milliseconds divided by 1000. For example, Freecd 300
            // with 120000 ms elapsed gives 180, and the value goes negative once the cooldown has
            // passed.
            return Cfg.Freecd - (int)((TimeUtil.GetServerTime() - LastSingleTime) / 1000);
        }
    }

    public bool IsBuyOneFree
    {
        get
        {
            // A last single time of 0 counts as free whatever the cooldown arithmetic gives.
            return GetBuyOneCDLeftTime <= 0 || lastSingleTime == 0;
        }
    }

    public int GetBuyOneCost
    {
        get
        {
            if (IsBuyOneFree)
                return 0;

            return Cfg.Singlecost;
        }
    }
}

public class ActivityLimitHeroTypeItemHolder
{
    private SynDataListHolder<ActivityLimitHeroTypeItem> dataListHolder = new SynDataListHolder<ActivityLimitHeroTypeItem>();

    public static ActivityLimitHeroTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityLimitHeroTypeItemHolder>();
        }
    }

    public ActivityLimitHeroTypeItem GetItem()
    {
        var activityList = dataListHolder.getItemList();
        // The list goes through ActivityUtil.AFilter with a missing-config predicate. An empty
        // result gives null.
        ActivityUtil.AFilter(activityList, item => item.Cfg == null);

        if (activityList.Count == 0)
        {
            return null;
        }

        return activityList[0];
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        var changed = dataListHolder.Syn(msgDataSyn);
        return changed;
    }
}
