/*
 * Activity entry for the recharge rebate, exposed through IActivityItem. It keeps only its cfgId
 * and looks the config up on every access, so Open, Icon and Title always read the current table.
 * Unlike the count-type item, it has no server time override and no group.
 */
using System.Collections.Generic;

public class ChargeRebateItem : IActivityItem
{
    string cfgId;

    /// <summary>
    /// 配置表结构
    /// </summary>
    public ChargeRebateCfg Cfg
    {
        get
        {
            return ICfgHelper<ChargeRebateCfgHelper, ChargeRebateCfg>.instance.GetCfg(cfgId);
        }
    }

    /// <summary>
    /// 活动主类型
    /// </summary>
    public ActivityMainType MainType
    {
        get
        {
            return ActivityMainType.CHARGE_REBATE;
        }
    }

    /// <summary>
    /// 活动配置Id
    /// </summary>
    public string CfgId
    {
        set
        {
            cfgId = value;
        }
        get
        {
            return cfgId;
        }
    }
    /// <summary>
    /// 是否能打开活动界面
    /// </summary>
    /// <returns>true,能打开；false,不能打开</returns>
    public bool Open()
    {
        // Half-open window on config times only: open at the start time, closed at the end time.
        bool timeCondition = Cfg.StartTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < Cfg.EndTime;
        bool levelCondition = NSGameData.GameData.MainRole.Level >= Cfg.LevelLimit;
        return timeCondition && levelCondition;
    }

    public string Icon
    {
        get { return Cfg.Icon; }
    }
    public string Icon2
    {
        get { return Cfg.Icon2; }
    }
    public string Title
    {
        get { return Cfg.Title; }
    }


    public List<string> GroupItems
    {
        // Returns null rather than an empty list, so callers must check before iterating.
        get { return null; }
    }
}
