/*
 * Tracks the player's own per-chapter state, a remaining fight count synced from the server.
 * UserGroupCopyMapRecordHolder rebuilds a ChaterID-keyed map after each sync that reports a
 * change, and getRecord reads from that map.
 */
using System.Collections.Generic;

public class UserGroupCopyMapRecord: SynItem
{
    private string id;
    private int leftFightCount;
    private string chaterID;
    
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

    public int LeftFightCount
    {
        get
        {
            return leftFightCount;
        }
    }
};
    

class UserGroupCopyMapRecordHolder
{
    private SynDataListHolder<UserGroupCopyMapRecord> dataHolder = new SynDataListHolder<UserGroupCopyMapRecord>();

    private Dictionary<string, UserGroupCopyMapRecord> recordMap = new Dictionary<string, UserGroupCopyMapRecord>();

    public static UserGroupCopyMapRecordHolder Instance
    {
        get
        {
            return SingletonPool.Get<UserGroupCopyMapRecordHolder>();
        }
    }
    
    private List<UserGroupCopyMapRecord> getList()
    {
        return dataHolder.getItemList();
    }
    
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        // The map is rebuilt only when the underlying holder reports that this message changed its
        // list.
        bool isSyn = dataHolder.Syn(msgDataSyn);

        if (isSyn)
        {
            // Cleared first so that chapters missing from this sync disappear. A duplicate
            // ChaterID makes Add throw.
            recordMap.Clear();
            foreach (UserGroupCopyMapRecord record in getList())
            {
                recordMap.Add(record.ChaterID, record);
            }
        }

        return isSyn;
    }

    public UserGroupCopyMapRecord getRecord(string key)
    {
        // Null before any successful sync and for chapters the player has no record for.
        if (recordMap.Count == 0 || !recordMap.ContainsKey(key))
        {
            return null;
        }
        return recordMap[key];
    }
};
