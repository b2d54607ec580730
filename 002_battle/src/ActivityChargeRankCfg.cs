/*
 * Holds one charge-rank activity's configuration row: display assets, titles, sort and jump
 * values, level limit, version, and start and end times kept as strings. StartTime and EndTime
 * turn those strings into long values through ActivityUtil.GetDateTimeByStr on every read. The
 * activity item's Open check and the rank view's countdown fall back to these times when the
 * server supplies no override for this id and version.
 */
using System;
public class ActivityChargeRankCfg
{
    private int id;
    private string bg;
    private string icon;
    private string icon2;
    private int sort;
    private int goToType;
    private string title;
    private string titleBG;
    private string startTimeStr;
    private string endTimeStr;
    private int isAutoRefresh;
    private int levelLimit;
    private int version;
    private string bgTitle;

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public string Bg
    {
        get { return bg; }
        set { bg = value; }
    }

    public string Icon
    {
        get { return icon; }
        set { icon = value; }
    }

    public string Icon2
    {
        get { return icon2; }
        set { icon2 = value; }
    }

    public int Sort
    {
        get { return sort; }
        set { sort = value; }
    }

    public int GoToType
    {
        get { return goToType; }
        set { goToType = value; }
    }

    public string Title
    {
        get { return title; }
        set { title = value; }
    }

    public string TitleBG
    {
        get { return titleBG; }
        set { titleBG = value; }
    }

    public string StartTimeStr
    {
        get { return startTimeStr; }
        set { startTimeStr = value; }
    }

    public string EndTimeStr
    {
        get { return endTimeStr; }
        set { endTimeStr = value; }
    }

    public int IsAutoRefresh
    {
        get { return isAutoRefresh; }
        set { isAutoRefresh = value; }
    }

    public int LevelLimit
    {
        get { return levelLimit; }
        set { levelLimit = value; }
    }

    /// <summary>
    /// Passed together with the config id when asking ActivityModifyDataHolder for a server-side
    /// time override.
    /// </summary>
    public int Version
    {
        get { return version; }
        set { version = value; }
    }

    public string BgTitle
    {
        get { return bgTitle; }
        set { bgTitle = value; }
    }

    /// <summary>
    /// Parsed again on each access and never cached, so a changed StartTimeStr takes effect at
    /// once.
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
