/*
 * Holds server-wide damage rankings for each group-copy level. After each sync that reports a
 * change, the holder sorts every record's damage list into rank order and rebuilds a map keyed by
 * LevelID. GetRecord therefore hands out lists that are already ranked.
 * ServerGroupCopyDamageRecord pairs a level with its first-kill entry and its ranked entries.
 * GroupCopyArmyDamageInfo is one player's army, damage and time, and DropInfo is a read-only count
 * and time.
 */
using System;
using System.Collections.Generic;

public class ServerCopyDamageRecordHolder
{
    class RecordComparator : IComparer<GroupCopyArmyDamageInfo>
    {
        public int Compare(GroupCopyArmyDamageInfo x, GroupCopyArmyDamageInfo y)
        {
            // Higher damage ranks first, and on equal damage the earlier time wins. For example,
            // (500, t=5) ranks above (500, t=10), and both rank above (300, t=1).
            if (x.Damage > y.Damage) return -1;
            if (x.Damage == y.Damage && x.Time < y.Time) return -1;
            return 1;
        }
    }

    private RecordComparator itemComparator = new RecordComparator();

    private SynDataListHolder<ServerGroupCopyDamageRecord> dataListHolder = new SynDataListHolder<ServerGroupCopyDamageRecord>();

    private Dictionary<string, ServerGroupCopyDamageRecord> recordMap = new Dictionary<string, ServerGroupCopyDamageRecord>();
    
    public static ServerCopyDamageRecordHolder Instance
    {
        get
        {
            return SingletonPool.Get<ServerCopyDamageRecordHolder>();
        }
    }

    public ServerCopyDamageRecordHolder()
    {
    }

    private List<ServerGroupCopyDamageRecord> getList()
    {
        return dataListHolder.getItemList();
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool isSyn = dataListHolder.Syn(msgDataSyn);

        if (isSyn)
        {
            // Cleared first so that levels missing from this sync disappear. A duplicate LevelID
            // makes Add throw.
            recordMap.Clear();

            foreach (ServerGroupCopyDamageRecord record in getList())
            {
                if(record.Records != null)
                {
                    // Sorted in place, so the synced list itself is reordered. A record with a
                    // null list keeps it null.
                    record.Records.Sort(itemComparator);
                }
                recordMap.Add(record.LevelID, record);
            }
        }
        return isSyn;
    }
    
    public ServerGroupCopyDamageRecord GetRecord(string levelID)
    {
        // Null for a level that has no synced record.
        if (!recordMap.ContainsKey(levelID))
        {
            return null;
        }
        return recordMap[levelID];
    }

    public int getVersion()
    {
        return dataListHolder.getVersion();
    }
}
public class ServerGroupCopyDamageRecord : SynItem
{
    private string id;
    private string levelID;
    private GroupCopyArmyDamageInfo firstKillInfo;
    private List<GroupCopyArmyDamageInfo> records;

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
    public GroupCopyArmyDamageInfo FirstKillInfo
    {
        get
        {
            return firstKillInfo;
        }

        set
        {
            firstKillInfo = value;
        }
    }
    public List<GroupCopyArmyDamageInfo> Records
    {
        get
        {
            return records;
        }

        set
        {
            records = value;
        }
    }
}



public class DropInfo
{
    private int count;
    private long time;

    public int Count
    {
        get
        {
            return count;
        }
    }

    public long Time
    {
        get
        {
            return time;
        }
    }
}
public class GroupCopyArmyDamageInfo
{
    private string playerID;
    private GroupCopyTeamInfo army;
    private long time;
    private long damage;

    public string PlayerID
    {
        get
        {
            return playerID;
        }

        set
        {
            playerID = value;
        }
    }

    public GroupCopyTeamInfo Army
    {
        get
        {
            return army;
        }

        set
        {
            army = value;
        }
    }

    public long Time
    {
        get
        {
            return time;
        }

        set
        {
            time = value;
        }
    }

    public long Damage
    {
        get
        {
            return damage;
        }

        set
        {
            damage = value;
        }
    }

}
