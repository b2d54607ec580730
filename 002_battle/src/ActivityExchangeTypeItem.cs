using GameFramework;
using System.Collections.Generic;
using DataSyn;

/// <summary>
///兑换类型活动
/// </summary>
public class ActivityExchangeTypeItem : SynItem, IActivityItem
{
    string id; //唯一ID
    string cfgId;
    bool closed;
    List<ActivityExchangeTypeSubItem> subItemList;//子项
   
    public string Id
    {
        get { return id; }
        set { id = value; }
    }

    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public bool Closed
    {
        get { return closed; }
        set { closed = value; }
    }

    public List<ActivityExchangeTypeSubItem> SubItemList
    {
        get { return subItemList; }
        set { subItemList = value; }
    }

    public ActivityExchangeTypeCfg Cfg
    {
        get { return ActivityExchangeTypeCfgHelper.instance.GetCfg(cfgId); }
    }

    public string Title
    {
        get { return Cfg.Title; }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.EXCHANGE_TYPE; }
    }

    /// <summary>
    /// Open only inside the window [StartTime, EndTime) by server time and at or above the level
    /// limit. A server-side time override for this activity and version replaces the configured
    /// exchange window, as in the view's countdown.
    /// </summary>
    public bool Open()
    {
        long startTime = 0;
        long endTime = 0;
        if (!ActivityModifyDataHolder.Instance.GetActivityViceTime(cfgId, Cfg.Version, out startTime, out endTime))
        {
            startTime = Cfg.StartTime;
            endTime = Cfg.EndTime;
        }
        bool bOpenTime = startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < endTime;
        bool bOpenLevel = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return bOpenTime && bOpenLevel;
    }

    public List<string> GroupItems
    {
        get { return null; }
    }

    public string Icon
    {
        get { return Cfg.ActivityIcon; }
    }

    public string Icon2
    {
       get { return Cfg.Icon2; }
    }
}
