/*
 * Defines the row types and loaders for two config tables of the ShenGongBao activity. Each helper
 * reloads its table from a path held on ConfigMgr.instance. A sub-row points to its parent row
 * through ParentCfg and names a gift id in AwardGift. GetCfgReward resolves that gift id in the
 * ComGiftCfg table and turns each GiftCount entry into a TagItemInfo holding an item id and a
 * count. Time strings are stored raw and converted to long values by ActivityUtil.GetDateTimeByStr
 * whenever they are read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShenGongBaoCfg
{
    private int id;             //外显活动
    private string icon;
    private string icon2;
    private int sort;           //活动类型 arraySubActivity
    private string title;
    private string titleBG;
    private string startTimeStr;
    private string endTimeStr;
    private string isAutoRefresh;
    private int levelLimit;
    private int version;

    public int Id { get { return id; } }
    public string Icon { get { return icon; } }
    public string Icon2 { get { return icon2; } }
    public int Sort { get { return sort; } }
    public string Title { get { return title; } }
    public string TitleBG { get { return titleBG; } }
    public int LevelLimit { get { return levelLimit; } }
    public string StartTime
    {
        get { return startTimeStr; }
    }
    /// <summary>
    /// StartTimeStr and EndTimeStr parse the raw string again on every access, while StartTime
    /// returns the raw text unchanged.
    /// </summary>
    public long StartTimeStr
    {
        get { return ActivityUtil.GetDateTimeByStr(startTimeStr); }
    }
    public long EndTimeStr
    {
        get { return ActivityUtil.GetDateTimeByStr(endTimeStr); }
    }
    public string IsAutoRefresh { get { return isAutoRefresh; } }
    public int Version { get { return version; } }
}


public class ShenGongBaoCfgHelper : ICfgHelper<ShenGongBaoCfgHelper, ShenGongBaoCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ShenGongBaoCfg);
    }

}

public class ShenGongBaoSubCfg
{
    private int id;
    private int parentCfg;
    private string emailTitle;
    private string subTitle;
    private int awardCount;
    private string awardGift;


    public string SubTitle { get { return subTitle; } }
    public int Id { get { return id; } }
    public int ParentCfg { get { return parentCfg; } }
    public string EmailTitle { get { return emailTitle; } }
    public int AwardCount { get { return awardCount; } }
    public string AwardGift { get { return awardGift;} }

}


public class ShenGongBaoSubCfgHelper : ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>
{


    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ShenGongBaoSubCfg);
    }

    /// <summary>
    /// Looks up the sub-row by its id string. If the row is missing it logs an error and returns
    /// null, so callers must handle a null list.
    /// </summary>
    public List<TagItemInfo> GetCfgReward(string cfgId)
    {
        ShenGongBaoSubCfg subCfg = GetCfg(cfgId);
        if (subCfg == null)
        {
            GameDebug.LogError(string.Format("ShenGongBaoSubCfg 中不存在id为{0}的配置", cfgId));
            return null;
        }
        return GetCfgReward(subCfg);
    }

    /// <summary>
    /// Returns null when the gift id is not in ComGiftCfg. Otherwise it returns a new list, which
    /// is empty if the gift has no entries.
    /// </summary>
    public List<TagItemInfo> GetCfgReward(ShenGongBaoSubCfg curCfg)
    {
        string giftId = curCfg.AwardGift;
        ComGiftCfg giftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(giftId);
        if (giftCfg == null)
        {
            GameDebug.LogError(string.Format("ComGiftCfg中不存在id:{0}的数据.....", giftId));
            return null;
        }
        List<TagItemInfo> rewardList = new List<TagItemInfo>();
        foreach (GiftCount gift in giftCfg.GiftList)
        {
            TagItemInfo info = new TagItemInfo();
            // int.Parse throws a FormatException on a GiftId that is not a plain integer, so one
            // bad entry stops the whole list from being built.
            info.itemID = int.Parse(gift.GiftId);
            info.itemNum = gift.Count;
            rewardList.Add(info);
        }
        return rewardList;
    }
}
