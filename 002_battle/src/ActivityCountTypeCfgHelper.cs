/*
 * Holds one row of the count-type activity table: display texts and images, a group number, sort
 * key, level limit, version, and start and end times kept as strings and turned into timestamps on
 * each read by ActivityUtil.GetDateTimeByStr. The helper fills its table from the path ConfigMgr
 * gives when ReLoad runs, and items look rows up by their cfgId.
 */
using UnityEngine;

public class ActivityCountTypeCfg
{
    private string id;

    private string icon;
    public string Icon
    {
        get
        {
            return icon;
        }
    }

    private string icon2;
    public string Icon2
    {
        get
        {
            return icon2;
        }
    }


    /// <summary>
    /// A nonzero group makes ActivityCountTypeItemHolder merge every item sharing it under the
    /// first one in sort order; 0 keeps the item on its own.
    /// </summary>
    private int group;
    

    private string startTimeStr;
    private string endTimeStr;
    private string title;

    private string titleBG;
    private string subTitle;
    private string desc;
    private ActivityType activityType;
    private GoToType goToType;


    private int sort;
    private int levelLimit;

    private string bg;
    public string Bg
    {
        get
        {
            return bg;
        }
    }

    private string bgTitle;
    public string BgTitle
    {
        get
        {
            return bgTitle;
        }
    }

    /// <summary>
    /// Passed with the cfgId to ActivityModifyDataHolder to look up server-side time and reward
    /// overrides for this run of the activity.
    /// </summary>
    private int version;
    public int Version
    {
        get
        {
            return version;
        }
    }

    public int LevelLimit
    {
        get
        {
            return levelLimit;
        }
    }

    public int Sort
    {
        get
        {
            return sort;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }

    public int Group
    {
        get
        {
            return group;
        }
    }

    /// <summary>
    /// Parsed again on every read, with no caching; the item and view compare it with the server
    /// time when no override exists.
    /// </summary>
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

    public string Title
    {
        get
        {
            return title;
        }
    }
    public string TitleBG
    {
        get
        {
            return titleBG;
        }
    }
    public string Desc
    {
        get
        {
            return desc;
        }
    }
    public GoToType GoToType
    {
        get
        {
            return goToType;
        }
    }
    public ActivityType ActivityType
    {
        get
        {
            return activityType;
        }
    }
}

public class ActivityCountTypeCfgHelper : ICfgHelper<ActivityCountTypeCfgHelper, ActivityCountTypeCfg>
{
    /// <summary>
    /// Loads rows from the table path ConfigMgr holds for this activity type.
    /// </summary>
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityCountTypeCfg);
    }
}
