/*
 * Synced record of one ranking activity, with a holder that keeps the synced list. The item
 * resolves its config and its per-rank reward sub configs by cfgId. Open decides visibility from a
 * time window and the main role's level. The holder's GetItemList returns the synced entries after
 * filtering on a missing config.
 */
using System.Collections.Generic;
/// <summary>
/// 透明5并战力排行
/// </summary>
public class ActivityRankTypeItem : SynItem, IActivityItem
{
    public int Version { get { return version; } }

    private string id;
    public string Id
    {
        get { return id; }
    }

    private string userId;

    private bool closed;

    private int version;

    private bool taken;

    private string reward;

    private string emailId;

    private string fashionReward;

    /// <summary>
    /// 物品若被删除，则客户端不主动删除物品，通过最后的角标判断是否有更新
    /// </summary>
    private long redPointLastTime;

    private string cfgId;

    public ActivityRankTypeCfg Cfg
    {
        get { return ICfgHelper<ActivityRankTypeCfgHelper, ActivityRankTypeCfg>.instance.GetCfg(cfgId); }
    }

    /// <summary>
    /// 等级区间段 - 奖励
    /// </summary>
    /// <returns></returns>
    public List<ActivityRankTypeSubCfg> GetSubCfgs()
    {
        // Returns every sub config whose ParentCfgId equals this cfgId, in load order. The view
        // then sorts the list by Id.
        return ICfgHelper<ActivityRankTypeSubCfgHelper, ActivityRankTypeSubCfg>.instance.GetSubCfgByParentId(cfgId);
    }

    public string Title
    {
        get { return Cfg.Title; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.RANK_TYPE; }
    }

    public string CfgId
    {
        get { return cfgId; }
        // The view passes this id on to the reward and time overrides.
        set { cfgId = value; }
    }

    public bool Open()
    {
        var actualStartTime = 0L;
        var actualEndTime = 0L;
        // A server time override wins over the config times, as in the view's countdown.
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(cfgId, Cfg.Version, out actualStartTime, out actualEndTime))
        {
            actualStartTime = Cfg.StartTime;
            actualEndTime = Cfg.EndTime;
        }
        // Open from the start instant up to, but not including, the end instant.
        bool timeIsOpen = actualStartTime <= TimeUtil.GetServerTime() &&
            TimeUtil.GetServerTime() < actualEndTime;

        // Both checks must pass. For example, level 29 against LevelLimit 30 stays closed even
        // inside the window.
        bool isLevelPass = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;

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
}

/// <summary>
/// 透明5并战力排行
/// </summary>
public class ActivityRankTypeItemHolder
{
    private SynDataListHolder<ActivityRankTypeItem> dataListHolder = new SynDataListHolder<ActivityRankTypeItem>();

    public static ActivityRankTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityRankTypeItemHolder>();
        }
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        var changed = dataListHolder.Syn(msgDataSyn);
        return changed;
    }

    public static List<ActivityRankTypeItem> GetItemList()
    {
        var list = Instance.dataListHolder.getItemList();

        // Passes a predicate matching a missing config to ActivityUtil.AFilter before returning
        // the list.
        ActivityUtil.AFilter(list, item => item.Cfg == null);

        return list;
    }
}
