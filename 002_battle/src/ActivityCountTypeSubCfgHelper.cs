/*
 * Holds one sub reward row of the count-type activity: the numeric id of its parent config, its
 * own id, a subtitle format, the count needed and the gift string. The helper fills the table from
 * the path ConfigMgr gives.
 */
using UnityEngine;

public class ActivityCountTypeSubCfgHelper : ICfgHelper<ActivityCountTypeSubCfgHelper, ActivityCountTypeSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityCountTypeSubCfg);
    }
}

public class ActivityCountTypeSubCfg
{
    /// <summary>
    /// Matched against an item's CfgId by its string form to find the owning item.
    /// </summary>
    private int parentCfg;

    private int id;

    private string subTitle;

    /// <summary>
    /// Threshold the owning item's count must reach before the reward can be claimed.
    /// </summary>
    private int awardCount;

    private string awardGift;

    public int ParentCfg
    {
        get
        {
            return parentCfg;
        }
    }
    public int Id
    {
        get
        {
            return id;
        }
    }
    public string SubTitle
    {
        get
        {
            return subTitle;
        }
    }
    public int AwardCount
    {
        get
        {
            return awardCount;
        }
    }
    public string AwardGift
    {
        get
        {
            return awardGift;
        }
    }
}
