/*
 * Read-only config for one ranking activity, plus the helper that loads it from the path ConfigMgr
 * holds. Start and end times are stored as strings and parsed through
 * ActivityUtil.GetDateTimeByStr on each access, so every comparison against server time does a
 * fresh conversion.
 */
using System;
using UnityEngine;

public class ActivityRankTypeCfg
{
    private int version;
    private string bg;
    private string bgTitle;

    public int Version { get { return version; } }
    public string Bg { get { return bg; } }
    public string BgTitle { get { return bgTitle; } }

    private int id;
    public int Id { get { return id; } }

    private string icon;
    public string Icon
    {
        get { return icon; }
    }
    private string icon2;
    public string Icon2
    {
        get { return icon2; }
    }

    private int sort;
    public int Sort
    {
        get { return sort; }
    }

    private int goToType;
    public int GoToType
    {
        get { return goToType; }
    }

    private string title;
    public string Title
    {
        get { return title; }
    }

    /// <summary>
    /// Chooses which ranking the view reads and shows: POWER or ARENA.
    /// </summary>
    ActivityRankTypeSubType subRankType;
    public ActivityRankTypeSubType SubRankType
    {
        get { return subRankType; }
    }

    private string titleBG;
    public string TitleBG
    {
        get { return titleBG; }
    }

    private string startTimeStr;
    /// <summary>
    /// Parsed on every read, and compared against server time by the item's Open.
    /// </summary>
    public long StartTime
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(startTimeStr);
        }
    }

    private string endTimeStr;
    public long EndTime
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(endTimeStr);
        }
    }

    private int levelLimit;
    public int LevelLimit
    {
        get { return levelLimit; }

    }
}

public class ActivityRankTypeCfgHelper :
    ICfgHelper<ActivityRankTypeCfgHelper, ActivityRankTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityRankTypeCfg);
    }
}
