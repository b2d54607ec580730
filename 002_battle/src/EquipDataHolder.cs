/*
 * Keeps each role's equipment in lists keyed by owner id and applies server sync messages to them.
 * SynData picks the work by operation type. A full sync replaces one owner's list. Update, add and
 * remove read only the first entry: each decodes the JSON into an EquipItem and first removes any
 * entry with the same owner and item id. Lookups for an unknown owner return null, false, zero or
 * an empty sequence, except getEquipItemList, which creates and stores an empty list.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using UnityEngine;
using System.Collections;


public class EquipDataHolder 
{
    /// <summary>
    /// Owner id to that owner's items; lists appear on a full sync or lazily through
    /// getEquipItemList.
    /// </summary>
    private Dictionary<string, List<EquipItem>> m_EquipItemMap = new Dictionary<string, List<EquipItem>>();

    private int version;

    public List<EquipItem> getEquipItemList(string roleId)
    {
        List<EquipItem> equipList = null;
        if (!m_EquipItemMap.ContainsKey(roleId))
        {
            m_EquipItemMap.Add(roleId, new List<EquipItem>());
        }
        return m_EquipItemMap[roleId];
    }

    public bool SynData(MsgDataSyn msgDataSyn)
    {
        // Stays false when anything throws, e.g. an UPDATE with an empty SynData list failing at
        // index 0; changes made before the throw are kept and version is not advanced.
        bool ret = false;
        try
        {
            List<SynData> synDataList = msgDataSyn.SynData;
            eSynOpType synOpType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            // An operation type not listed here changes nothing, yet version is still recorded and
            // true returned.
            switch (synOpType)
            {
                case eSynOpType.FULL://全量
                    updateList(synDataList, jsonOpt);
                    break;
                case eSynOpType.UPDATE://更新
                    updateSingle(synDataList[0], jsonOpt);
                    break;
                case eSynOpType.ADD://新增
                    addSingle(synDataList[0], jsonOpt);
                    break;
                case eSynOpType.REMOVE://删除
                    removeSingle(synDataList[0], jsonOpt);
                    break;
            }
            version = msgDataSyn.version;
            ret = true;
        }
        catch (Exception e)
        {
            Debug.LogError("EquipDataHolder[SynEquipItem] error, ex:" + e.Message);
        }
        return ret;
    }

    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        List<EquipItem> equipItemList = new List<EquipItem>();
        string key = string.Empty;
        // The whole list is stored under the owner id of the last item decoded, so one full sync
        // covers one owner; an empty list stores an empty list under string.Empty.
        foreach (SynData synData in synDataList)
        {
            EquipItem equipItem = DataSynHelper.ToObject<EquipItem>(synData.jsonData, jsonOpt);
            key = equipItem.OwnerId;
            equipItemList.Add(equipItem);
        }
        m_EquipItemMap[key] = equipItemList;
    }

    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        EquipItem equipItem = DataSynHelper.ToObject<EquipItem>(synData.jsonData, jsonOpt);
        // Update and add share this remove-then-append step, so the item ends up at the end of its
        // owner's list whatever its old position.
        remove(equipItem.OwnerId, equipItem.Id);
        getEquipItemList(equipItem.OwnerId).Add(equipItem);
    }

    private void remove(string ownerId, string id)
    {
        EquipItem removeItem = null;
        // Calling getEquipItemList here creates an empty list for an unknown owner as a side
        // effect.
        List<EquipItem> list = getEquipItemList(ownerId);
        // The scan keeps the last match, so with two entries of id "a" only the later one is
        // removed.
        foreach (EquipItem equipItem in list)
        {
            if (string.Equals(equipItem.Id, id))
            {
                removeItem = equipItem;
            }
        }
        if (removeItem != null)
        {
            list.Remove(removeItem);
        }
    }

    private void addSingle(SynData synData, JsonOpt jsonOpt)
    {
        EquipItem equipItem = DataSynHelper.ToObject<EquipItem>(synData.jsonData, jsonOpt);
        remove(equipItem.OwnerId, equipItem.Id);
        getEquipItemList(equipItem.OwnerId).Add(equipItem);
    }

    private void removeSingle(SynData synData, JsonOpt jsonOpt)
    {
        EquipItem equipItem = DataSynHelper.ToObject<EquipItem>(synData.jsonData, jsonOpt);
        remove(equipItem.OwnerId, equipItem.Id);
    }

    public EquipItem GetEquipCopyByUUIDAndSlotID(string uuid, eEquipSlotIdDef slotID)
    {
        // List.Find returns the first stored item whose slot matches, or null; the same holds for
        // the model id lookup below.
        return GetEquipCopyByUUIDAndOtherAttr(uuid, (EquipItem s) => {return s.EquipIndex == slotID;});
    }
    public EquipItem GetEquipCopyByUUIDAndModelID(string uuid, int modelID)
    {
        return GetEquipCopyByUUIDAndOtherAttr(uuid, (EquipItem s) => { return s.ModelId == modelID; });
    }
    private EquipItem GetEquipCopyByUUIDAndOtherAttr(string uuid, Predicate<EquipItem> predicate)
    {
        if (!m_EquipItemMap.ContainsKey(uuid))
        {
            return null;
        }
        List<EquipItem> list = m_EquipItemMap[uuid];
        return list.Find(predicate);
    }

    /// <summary>
    /// This is an iterator, so the map is checked when enumeration starts, not when the method is
    /// called.
    /// </summary>
    public IEnumerable<EquipItem> GetEquipListByUUID(string uuid)
    {
        if (m_EquipItemMap.ContainsKey(uuid))
        {
            List<EquipItem> lstitem = m_EquipItemMap[uuid];
            foreach (var item in lstitem)
            {
                yield return item;
            }
        }
        yield break;
    }

    public bool IsHaveEquip(string uuid, int modelID)
    {
        if (!m_EquipItemMap.ContainsKey(uuid))
        {
            return false;
        }
        List<EquipItem> list = m_EquipItemMap[uuid];
        return (list.Find(
                s => s.ModelId == modelID) == null) ? false : true;
    }

    public int GetEquipNumByUUID(string uuid)
    {
        if (!m_EquipItemMap.ContainsKey(uuid))
        {
            return 0;
        }
        List<EquipItem> list = m_EquipItemMap[uuid];
        // Counts every stored item for the owner, including ones added by the update and add
        // paths.
        return list == null ? 0 : list.Count;
    }

    public void Reset()
    {
        // A new dictionary is made, so lists handed out earlier are no longer in the map.
        m_EquipItemMap = new Dictionary<string, List<EquipItem>>();
        version = 0;
    }
}
