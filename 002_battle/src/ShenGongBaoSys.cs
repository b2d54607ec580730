/*
 * Keeps the player's ShenGongBao activity records in step with server sync messages through a
 * SynDataListHolder, reached by an Instance served from SingletonPool. GetItem returns the first
 * synced record or a cached empty placeholder. Each item links to its config row by cfgId and
 * holds sub-items. GetNextSubItem sorts the sub-items and returns the first one not yet claimed.
 */
using System.Collections.Generic;
using System;
using DataSyn;

public class ShenGongBaoHolder
{
    public static ShenGongBaoHolder Instance
    {
        get
        {
            return SingletonPool.Get<ShenGongBaoHolder>();
        }
    }
    private SynDataListHolder<ShenGongBaoItem> dataListHolder = new SynDataListHolder<ShenGongBaoItem>();

    /// <summary>
    /// 同步数据
    /// </summary>
    /// <param name="msgDataSyn"></param>
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        // Returns whatever SynDataListHolder reports for this message.
        bool syned = dataListHolder.Syn(msgDataSyn);
        return syned;
    }

    private ShenGongBaoItem testItem;
    /// <summary>
    /// Never returns null. With no synced record, the same placeholder item, created once, is
    /// returned on every call.
    /// </summary>
    public ShenGongBaoItem GetItem()
    {
        List<ShenGongBaoItem> shenGongBaoItems = dataListHolder.getItemList();
        if (shenGongBaoItems.Count > 0)
        {
            return shenGongBaoItems[0];
        }
        else
        {
            return GetTestItem();
        }
    }

    private ShenGongBaoItem GetTestItem()
    {
        if (testItem == null)
        {
            testItem = new ShenGongBaoItem();
        }
        return testItem;
    }

    public List<ShenGongBaoItem> GetItemList()
    {
        return dataListHolder.getItemList();
    }
}

public class ShenGongBaoItem : SynItem
{
    private string id;
    private string userId;
    private string cfgId;
    private int version;
    public int Version{get{return version;}}
    private bool closed;
    private bool hasViewed;
    private int finishCount;
    public int FinishCount { get { return finishCount; } }

    private List<ShenGongBaoSubItem> subItemList = new List<ShenGongBaoSubItem>();

    public string Id
    {
        get { return id; }
    }
    public string UserId
    {
        get { return userId; }
    }
    public List<ShenGongBaoSubItem> SubItemList
    {
        get { return subItemList; }
    }
    public string CfgId
    {
        get { return cfgId; }
    }
    public bool HasViewed
    {
        get { return hasViewed; }
    }

    /// <summary>
    /// The config row is looked up again on every read.
    /// </summary>
    public ShenGongBaoCfg Cfg
    {
        get { return ShenGongBaoCfgHelper.instance.GetCfg(cfgId); }
    }

    /// <summary>
    /// Sorts in place first, so the order seen through SubItemList changes as a side effect.
    /// Returns null when the list is empty or every sub-item has been claimed.
    /// </summary>
    public ShenGongBaoSubItem GetNextSubItem()
    {
        SortSubItem();
        for (int i = 0; i < subItemList.Count; i++)
        {
            if (!subItemList[i].IsGet)
            {
                return subItemList[i];
            }
        }
        return null;
    }

    public void SortSubItem()
    {
        // Compares config ids as strings, not numbers, so ids 2, 10 and 9 sort as 10, 2, 9. Every
        // sub-item's Cfg must be non-null here.
        Comparison<ShenGongBaoSubItem> compareById = delegate(ShenGongBaoSubItem arg1, ShenGongBaoSubItem arg2)
        {
            string aa = arg1.Cfg.Id.ToString(),
                   bb = arg2.Cfg.Id.ToString();
            return string.Compare(aa, bb);
        };
        subItemList.Sort(compareById);
    }
}
