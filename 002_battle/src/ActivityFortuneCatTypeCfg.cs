/// <summary>
/// Read-only config row for the fortune cat activity: ids, icons, titles, level limit, version, and
/// a start and an end time string. StartTime and EndTime parse those strings through
/// ActivityUtil.GetDateTimeByStr on every read. FortuneCatItem.Open compares them with server time
/// after checking for a server override keyed by Version. It also compares LevelLimit with the main
/// role's level.
/// </summary>
public class ActivityFortuneCatTypeCfg
{
    private int id;
    private string icon;
    private string icon2;
    private string title;
    private string titleBG;
    private string startTimeStr;
    private string endTimeStr;
    private int levelLimit;
    private int version;

    public int Version
    {
        get { return version; }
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

    public string StartTimeStr
    {
        get
        {
            return startTimeStr;
        }
    }

    public string EndTimeStr
    {
        get
        {
            return endTimeStr;
        }
    }

    public int LevelLimit
    {
        get
        {
            return levelLimit;
        }
    }

    public long StartTime
    {
        get { return ActivityUtil.GetDateTimeByStr(startTimeStr); }
    }

    public long EndTime
    {
        get { return ActivityUtil.GetDateTimeByStr(endTimeStr); }
    }
}
