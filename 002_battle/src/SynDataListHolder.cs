/*
 * Holds one list of synced items of type T, with the version of the last applied message. Syn
 * dispatches on the operation type and writes what changed into a SynDataResult. A full or partial
 * update swaps in a new list object, so references taken earlier from getItemList go stale.
 * Single-item operations change the current list in place. A logout event resets only the version
 * and keeps the list contents.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using static Main;
using UIEventSystem;
using UnityEngine;

public class SynDataListHolder<T> where T : SynItem
{
    private int version = 0;
    private List<T> m_SynItemList = new List<T>();

    public SynDataListHolder()
    {
        // Each new holder registers its own listener; the lambda captures this holder and resets
        // its version.
        UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), (type, name) =>
        {
            if (type.Equals(GameMainEvent.OnLogout.ToString()))
            {
                this.version = 0;
            }
        });
    }

    /// <summary>
    /// Returns the live list; later single-item syncs show up in it, but full and partial syncs
    /// replace it with a new object.
    /// </summary>
    public List<T> getItemList()
    {
        return m_SynItemList;
    }

    public int getVersion()
    {
        return version;
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        // The shared empty result ignores every write, so callers that don't need the change
        // details get none.
        return Syn(msgDataSyn, SynDataResult.GetEmpty());
    }

    public bool Syn(MsgDataSyn msgDataSyn, SynDataResult synDataResult)
    {
        var result = false;
        try
        {
            var synDataList = msgDataSyn.SynData;
            eSynOpType synOpType = msgDataSyn.synOpType;
            var jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (synOpType)
            {
                case eSynOpType.SOT_AddList:
                    updateList(synDataList, jsonOpt, synDataResult);
                    break;
                case eSynOpType.SOT_UpdateSingle:
                    updateSingle(synDataList[0], jsonOpt, synDataResult);
                    break;
                case eSynOpType.SOT_AddSingle:
                    addSingle(synDataList[0], jsonOpt, synDataResult);
                    break;
                case eSynOpType.SOT_RemoveSingle:
                    removeSingle(synDataList[0], synDataResult);
                    break;
                case eSynOpType.SOT_UpdatePart:
                    updatePartList(synDataList, jsonOpt, synDataResult);
                    break;
            }

            // Skipped when the operation throws; op types not handled above still take the message
            // version.
            version = msgDataSyn.version;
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

    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt, SynDataResult synDataResult)
    {
        var l = new List<T>();
        foreach (var synData in synDataList)
        {
            var item = DataSynHelper.ToObject<T>(synData.jsonData, jsonOpt);
            l.Add(item);
        }

        // Assigns a new list object rather than refilling the old one.
        m_SynItemList = l;
        synDataResult.ReplaceAll = true;
    }

    private void updatePartList(List<SynData> synDataList, JsonOpt jsonOpt, SynDataResult synDataResult)
    {
        var newList = new List<T>();
        foreach (var synData in synDataList)
        {
            var item = DataSynHelper.ToObject<T>(synData.jsonData, jsonOpt);
            newList.Add(item);
        }

        var newIdList = getIdList(newList);
        // Old ids are captured before the merge, so the result can compare the lists before and
        // after.
        var oldIdList = getIdList(m_SynItemList);
        foreach (var item in m_SynItemList)
        {
            if ( !newIdList.Contains(item.Id) )
            {
                newList.Add(item);
            }
        }

        m_SynItemList = newList;
        // Stored A,B,C and incoming B,D give AddIdList D and UpdateIdList A,C.
        synDataResult.updatePartList(newIdList, oldIdList);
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

    private void updateSingle(SynData synData, JsonOpt jsonOpt, SynDataResult synDataResult)
    {
        var synItem = DataSynHelper.ToObject<T>(synData.jsonData, jsonOpt);
        var item = getById(synItem.Id);
        m_SynItemList.Remove(item);
        // If no stored item matched, Remove does nothing and this acts as an add at the end.
        m_SynItemList.Add(synItem);
        synDataResult.UpdateId = synItem.Id;
    }

    private T getById(string id)
    {
        T result = default(T);
        var itemList = m_SynItemList;
        foreach (var item in itemList)
        {
            // A stored item with a null Id throws here; Syn catches it and returns false.
            if (item.Id.Equals(id))
            {
                return item;
            }
        }

        return result;
    }

    private void addSingle(SynData synData, JsonOpt jsonOpt, SynDataResult synDataResult)
    {
        T synItem = DataSynHelper.ToObject<T>(synData.jsonData, jsonOpt);
        m_SynItemList.Add(synItem);
        synDataResult.AddId = synItem.Id;
    }

    private void removeSingle(SynData synData, SynDataResult synDataResult)
    {
        T item = getById(synData.id);
        m_SynItemList.Remove(item);
        // For a reference-type T with no matching id, item is null and reading Id throws after
        // Remove did nothing; Syn then returns false and leaves the version unchanged.
        synDataResult.RemoveId = item.Id;
    }
}
