using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Event config row. Start and end times are stored as strings and parsed on every read.
/// </summary>
public class ActivityLimitHeroCfg
{
    int id;
    //系统内部识别用
    string icon;
    string icon2;
    //精英武将抽卡
    string title;
    //活动期间显示
    string titleBG;
    //精英武将抽卡背景图
    string showHeroes;
    //显示英雄ID
    int singleintegral;
    //单次获得的积分
    int levelLimit;
    //首次开启活动武将等级要求
    int tenintegral;
    //十连抽获得的积分
    string startTimeStr;
    //活动开始时间
    string endTimeStr;
    //活动结束时间
    int version;
    //排行版本

    public int Version
    {
        get { return version; }
    }

    public int Id { get { return id; } }
    public string Icon { get { return icon; } }
    public string Icon2 { get { return icon2; } }
    public string Title { get { return title; } }
    public string TitleBG { get { return titleBG; } }
    public int Singleintegral { get { return singleintegral; } }
    public int Tenintegral { get { return tenintegral; } }
    public string StartTimeStr { get { return startTimeStr; } }
    public string EndTimeStr { get { return endTimeStr; } }
    public int LevelLimit { get { return levelLimit; } }

    public long StartTime
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(startTimeStr);
        }
    }

    public long EndTime
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(endTimeStr);
        }
    }

    /// <summary>
    /// Comma-separated model ids, split on every access. An empty string yields one empty entry.
    /// </summary>
    public List<string> ShowHeroes
    {
        get
        {
            var ids = showHeroes.Split(',');
            return ids.ToList();
        }
    }

    /// <summary>
    /// The costs and cooldown come from fixed gamble plan rows "1" (single) and "2" (ten). They are
    /// not taken from this event's own config.
    /// </summary>
    public int Singlecost
    {
        get
        {
            var cfg = ActivityLimitGamblePlanCfgHelper.instance.GetCfg("1");
            return cfg.MoneyNum;
        }
    }

    public int Tencost
    {
        get
        {
            var cfg = ActivityLimitGamblePlanCfgHelper.instance.GetCfg("2");
            return cfg.MoneyNum;
        }
    }

    public int Freecd
    {
        get
        {
            var cfg = ActivityLimitGamblePlanCfgHelper.instance.GetCfg("1");
            return cfg.RecoverTime;
        }
    }
}
