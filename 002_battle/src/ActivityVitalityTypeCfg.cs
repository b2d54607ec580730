/*
 * Holds one read-only config row for a vitality activity: icons, title and background strings,
 * activity type, level limit, version, and start and end time strings. Nothing in the class
 * assigns its fields, so they keep whatever the config loader writes into them. The item and the
 * view read StartTime and EndTime when no activity-time override exists for this row's version.
 */
using System;

public class ActivityVitalityTypeCfg
{
    private int id;
    private String icon;
    private String icon2;
    private int activityType;
    private String title;
    private String titleBG;
    private String startTimeStr;
    private String endTimeStr;
    private int levelLimit;
    private string bg;
    private string bgTitle;
    private int version;

    public int Version
    {
        get { return version; }
    }

    public string Bg
    {
        get { return bg; }
    }

    public string BgTitle
    {
        get { return bgTitle; }
    }
    public String Icon2
    {
        get { return icon2; }
    }

    public String Icon
    {
        get { return icon; }
    }

    public int LevelLimit
    {
        get { return levelLimit; }
    }

    public int Id
    {
        get { return id; }
    }

    public int ActivityType
    {
        get { return activityType; }
    }

    public string Title
    {
        get { return title; }
    }

    public string TitleBG
    {
        get { return titleBG; }
    }

    public string StartTimeStr
    {
        get { return startTimeStr; }
    }

    public string EndTimeStr
    {
        get { return endTimeStr; }
    }

    /// <summary>
    /// Each read parses startTimeStr again through ActivityUtil.GetDateTimeByStr; EndTime works the
    /// same way, and neither value is cached.
    /// </summary>
    public long StartTime
    {
        get { return ActivityUtil.GetDateTimeByStr(startTimeStr); }
    }

    public long EndTime
    {
        get { return ActivityUtil.GetDateTimeByStr(endTimeStr); }
    }
}
