/*
 * Models a chapter (map) of the group copy and serves it in forms that combine synced state with
 * static config. GroupCopyMapRecord holds synced progress, status and reward fields alongside
 * config fields such as name, costs and level range. GroupCopyMapRecordHolder rebuilds a
 * ChaterID-keyed map after each sync. GetRecordList and GetRecordWithCfg return copies of synced
 * records with config merged in. GetRecordListWithCfg also adds chapters that exist only in config
 * and sorts them all by numeric chapter ID. The returned objects are new instances filled by
 * BeanCopyUtil.Copy, not the stored records.
 */
using System;
using System.Collections.Generic;

public class GroupCopyMapRecord : SynItem
{
    private string id;
    private double progress;
    private string chaterID;

    private string curLevelID;
    private GroupCopyCmd.GroupCopyMapStatus status;
    private long rewardTime;
    private int extraRewardTime;
    private int extraReward;

    private string rewardItems;
    /// <summary>
    /// Parsed form of rewardItems, filled on first use by DropItems and returned directly to
    /// callers.
    /// </summary>
    private List<int> rewardDropList;

    private string name;
    private int openCost;
    private int unlockLv;
    private string chaterIcon;
    private string chaterBg;
    private int startLvID;
    private int endLvID;

    public int ExtraReward
    {
        get
        {
            return extraReward;
        }
    }

    public int ExtraRewardTime
    {
        get
        {
            return extraRewardTime;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public int OpenCost
    {
        get
        {
            return openCost;
        }
    }

    public int UnlockLv
    {
        get
        {
            return unlockLv;
        }
    }

    public string ChaterIcon
    {
        get
        {
            return chaterIcon;
        }
    }

    public string ChaterBg
    {
        get
        {
            return chaterBg;
        }
    }

    public int StartLvID
    {
        get
        {
            return startLvID;
        }
    }

    public int EndLvID
    {
        get
        {
            return endLvID;
        }
    }

    public long RewardTime
    {
        get
        {
            return rewardTime;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }

    public string ChaterID
    {
        get
        {
            return chaterID;
        }

        set
        {
            chaterID = value;
        }
    }

    public double Progress
    {
        get
        {
            return progress;
        }
    }

    public GroupCopyCmd.GroupCopyMapStatus Status
    {
        get
        {
            return status;
        }
    }

    public List<int> DropItems()
    {
        // Returns the cached list when it is non-empty. Otherwise it parses rewardItems as
        // comma-separated integers, so "101, 205,330" gives [101, 205, 330]. An empty cached list
        // is parsed again on every call, and a non-numeric entry makes int.Parse throw.
        if (rewardDropList != null && rewardDropList.Count > 0)
        {
            return rewardDropList;
        }
        rewardDropList = new List<int>();
        string[] ds = rewardItems.Split(',');
        foreach(string d in ds)
        {
            rewardDropList.Add(int.Parse(d.Trim()));
        }

        return rewardDropList;
    }

    public string CurLevelID
    {
        get
        {
            return curLevelID;
        }
    }
}

public class GroupCopyMapRecordHolder
{
    class CopyMapComparator: IComparer<GroupCopyMapRecord>
    {
        public int Compare(GroupCopyMapRecord o1, GroupCopyMapRecord o2)
        {
            // ChaterID must parse as an integer. The order is numeric, so "10" sorts after "9",
            // which string order would not do.
            int i1 = int.Parse(o1.ChaterID);
            int i2 = int.Parse(o2.ChaterID);

            if(i1 < i2)
            {
                return -1;
            }
            return 1;
        }
    }

    private CopyMapComparator itemComparator = new CopyMapComparator();

    private SynDataListHolder<GroupCopyMapRecord> dataListHolder = new SynDataListHolder<GroupCopyMapRecord>();

    private Dictionary<string, GroupCopyMapRecord> recordMap = new Dictionary<string, GroupCopyMapRecord>();
    
    public static GroupCopyMapRecordHolder Instance
    {
        get
        {
            return SingletonPool.Get<GroupCopyMapRecordHolder>();
        }
    }

    public GroupCopyMapRecordHolder()
    {
    }

    private List<GroupCopyMapRecord> getList()
    {
        return dataListHolder.getItemList();
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool isSyn = dataListHolder.Syn(msgDataSyn);

        if (isSyn)
        {
            // Cleared so that chapters missing from this sync disappear. A duplicate ChaterID
            // makes Add throw.
            recordMap.Clear();

            foreach (GroupCopyMapRecord record in getList())
            {
                recordMap.Add(record.ChaterID, record);
            }
        }

        return isSyn;
    }
    /// <summary>
    /// 获取已同步的地图记录，并为每条记录并入配置表信息（缺少配置的记录跳过）
    /// </summary>
    public List<GroupCopyMapRecord> GetRecordList()
    {
        List<GroupCopyMapRecord> ls = new List<GroupCopyMapRecord>();

        foreach (GroupCopyMapRecord record in recordMap.Values)
        {
            // The stored record is copied first and the config is laid over the copy, so the
            // stored record itself is left untouched.
            GroupCopyMapRecord newRecord = new GroupCopyMapRecord();
            BeanCopyUtil.Copy(newRecord, record);
            GroupCopyMapCfg cfg = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(record.ChaterID);
            if (cfg == null)
            {
                GameDebug.LogError("GroupCopyMapRecordHolder[GetRecordList] source cfg is null,id:" + record.ChaterID);
                continue;
            }
            else
            {
                // Applied second, on top of the values already copied from the record.
                BeanCopyUtil.Copy(newRecord, cfg);
            }
            ls.Add(newRecord);
        }
        return ls;
    }
    /// <summary>
    /// 执行：把当前持有的进度表信息和MapID不有的都赋上默认值输出
    /// </summary>
    public List<GroupCopyMapRecord> GetRecordListWithCfg()
    {
        List<GroupCopyMapCfg> mapCfgList = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetAllCfg();

        // Sorted only after merging, by numeric ChaterID through CopyMapComparator.
        List<GroupCopyMapRecord> recordList = toRecordList(mapCfgList);
        recordList.Sort(itemComparator);

        return recordList;
    }

    private List<GroupCopyMapRecord> toRecordList(List<GroupCopyMapCfg> mapCfgList)
    {
        // A fresh map is built on each call, so the holder's own recordMap is never altered here.
        Dictionary<string, GroupCopyMapRecord> newRecordMap = new Dictionary<string, GroupCopyMapRecord>();

        GroupCopyMapRecord newRecord = null;

        foreach (GroupCopyMapRecord record in recordMap.Values)
        {
            if (record == null)
            {
                continue;
            }
            newRecord = new GroupCopyMapRecord();
            BeanCopyUtil.Copy(newRecord, record);
            newRecordMap.Add(newRecord.ChaterID, newRecord);
        }

        foreach (GroupCopyMapCfg cfg in mapCfgList)
        {
            // A chapter with synced state gets its config merged onto its copy. A chapter found
            // only in config gets a new record whose synced fields stay at their defaults. For
            // example, configs 1, 2 and 3 with synced 1 and 2 yield three records, the third
            // unsynced.
            if (newRecordMap.ContainsKey(cfg.Id))
            {
                newRecord = newRecordMap[cfg.Id];
                BeanCopyUtil.Copy(newRecord, cfg);
            }
            else
            {
                newRecord = new GroupCopyMapRecord();
                BeanCopyUtil.Copy(newRecord, cfg);
                // Set before Add because the new entry is keyed by this value.
                newRecord.ChaterID = cfg.Id;
                newRecordMap.Add(newRecord.ChaterID, newRecord);
            }
        }
  
        return CollectionExtension.ToList(newRecordMap.Values);
    }
    
    public int getVersion()
    {
        return dataListHolder.getVersion();
    }

    public GroupCopyMapRecord GetRecord(string key)
    {
        // Returns the stored instance itself, not a copy, unlike GetRecordWithCfg.
        if (recordMap.ContainsKey(key))
        {
            return recordMap[key];
        }
        return null;
    }
    /// <summary>
    /// 获取指定章节的记录副本，并并入其配置表信息
    /// </summary>
    public GroupCopyMapRecord GetRecordWithCfg(string key)
    {
        if(!recordMap.ContainsKey(key)) {
            return null;
        }

        GroupCopyMapRecord ret = new GroupCopyMapRecord();
        BeanCopyUtil.Copy(ret, recordMap[key]);
        GroupCopyMapCfg cfg = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(key);
        // A missing config still returns the record copy, whereas GetRecordList skips such
        // chapters.
        if (cfg != null) {
            BeanCopyUtil.Copy(ret, cfg);
        }
        return ret;
    }
}
