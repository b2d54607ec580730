/*
 * Config rows and loaders for exchange activities. ActivityExchangeTypeCfg holds an activity's
 * display, timing and level settings. ActivityExchangeTypeSubCfg holds one exchange entry and
 * turns its text fields into goods. Both helpers reload their table from the path stored on
 * ConfigMgr, and callers look rows up by id through GetCfg.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class ActivityExchangeTypeCfg
{
    int id;
    string activityIcon;
    string icon2;
    int sort;
    int goToType;
    string title;
    string subTitle;
    string titleBG;
    string dropStartTimeStr;
    string dropEndTimeStr;
    string changeStartTimeStr;
    string changeEndTimeStr;

    int levelLimit;
    string bg;
    string bgTitle;
    int version;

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

    public string ActivityIcon
    {
        get { return activityIcon; }
    }

    public string Icon2
    {
        get { return icon2; }
    }

    public int Id
    {
        get { return id; }
    }

    public int Sort
    {
        get { return sort; }
    }

    public int GoToType
    {
        get { return goToType; }
    }

    public string Title
    {
        get { return title; }
    }

    public string SubTitle
    {
        get { return subTitle; }
    }

    public string TitleBG
    {
        get { return titleBG; }
    }

    public string DropStartTimeStr
    {
        get { return dropStartTimeStr; }
    }
    public string DropEndTimeStr
    {
        get { return dropEndTimeStr; }
    }
    public string ChangeStartTimeStr
    {
        get { return changeStartTimeStr; }
    }
    public string ChangeEndTimeStr
    {
        get { return changeEndTimeStr; }
    }

    public int LevelLimit
    {
        get
        {
            return levelLimit;
        }
    }

    /// <summary>
    /// Both times are parsed on every read, from the exchange window strings rather than the drop
    /// window strings. The countdown and Open use them when no server override exists.
    /// </summary>
    public long StartTime
    {
        get { return ActivityUtil.GetDateTimeByStr(changeStartTimeStr); }
    }

    public long EndTime
    {
        get { return ActivityUtil.GetDateTimeByStr(changeEndTimeStr); }
    }
}

public class ActivityExchangeTypeCfgHelper : ICfgHelper<ActivityExchangeTypeCfgHelper, ActivityExchangeTypeCfg>
{

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityExchangeTypeCfg);
    }
}

public class ActivityExchangeTypeSubCfgHelper : ICfgHelper<ActivityExchangeTypeSubCfgHelper, ActivityExchangeTypeSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityExchangeTypeSubCfg);
    }

   
}

/// <summary>
/// One exchange entry. Time is the per-entry exchange limit that the sub-item's Time, the used
/// count, is compared against.
/// </summary>
public class ActivityExchangeTypeSubCfg
{
    int id;
    string emailTitle;
    string subTitle;
    string exchangeneed;
    int time;
    bool isrefresh;
    string awardGift;

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public string EmailTitle
    {
        get { return emailTitle; }
        set { emailTitle = value; }
    }

    public string SubTitle
    {
        get { return subTitle; }
        set { subTitle = value; }
    }

    public string Exchangeneed
    {
        get { return exchangeneed; }
        set { exchangeneed = value; }
    }

    public int Time
    {
        get { return time; }
        set { time = value; }
    }

    public bool Isrefresh
    {
        get { return isrefresh; }
        set { isrefresh = value; }
    }

    public string AwardGift
    {
        get { return awardGift; }
        set { awardGift = value; }
    }


    /// <summary>
    /// Expects exchangeneed as comma-separated "id_count" pairs; "1001_5,1002_3" gives (1001,5) and
    /// (1002,3). A new list is built on each call. A pair without two integer parts makes int.Parse
    /// or the index throw.
    /// </summary>
    public List<ActivityCfgGoods> GetExchangeNeed()
    {
        List<ActivityCfgGoods> needs = new List<ActivityCfgGoods>();
        string[] pairs = exchangeneed.Split(',');

        foreach (var pair in pairs)
        {
            string[] goods = pair.Split('_');
            ActivityCfgGoods g = new ActivityCfgGoods(int.Parse(goods[0]), int.Parse(goods[1]));
            needs.Add(g);
        }
        return needs;
    }

    public ActivityCfgGoods GetReward(string actiId)
    {
        // The main row is looked up by the string activity id. When it is missing, no override is
        // queried and awardGift is used.
        ActivityExchangeTypeCfg mainCfg = ActivityExchangeTypeCfgHelper.instance.GetCfg(actiId);

        string dateStr = null;
        string reward = awardGift;
        if(mainCfg != null)
        {
            dateStr = ActivityModifyDataHolder.Instance.GetActivityReward(actiId, id, mainCfg.Version);
        }
        
        // A non-empty override for this activity, entry id and version replaces awardGift. Only
        // the first "id_count" pair is read: "2001_10" gives 10 of item 2001, and any further
        // parts are ignored.
        if(!string.IsNullOrEmpty(dateStr))
        {
            reward = dateStr;
        }
        string[] goods = reward.Split('_');
        return new ActivityCfgGoods(int.Parse(goods[0]), int.Parse(goods[1]));
    }
}
