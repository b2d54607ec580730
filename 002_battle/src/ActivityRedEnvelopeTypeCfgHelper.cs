/*
 * Defines the config rows for the red-envelope activity and its per-day sub-rows, along with
 * helpers that load each table from the path held by ConfigMgr. The activity row stores its times
 * as strings, and ActivityUtil.GetDateTimeByStr converts them to long on every read. The
 * sub-config helper maps a day number to a discount value.
 */
using System.Collections.Generic;

public class ActivityRedEnvelopeTypeCfg
{
    string id;
    string icon;
    string icon2;
    string startTimeStr;
    string endTimeStr;
    int levelLimit;
    string getRewardsTimeStr;
    string title;
    string titleBG;
    string bg;
    string bgTitle;
    int version;
    public int Version { get { return version; } }
    public string Bg { get { return bg; } }
    public string BgTitle { get { return bgTitle; } }
    public string Icon
    {
        get { return icon; }
    }
    public string Icon2
    {
        get { return icon2; }
    }



    public string TitleBG
    {
        get { return titleBG; }
    }

    /// <summary>
    /// 标题
    /// </summary>
    public string Title
    {
        get { return title; }
    }

    public string Id
    {
        get { return id; }
    }

    public int LevelLimit
    {
        get { return levelLimit; }
    }
    /// <summary>
    /// Each read parses startTimeStr again, so the value is not cached between reads.
    /// </summary>
    public long StartTime
    {
        get { return ActivityUtil.GetDateTimeByStr(startTimeStr); }
    }

    public long EndTime
    {
        get { return ActivityUtil.GetDateTimeByStr(endTimeStr); }
    }

    /// <summary>
    /// The reward deadline is used as the end of both the listing window and the claim window.
    /// </summary>
    public long GetRewardTime
    {
        get { return ActivityUtil.GetDateTimeByStr(getRewardsTimeStr); }
    }


}


public class ActivityRedEnvelopeTypeCfgHelper : ICfgHelper<ActivityRedEnvelopeTypeCfgHelper, ActivityRedEnvelopeTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityRedEnvelopeTypeCfg);
    }
}


public class ActivityRedEnvelopeTypeSubCfgHelper : ICfgHelper<ActivityRedEnvelopeTypeSubCfgHelper, ActivityRedEnvelopeTypeSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityRedEnvelopeTypeSubCfg);
    }

    /// <summary>
    /// Returns the discount of the first row whose Day matches, scanning in GetAllCfg order. If no
    /// row matches, it returns the last row in that order. For example, with rows for days 1 to 5,
    /// day 9 gets the discount of the last row listed.
    /// </summary>
    public  int GetDiscountByDay(int day)
    {
        List<ActivityRedEnvelopeTypeSubCfg> list = GetAllCfg();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Day == day)
            {
                return list[i].Discount;
            }
        }
        return list[list.Count-1].Discount;
    }
}

public class ActivityRedEnvelopeTypeSubCfg
{
    private int id;
    private int day;
    int discount;

    public int Id
    {
        get { return id; }
    }

    public int Day
    {
        get { return day; }
    }

    public int Discount
    {
        get
        {
            return discount;
        }
    }
}
