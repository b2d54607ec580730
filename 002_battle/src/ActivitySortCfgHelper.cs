/*
 * Loads the activity sort config and caches each MainType's sort number in a dictionary, which
 * ActivityOpenItems queries when ordering items.
 */
using System.Collections.Generic;

public class ActivitySortCfgHelper : ICfgHelper<ActivitySortCfgHelper, ActivitySortCfg>
{
    private Dictionary<string, int> cacheDict = new Dictionary<string, int>();

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivitySortCfg);
        InitCacheDict();
    }

    private void InitCacheDict()
    {
        var list = GetAllCfg();
        for (int i = 0; i < list.Count; ++i)
        {
            cacheDict.AddOrSetKV(list[i].MainType, list[i].SortNum);
        }
    }

    public int GetSortNum(string cfgId)
    {
        if (cacheDict.ContainsKey(cfgId))
        {
            return cacheDict[cfgId];
        }
        // Types absent from the config get 999, which places them after the configured ones.
        return 999;
    }
}
