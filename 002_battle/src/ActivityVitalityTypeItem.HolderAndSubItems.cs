/*
 * Holds the synced list of vitality-type activity items and returns it after a config-based
 * filter. The two smaller classes carry data for sub-box rewards and sub-items. The sub-item reads
 * its target count from config.
 */
using System.Collections.Generic;

public class ActivityVitalityTypeItemHolder
{
    /// <summary>
    /// Resolved through SingletonPool on every access, so every caller shares one holder and its
    /// synced list.
    /// </summary>
    public static ActivityVitalityTypeItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<ActivityVitalityTypeItemHolder>();
        }
    }

    SynDataListHolder<ActivityVitalityTypeItem> dataListHolder = new SynDataListHolder<ActivityVitalityTypeItem>();

    public List<ActivityVitalityTypeItem> GetItemList()
    {
        var list = dataListHolder.getItemList();

        // The predicate is true for items with no config. The same list instance handed to
        // ActivityUtil.AFilter is the one returned to the caller.
        ActivityUtil.AFilter(list,item =>
            {
                return item.Cfg == null;
            });
        return list;
    }
    
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        // Passes the sync message to the list holder and returns its result unchanged.
        var ret = dataListHolder.Syn(msgDataSyn);
        return ret;
    }

}

public class ActivityVitalityTypeSubBoxItem
{
    string cfgId;
    public string CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    private int count;
    public int Count
    {
        get { return count; }
        set { count = value; }
    }

    private bool taken;
    public bool Taken
    {
        get { return taken; }
        set { taken = value; }
    }

    private string giftId;
    public string GiftId
    {
        get { return giftId; }
        set { giftId = value; }
    }
}


public class ActivityVitalityTypeSubItem
{  
    int cfgId;
    public int CfgId
    {
      get { return cfgId;}
      set { cfgId = value;}
    }

    int count;
    public int Count
    {
        get { return count; }
    }
    public bool Taken
    {
        get { return taken; }
    }

    public bool CanTake
    {
        get
        {
            // Compares the held count with the count in the sub-item's config, which is looked up
            // again from cfgId on every read. Equal counts qualify, for example 5 of 5.
            return Count >= Cfg.Count;
        }
    }

    bool taken;

    public ActivityVitalityTypeSubCfg Cfg
    {
        get
        {
            return ICfgHelper<ActivityVitalityTypeSubCfgHelper, ActivityVitalityTypeSubCfg>.instance.GetCfg(cfgId.ToString());
        }
    }

}
