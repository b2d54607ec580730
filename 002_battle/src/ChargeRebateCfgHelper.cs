/*
 * Holds one recharge rebate config row: title, level limit, the three text sections the view
 * shows, start and end time strings parsed on each read, and two icon names that also have
 * setters. The helper fills its table from the path ConfigMgr gives.
 */
using UnityEngine;

/// <summary>
/// 充值返利活动配置
/// </summary>
public class ChargeRebateCfg
{
    private string title;
    /// <summary>
    /// 活动标题
    /// </summary>
    public string Title
    {
        get { return title; }
    }
    private int levelLimit;
    /// <summary>
    /// 活动开启等级限制
    /// </summary>
    public int LevelLimit
    {
        get { return levelLimit; }
    }

    private string activityTime;
    /// <summary>
    /// 活动时间
    /// </summary>
    public string ActivityTime
    {
        get { return activityTime; }
    }

    private string activityContent;
    /// <summary>
    /// 活动内容
    /// </summary>
    public string ActivityContent
    {
        get { return activityContent; }
    }

    private string activityDetail;
    /// <summary>
    /// 活动细节
    /// </summary>
    public string ActivityDetail
    {
        get { return activityDetail; }
    }

    private string startTimeStr;
    private string endTimeStr;

    /// <summary>
    /// Parsed on every read; ChargeRebateItem.Open compares it with the server time, start
    /// inclusive and end exclusive.
    /// </summary>
    public long StartTime
    {
        get { return ActivityUtil.GetDateTimeByStr(startTimeStr); }
    }

    public long EndTime
    {
        get { return ActivityUtil.GetDateTimeByStr(endTimeStr); }
    }
    private string icon;

    /// <summary>
    /// Unlike the other fields, the icons can be set after loading.
    /// </summary>
    public string Icon
    {
        get { return icon; }
        set { icon = value; }
    }
    private string icon2;

    public string Icon2
    {
        get { return icon2; }
        set { icon2 = value; }
    }

}

/// <summary>
/// 充值返利活动配置
/// </summary>
public class ChargeRebateCfgHelper : ICfgHelper<ChargeRebateCfgHelper, ChargeRebateCfg>
{
    /// <summary>
    /// Loads rows from the rebate table path held by ConfigMgr.
    /// </summary>
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ChargeRebateCfg);
    }
}
