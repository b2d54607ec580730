/*
 * Defines the synced group-copy records for levels and for chapter drop/apply data, plus the
 * holder that indexes level records. CopyBuffInfo carries a buff total and a per-key buff map.
 * GroupCopyLevelRecord exposes its buff info and progress through getters that fall back to 0 or
 * null when those parts were not synced. GroupCopyLevelRecordHolder syncs through a
 * SynDataListHolder and maps records by LevelID for getRecord.
 */
using System;
using System.Collections.Generic;

public class CopyBuffInfo
{
    private int totalBuff = 0;

    /// <summary>
    /// Starts empty, so a CopyBuffInfo with no synced buffs yields an empty map rather than null.
    /// </summary>
    private Dictionary<string, int> buffMap = new Dictionary<string, int>();

    public int TotalBuff
    {
        get
        {
            return totalBuff;
        }

        set
        {
            totalBuff = value;
        }
    }

    public Dictionary<string, int> BuffMap
    {
        get
        {
            return buffMap;
        }

        set
        {
            buffMap = value;
        }
    }
};

public class CopyItemDropAndApplyRecord: SynItem
{
    private string id;

    private string chaterID;

    /// <summary>
    /// DaMap has no setter, so callers receive this same dictionary instance.
    /// </summary>
    private Dictionary<string, ItemDropAndApplyTemplate> daMap = new Dictionary<string, ItemDropAndApplyTemplate>();
    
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

    public string Id
    {
        get
        {
            return id;
        }
    }

    public Dictionary<string, ItemDropAndApplyTemplate> DaMap
    {
        get
        {
            return daMap;
        }
    }
}


public class GroupCopyLevelRecord: SynItem
{
    private string id;
    
    private string levelID;

    private CopyBuffInfo buffInfo = null;

    private GroupCopyProgress progress = null;

    private bool isFighting;

    public string LevelID
    {
        get
        {
            return levelID;
        }

        set
        {
            levelID = value;
        }
    }

    public double Process
    {
        get
        {
            // A level with no synced progress reads as 0.
            if (progress == null)
            {
                return 0;
            }
            return progress.Progress;
        }
    }

    public Dictionary<string, int> BuffMap
    {
        get
        {
            // Unlike Process, this returns null rather than an empty map when buff info is
            // missing, so callers must check for null.
            if (buffInfo == null)
            {
                return null;
            }
            return buffInfo.BuffMap;
        }
    }

    public double GetBuffValue
    {
        get
        {
            // Returns the integer TotalBuff widened to double. GetTotalBuffCount returns the same
            // value as an int.
            if (buffInfo == null)
            {
                return 0;
            }
            return buffInfo.TotalBuff;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int GetTotalBuffCount()
    {
        if (buffInfo == null)
        {
            return 0;
        }
        return buffInfo.TotalBuff;
    }
    
    public List<GroupCopyMonsterSynStruct> MDatas {
        get {
            // Null when no progress was synced, so callers must check before iterating.
            if(progress == null) {
                return null;
            }
            return progress.MDatas;
        }
    }
};

public class GroupCopyLevelRecordHolder
{
    private SynDataListHolder<GroupCopyLevelRecord> dataListHolder = new SynDataListHolder<GroupCopyLevelRecord>();

    private Dictionary<string, GroupCopyLevelRecord> recordMap = new Dictionary<string, GroupCopyLevelRecord>();

    private Dictionary<int, object> magicMap = new Dictionary<int, object>();
    private Dictionary<int, object> magicTypeMap = new Dictionary<int, object>();

    public static GroupCopyLevelRecordHolder Instance{
        get{
            return SingletonPool.Get<GroupCopyLevelRecordHolder>();
        }
    }

    public GroupCopyLevelRecordHolder()
    {
    }

    private List<GroupCopyLevelRecord> getList()
    {
        return dataListHolder.getItemList();
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool isSyn = dataListHolder.Syn(msgDataSyn);
        
        if (isSyn)
        {
            // Entries are overwritten or added by LevelID but never removed here. A level that is
            // absent from a later sync therefore keeps its previous record in recordMap.
            foreach (GroupCopyLevelRecord record in getList())
            {
                if (recordMap.ContainsKey(record.LevelID))
                {
                    recordMap[record.LevelID] = record;
                }
                else
                {
                    recordMap.Add(record.LevelID, record);
                }
            }
        }
        
        return isSyn;
    }

    public GroupCopyLevelRecord getRecord(string key)
    {
        if (recordMap.Count == 0 || !recordMap.ContainsKey(key))
        {
            return null;
        }
        return recordMap[key];
    }

    /// <summary>
    /// Returns the int version boxed as object. GroupCopyDataVersion puts it into the JSON as it
    /// is.
    /// </summary>
    internal object getVersion()
    {
        return dataListHolder.getVersion();
    }
}
