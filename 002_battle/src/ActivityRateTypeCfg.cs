/// <summary>
/// Read-only config for a rate-type activity, with its loader helper. The activity counts as open
/// only when both a date window and a daily hour window hold, and a server override from
/// ActivityModifyDataHolder can replace either one. A separate ad window, with no override, decides
/// IsADOpen. All time strings are parsed through ActivityUtil on each access.
/// </summary>
public class ActivityRateTypeCfg
{
    private int version;
    private string bg;
    private string bgTitle;
    private int levelLimit;

    public int Version { get { return version; } }
    public string Bg { get { return bg; } }
    public string BgTitle { get { return bgTitle; } }
    public int LevelLimit { get { return levelLimit; } }

    private string id;
    public string Id
    {
        get { return id; }
    }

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

    private string title;
    public string Title
    {
        get { return title; }
    }

    private string titleBG;
    public string TitleBG
    {
        get { return titleBG; }
    }

    private string subTitle;

    /// <summary>
    /// Passed straight to GotoUtil.GoToView by the item view's button.
    /// </summary>
    private GoToType goToType;
    public GoToType GoToType
    {
        get { return goToType; }
    }

    private int sort;
    public int Sort
    {
        get { return sort; }
    }

    private string adStartTimeStr;
    public long AdStartTime
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(adStartTimeStr);
        }
    }

    private string adEndTimeStr;
    public long AdEndTime
    {
        get
        {
            return ActivityUtil.GetDateTimeByStr(adEndTimeStr);
        }
    }

    private string startTimeStr;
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

    /// <summary>
    /// Daily hour ranges used when no override range exists.
    /// </summary>
    private string timeStr;

    private string iconZt;
    public string IconZt
    {
        get { return iconZt; }
    }

    private string zt1;
    public string Zt1
    {
        get { return zt1; }
    }

    private string zt2;
    public string Zt2
    {
        get { return zt2; }

    }

    private string desc;
    public string Desc
    {
        get { return desc; }
    }

    private string timeDesc;
    public string TimeDesc
    {
        get { return timeDesc; }
    }

    /// <summary>
    /// OpenDesc and CloseDesc are the two title texts the view chooses between using IsTruelyOpen.
    /// </summary>
    private string openDesc;
    public string OpenDesc
    {
        get { return openDesc; }
    }

    private string closeDesc;
    public string CloseDesc
    {
        get { return closeDesc; }
    }

    public bool IsTruelyOpen()
    {
        long actualStartTime = 0;
        long actualEndTime = 0;

        // Unlike the ranking and limited hero items, this window includes its end instant, and no
        // level check is applied.
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(id, version, out actualStartTime, out actualEndTime))
        {
            actualStartTime = StartTime;
            actualEndTime = EndTime;
        }

        bool timeValueOk = actualStartTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() <= actualEndTime;

        bool timeInHoursOk = IsTruelyOpenInSpecifyHour();

        return timeValueOk && timeInHoursOk;
    }

    /// <summary>
    /// 检查当前时间是 具体某天内的那个时间段
    /// </summary>
    /// <returns></returns>
    public bool IsTruelyOpenInSpecifyHour()
    {
        bool openByHour = false;
        // A non-empty override range takes precedence over timeStr.
        string times = ActivityModifyDataHolder.Instance.GetActivityRangeTime(id, version);

        if (string.IsNullOrEmpty(times))
            times = timeStr;

        // Ranges are separated by ';', and each range splits on ':' into a start and end for
        // GetDateTimeByStrForHours. The first range that contains server time, ends included,
        // opens the activity. If no range matches, it stays closed.
        string[] timesArray = times.Split(';');
        foreach (var item in timesArray)
        {
            string[] timeArray = item.Split(':');
            var start = timeArray[0];
            var end = timeArray[1];

            var startTime = ActivityUtil.GetDateTimeByStrForHours(start);
            var endTime = ActivityUtil.GetDateTimeByStrForHours(end);
            if (startTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() <= endTime)
            {
                openByHour = true;
                break;
            }
        }
        return openByHour;
    }

    public bool IsADOpen()
    {
        // The ad window is half-open and has no server override, unlike the activity window.
        return this.AdStartTime <= TimeUtil.GetServerTime() && TimeUtil.GetServerTime() < this.AdEndTime;
    }
}

public class ActivityRateTypeCfgHelper :
    ICfgHelper<ActivityRateTypeCfgHelper, ActivityRateTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityRateTypeCfg);
    }
}
