/*
 * Combines time card configs with synced card state. ActivityTimeCardTypeItem holds a type config,
 * the tier config list and the synced tier list, and its lookups pick the Normal or Extr entry by
 * type. ActivityTimecardTypeItemHolder builds one item per type config row on first use and keeps
 * those objects. Each sync that changes data rebuilds a map of synced items keyed by CfgId.
 * GetItemList copies each synced tier list onto the cached item with the same CfgId, then returns
 * the items whose level limit the main role meets.
 */
using System.Collections.Generic;
using DataSyn;

public class ActivityTimeCardTypeItem : SynItem,IActivityItem
{
    string id;
    string cfgId;
    List<ActivityTimeCardTypeSubItem> subItemList;

    ActivityTimeCardTyepCfg cfg;
    List<ActivityTimeCardTypeSubItemCfg> subCfgList;

    /// <summary>
    /// Returns the first Normal tier config row, or null if there is none. The view dereferences
    /// the result, so the tier table needs both a Normal and an Extr row.
    /// </summary>
    public ActivityTimeCardTypeSubItemCfg GetNormalCfg()
    {
        foreach(ActivityTimeCardTypeSubItemCfg sub in subCfgList)
        {
            if(sub.TimeCardType ==MonthCardType.Normal)
            {
                return sub;
            }
        }
        return null;
    }
    public ActivityTimeCardTypeSubItemCfg GetExtrCfg()
    {
        foreach (ActivityTimeCardTypeSubItemCfg sub in subCfgList)
        {
            if (sub.TimeCardType == MonthCardType.Extr)
            {
                return sub;
            }
        }
        return null;
    }

    /// <summary>
    /// Both item getters return null while SubItemList is null: before the card's first sync, or
    /// after the server removed it.
    /// </summary>
    public ActivityTimeCardTypeSubItem GetNormalItem()
    {
        if(null== subItemList)
        {
            return null;
        }
        foreach (ActivityTimeCardTypeSubItem sub in subItemList)
        {
            if (sub.TimeCardType == MonthCardType.Normal)
            {
                return sub;
            }
        }
        return null;
    }
    public ActivityTimeCardTypeSubItem GetExtrItem()
    {
        if (null == subItemList)
        {
            return null;
        }
        foreach (ActivityTimeCardTypeSubItem sub in subItemList)
        {
            if (sub.TimeCardType == MonthCardType.Extr)
            {
                return sub;
            }
        }
        return null;
    }
    public List<ActivityTimeCardTypeSubItemCfg> SubCfgList
    {
        get
        {
            return subCfgList;
        }
        set
        {
            subCfgList = value;
        }
    }
    public ActivityTimeCardTyepCfg Cfg
    {
        get
        {
            return cfg;
        }
        set
        {
            cfg = value;
        }
    }
    public List<ActivityTimeCardTypeSubItem> SubItemList
    {
        get
        {
            return subItemList;
        }
        set
        {
            subItemList = value;
        }
    }
    public string CfgId
    {
        get
        {
            return cfgId;
        }
        set
        {
            cfgId = value;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }
    public ActivityMainType MainType
    {
        get
        {
            return ActivityMainType.TIME_CARD;
        }
    }

    /// <summary>
    /// Reads the type config, so Cfg must be set. The holder sets it on every cached item.
    /// </summary>
    public string Title
    {
        get
        {
            return cfg.Title;
        }
    }

    /// <summary>
    /// A level equal to the limit passes; for example, at level 30 with LevelLimit 30 the item is
    /// kept. Open applies the same comparison.
    /// </summary>
    public bool PassLevelCheck()
    {
        return NSGameData.GameData.MainRole.Level >=this.Cfg.LevelLimit;
    }

    public bool Open()
    {
        bool check = (NSGameData.GameData.MainRole.Level >= this.Cfg.LevelLimit);
        return check;
    }


    public List<string> GroupItems
    {
        get
        {
           return null;
        }
    }

    public string Icon
    {
        get { return Cfg.Icon; }
    }
    public string Icon2
    {
        get { return Cfg.Icon2; }
    }
}


/// <summary>
/// Synced state of one tier: its type and its days left. The view treats a tier as bought when its
/// days left is above zero.
/// </summary>
public class ActivityTimeCardTypeSubItem
{
    string id;
    int dayLeft;
    MonthCardType timeCardType = MonthCardType.None;
    public MonthCardType TimeCardType
    {
        get
        {
            return timeCardType;
        }
    }
    public string Id
    {
        get { return id; }
    }
    public int DayLeft
    {
        get
        {
            return dayLeft;
        }
    }
}


public class ActivityTimecardTypeItemHolder
{
    /// <summary>
    /// Built once from the loaded configs. The same objects are updated and returned on every
    /// GetItemList call.
    /// </summary>
    List<ActivityTimeCardTypeItem> itemListCache;
    SynDataListHolder<ActivityTimeCardTypeItem> dataListHolder = new SynDataListHolder<ActivityTimeCardTypeItem>();
    /// <summary>
    /// Synced items keyed by CfgId. They serve only to carry SubItemList, since Syn does not set
    /// their Cfg.
    /// </summary>
    Dictionary<string, ActivityTimeCardTypeItem> cardTimeItemMap = new Dictionary<string, ActivityTimeCardTypeItem>();

    #region Key获取方式

    public static ActivityTimecardTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityTimecardTypeItemHolder>();
        }
    }
    #endregion
    
    void InitCacheList()
    {
        if (null != itemListCache)
        {
            return;
        }
        itemListCache = new List<ActivityTimeCardTypeItem>();
        foreach (ActivityTimeCardTyepCfg cardTimeCfg in ICfgHelper<ActivityTimeCardCfgHelper, ActivityTimeCardTyepCfg>.instance.GetAllCfg())
        {
            ActivityTimeCardTypeItem item = new ActivityTimeCardTypeItem();
            item.CfgId = cardTimeCfg.Id;
            item.Cfg = cardTimeCfg;
            // Every item gets the whole tier table, so all card types share the same tier rows.
            item.SubCfgList = ICfgHelper<ActivityTimeCardSubItemCfgHelper, ActivityTimeCardTypeSubItemCfg>.instance.GetAllCfg();
            itemListCache.Add(item);
        }
    }

    public List<ActivityTimeCardTypeItem> GetItemList()
    {
        InitCacheList();
        // For example, if the cache holds CfgIds A and B and a sync brought only A, then A gets
        // the synced tier list and B gets null, which shows as zero days left.
        foreach(ActivityTimeCardTypeItem item in itemListCache)
        {
            if(cardTimeItemMap.ContainsKey(item.CfgId))
            {
                item.SubItemList = cardTimeItemMap[item.CfgId].SubItemList;
            }
            else
            {
                item.SubItemList = null;
            }
        }

        return FilterCloseItem(itemListCache);
    }

    public List<ActivityTimeCardTypeItem> FilterCloseItem(List<ActivityTimeCardTypeItem> orinalList)
    {

        List<ActivityTimeCardTypeItem> destList = new List<ActivityTimeCardTypeItem>();
        ActivityUtil.AFilter<ActivityTimeCardTypeItem>(destList, (item) =>
        {
            return null==item.Cfg;
        });
        // Keeps the original order and returns a new list of the same cached objects. Items below
        // the level limit are dropped from the result only, not from the cache.
        for (int i = 0; i <orinalList.Count;i++ )
        {
           if(orinalList[i].PassLevelCheck())
           {
               destList.Add(orinalList[i]);
           }
        }

        return destList;
    }
    
    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool isUpdate = dataListHolder.Syn(msgDataSyn);
        if (isUpdate)
        {
            // The map is rebuilt only when the sync reports a change, and it is replaced with a
            // new dictionary rather than cleared. Add throws if two synced items share a CfgId.
            cardTimeItemMap = new Dictionary<string, ActivityTimeCardTypeItem>();
            List<ActivityTimeCardTypeItem> itemlist = dataListHolder.getItemList();
            foreach (ActivityTimeCardTypeItem item in itemlist)
            {
                cardTimeItemMap.Add(item.CfgId, item);
            }
        }
        return isUpdate;
    }
}
