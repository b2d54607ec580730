/*
 * Keeps synced items of type T in separate lists keyed by group id, and keeps the last version
 * number for each group. Syn reads one message, rejects an empty group id, and dispatches on the
 * operation type. The operations are: replace the whole list, merge a partial list, or update, add
 * or remove one item. After that it records the message version for the group. Any exception is
 * logged and turns into false. GetByGroupId creates lists on demand and hands out the same list
 * instance that later syncs change in place.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using UnityEngine;

public class SynDataGroupListHolder<T> where T : SynItem
{
    /// <summary>
    /// Each group keeps one list object for the holder's lifetime, because switchList refills it
    /// instead of replacing it; lists already returned to callers stay current.
    /// </summary>
    private Dictionary<string, List<T>> groupListMap = new Dictionary<string, List<T>>();
    private Dictionary<string, int> groupVersionMap = new Dictionary<string, int>();

    public SynDataGroupListHolder()
    {
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        var result = false;
        try
        {
            var synDataList = msgDataSyn.SynData;
            eSynOpType synOpType = msgDataSyn.synOpType;
            var groupId = msgDataSyn.groupId;
            // A missing group id returns false before anything changes, without logging and
            // without a version update.
            if ( string.IsNullOrEmpty(groupId) )
            {
                return false;
            }

            var jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (synOpType)
            {
                case eSynOpType.SOT_AddList:
                    updateList(synDataList, groupId, jsonOpt);
                    break;
                case eSynOpType.SOT_UpdateSingle:
                    // Single-item operations use only the first entry; an empty SynData list
                    // throws here, and that ends in the catch with false.
                    updateSingle(synDataList[0], groupId, jsonOpt);
                    break;
                case eSynOpType.SOT_AddSingle:
                    addSingle(synDataList[0], groupId, jsonOpt);
                    break;
                case eSynOpType.SOT_RemoveSingle:
                    removeSingle(synDataList[0], groupId);
                    break;
                case eSynOpType.SOT_UpdatePart:
                    updatePartList(synDataList, groupId, jsonOpt);
                    break;
            }

            // Reached only if the operation did not throw; op types not handled above still record
            // their version and return true.
            var version = msgDataSyn.version;
            setVersion(groupId, version);
            result = true;
        }
        catch (Exception ex)
        {
            var tType = typeof(T);
            var tTypeName = tType.Name;
            Debug.LogError(tTypeName + "[SynT] error, ex:" + ex.Message);
        }

        return result;
    }

    private void setVersion(string groupId, int version)
    {
        groupVersionMap[groupId] = version;
    }

    /// <summary>
    /// Reading an unknown group id creates and stores an empty list for it, so a lookup alone adds
    /// the group.
    /// </summary>
    public List<T> GetByGroupId(string groupId)
    {
        var itemList = new List<T>();
        if ( groupListMap.ContainsKey(groupId) )
        {
            itemList = groupListMap[groupId];
        }
        else
        {
            itemList = new List<T>();
            groupListMap.Add(groupId, itemList);
        }

        return itemList;
    }

    private void updateList(List<SynData> synDataList, string groupId, JsonOpt jsonOpt)
    {
        var dataList = new List<T>();
        foreach (var synData in synDataList)
        {
            var item = synData.jsonData.ToObject<T>(jsonOpt);
            dataList.Add(item);
        }

        switchList(groupId, dataList);
    }

    private void switchList(string groupId, List<T> newList)
    {
        // Both calls return the same instance; it is cleared and refilled, and the list reference
        // is kept.
        var oldItemList = GetByGroupId(groupId);
        GetByGroupId(groupId).Clear();
        oldItemList.AddRange(newList);
    }

    /// <summary>
    /// Incoming items come first, followed by stored items whose Id is not among the incoming ones;
    /// stored A1,B1,C1 plus incoming B2,D1 gives B2,D1,A1,C1.
    /// </summary>
    private void updatePartList(List<SynData> synDataList, string groupId, JsonOpt jsonOpt)
    {
        var synItemList = new List<T>();
        foreach (var synData in synDataList)
        {
            var item = synData.jsonData.ToObject<T>(jsonOpt);
            synItemList.Add(item);
        }

        var synItemIdList = getIdList(synItemList);
        // The loop reads the stored list while adding to a separate list; the stored list is
        // cleared only afterwards, in switchList.
        foreach (var item in GetByGroupId(groupId))
        {
            if ( !synItemIdList.Contains(item.Id) )
            {
                synItemList.Add(item);
            }
        }

        switchList(groupId, synItemList);
    }

    private List<string> getIdList(List<T> itemList)
    {
        var result = new List<string>();
        foreach (var item in itemList)
        {
            result.Add(item.Id);
        }

        return result;
    }

    private void updateSingle(SynData synData, string groupId, JsonOpt jsonOpt)
    {
        var synItem = synData.jsonData.ToObject<T>(jsonOpt);
        // With no stored match, item is default and Remove finds nothing, so the call acts as an
        // add; in either case the item moves to the end of the list.
        var item = getById(synItem.Id, groupId);
        GetByGroupId(groupId).Remove(item);
        GetByGroupId(groupId).Add(synItem);
    }

    private T getById(string id, string groupId)
    {
        T result = default(T);
        var itemList = GetByGroupId(groupId);
        foreach (var item in itemList)
        {
            if (item.Id == id)
            {
                return item;
            }
        }

        return result;
    }

    private void addSingle(SynData synData, string groupId, JsonOpt jsonOpt)
    {
        T synItem = synData.jsonData.ToObject<T>(jsonOpt);
        // No check for an existing Id is made, so adding the same id twice leaves two entries.
        GetByGroupId(groupId).Add(synItem);
    }

    private void removeSingle(SynData synData, string groupId)
    {
        // Looks up by the message's id without deserializing; an unknown id removes nothing.
        T item = getById(synData.id, groupId);
        GetByGroupId(groupId).Remove(item);
    }

    /// <summary>
    /// Only groups that have completed a Syn appear here; groups created by GetByGroupId alone have
    /// no version.
    /// </summary>
    public List<SynDataGroupListVersion> GetVersionList()
    {
        var result = new List<SynDataGroupListVersion>();
        foreach (var kv in groupVersionMap)
        {
            result.Add(new SynDataGroupListVersion(kv.Key, kv.Value));
        }

        return result;
    }
}

/// <summary>
/// Pairs a group id with its version, both set once in the constructor.
/// </summary>
public class SynDataGroupListVersion
{
    private string groupId;
    private int version;

    public SynDataGroupListVersion(string groupId, int version)
    {
        this.groupId = groupId;
        this.version = version;
    }
}
