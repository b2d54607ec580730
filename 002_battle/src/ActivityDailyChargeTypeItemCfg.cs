/*
 * Read-only config row for a daily-recharge activity. It holds the display assets and texts, the
 * level needed to take part, the version, and the start and end dates, which are stored as strings
 * and converted when read.
 */
using GameFramework;


public class ActivityDailyChargeTypeItemCfg
{
    int id;
    string icon;
    string icon2;
    string title;
    string titleBG;
    int levelLimit;
    string startTimeStr;
    string endTimeStr;
    int version;
    string bg;
    string bgTitle;

    public string Bg
    {
        get
        {
            return bg;
        }
    }

    public string BgTitle
    {
        get
        {
            return bgTitle;
        }
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public string Icon
    {
        get
        {
            return icon;
        }
    }

    public string Icon2
    {
        get
        {
            return icon2;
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

    public int LevelLimit
    {
        get
        {
            return levelLimit;
        }
    }

    /// <summary>
    /// Returns the raw date string, unlike StartTimeStr below. GetCurOpenItem passes it to
    /// GetStartTimeByStr, which reads it as yyyyMMdd to find the activity's first day.
    /// </summary>
    public string StartTime
    {
        get
        {
            return startTimeStr;
        }
    }

    /// <summary>
    /// Despite its name, this returns the parsed time as a long, converted by ActivityUtil on every
    /// read. Open and the title countdown both use these values.
    /// </summary>
    public long StartTimeStr
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(startTimeStr);
        }
    }

    public long EndTimeStr
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(endTimeStr);
        }
    }

    public int Version
    {
        get
        {
            return version;
        }
    }
}
