/*
 * Lazily created singleton. GetItemList builds one item per rate-type config, drops items whose
 * config can't be resolved, and orders the rest by the config's Sort. Syn forwards sync messages
 * to its own list holder.
 */
using System.Collections.Generic;
public class ActivityRateTypeItemHolder
{
    private static ActivityRateTypeItemHolder _instance;
    private SynDataListHolder<ActivityRateTypeItem> dataListHolder = new SynDataListHolder<ActivityRateTypeItem>();

    public static ActivityRateTypeItemHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ActivityRateTypeItemHolder();
            }
            return _instance;
        }
    }

    public List<ActivityRateTypeItem> GetItemList()
    {
        List<ActivityRateTypeItem> list = getList();
        // Items without a config are handed to AFilter before sorting, because the comparer reads
        // Cfg.Sort on both items.
        ActivityUtil.AFilter(list, item => item.Cfg == null);
        list.Sort(delegate(ActivityRateTypeItem arg1, ActivityRateTypeItem arg2)
                  {
                      // Sorts ascending by Sort: comparing Sort 5 with 2 gives 1, so the item with
                      // 2 comes first; equal values give 0.
                      return arg1.Cfg.Sort == arg2.Cfg.Sort ? 0 : arg1.Cfg.Sort > arg2.Cfg.Sort ? 1 : -1;
                  });
        return list;
    }

    private List<ActivityRateTypeItem> getList()
    {
        List<ActivityRateTypeCfg> cfgList = ActivityRateTypeCfgHelper.instance.GetAllCfg();
        List<ActivityRateTypeItem> list = new List<ActivityRateTypeItem>();
        for (int i = 0; i < cfgList.Count; i++)
        {
            ActivityRateTypeItem item = new ActivityRateTypeItem();
            item.CfgId = cfgList[i].Id.ToString();
            list.Add(item);
        }
        return list;
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool blnUpdated = dataListHolder.Syn(msgDataSyn);
        return blnUpdated;
    }
}
