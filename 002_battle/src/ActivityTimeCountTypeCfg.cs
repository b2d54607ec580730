/*
 * Holds one row of the time-count activity table, with a helper that loads the rows. The helper's
 * ReLoad fills the rows from the path held in ConfigMgr. StartTime and EndTime are parsed from
 * their stored strings through ActivityUtil.GetDateTimeByStr on every read, not cached.
 */
using GameFramework;

/// <summary>
/// 读表
/// </summary>
public class ActivityTimeCountTypeCfg
{
    string id;
    string startTimeStr;
    string endTimeStr;
    string title;
    string titleBG;
    string subTitle;
    string desc;
    ActivityType activityType;
    public string Id
    {
        get { return id; }
    }

    public long StartTime
    {
        get { return ActivityUtil.GetDateTimeByStr(startTimeStr); }
    }

    public long EndTime
    {
        get { return ActivityUtil.GetDateTimeByStr(endTimeStr); }
    }

    public string Title
    {
        get { return title; }
    }

    public string TitleBG
    {
        get { return titleBG; }
    }

    public string Desc
    {
        get { return desc; }
    }

    public ActivityType ActivityType
    {
        get { return activityType; }
    }
}

public class ActivityTimeCountTypeCfgHelper : ICfgHelper<ActivityTimeCountTypeCfgHelper, ActivityTimeCountTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityTimeCountTypeCfg);
    }
}
