using System;
using System.Collections.Generic; 

/// <summary>
/// Caches the defence record list sent in sync messages and indexes it by record Id. On an update
/// message SynData replaces the whole list and raises the REOCRD_UPDATE UI event. GetDefendRecord
/// finds a record through the index map.
/// </summary>
class GroupSecretDefendRecordDataHolder
{
    private int version;
    private List<DefendRecord> recordList = new List<DefendRecord>();
    /// <summary>
    /// Maps a record Id to the position value stored for it when the list was filled.
    /// </summary>
    private Dictionary<int, int> recordIndexMap = new Dictionary<int, int>();

    public static GroupSecretDefendRecordDataHolder Instance
    {
        get { return SingletonPool.Get<GroupSecretDefendRecordDataHolder>(); }
    }

    public int Version
    {
        get { return version; }
    }

    public bool SynData(DataSyn.MsgDataSyn msgDataSyn)
    {
        List<DataSyn.SynData> synDatas = msgDataSyn.SynData;

        // A message with no data returns true at once, leaving the version and the list unchanged.
        if (synDatas.IsNullOrEmpty())
        {
            return true;
        }

        // The version is taken before the operation type is checked, so it changes for any
        // non-empty message, even one whose type is ignored.
        version = msgDataSyn.version;

        DataSyn.eSynOpType synOpType = msgDataSyn.synOpType;
        switch (synOpType)
        {
            // Only the update type is handled. It clears both collections first, so records
            // missing from this message are dropped.
            case DataSyn.eSynOpType.SynOpTypeUpdate:
                recordList.Clear();
                recordIndexMap.Clear();
                int count = synDatas.Count;
                for (int i = 0; i < count; i++)
                {
                    DefendRecord result = DataSynHelper.ToNoOptObj<DefendRecord>(synDatas[i].jsonData);
                    if (result == null)
                    {
                        // An entry that fails to deserialize is skipped and does not stop the rest
                        // of the batch.
                        continue;
                    } 

                    recordList.Add(result);
                    recordIndexMap.Add(result.Id, i);
                }

                UIEventSystem.UIEventMgr.Raise(DefendRecordEvent.REOCRD_UPDATE.ToString(), null);
                break;
        }

        return true;
    }

    public List<DefendRecord> GetRecordList()
    {
        // Returns the live list. The next update clears and refills it in place, so a reference
        // held by a caller shows the new contents.
        return recordList;
    }

    public DefendRecord GetDefendRecord(int id)
    {
        // The indexer throws KeyNotFoundException for an Id that is not in the map; it does not
        // return null.
        int index = recordIndexMap[id];
        return recordList[index];
    }
}
