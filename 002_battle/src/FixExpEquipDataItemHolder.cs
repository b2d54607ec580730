/*
 * Keeps the synced fixed-exp equipment items of each role, keyed by owner ID, with each role's
 * list sorted by slot. Syn applies a sync message, either replacing a role's whole list or
 * replacing one item, and records the message version. getItemList returns the live list and
 * creates an empty one for an unknown role. Reset drops everything.
 */
using GameFramework;
using DataSyn;
using System.Collections.Generic;
using UnityEngine;

public class FixExpEquipDataItemHolder
{
    public static FixExpEquipDataItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<FixExpEquipDataItemHolder>();
        }
    }

    private int version = 0;
    private Dictionary<string, List<FixExpEquipDataItem>> m_FixExpEquipDataItemMap = new Dictionary<string, List<FixExpEquipDataItem>>();

    /// <summary>
    /// The stored list itself is returned, so changes made by the caller alter the holder's state.
    /// </summary>
    public List<FixExpEquipDataItem> getItemList(string roleId)
    {
        List<FixExpEquipDataItem> list = null;
        if (!m_FixExpEquipDataItemMap.ContainsKey(roleId))
        {
            m_FixExpEquipDataItemMap.Add(roleId, new List<FixExpEquipDataItem>());
        }
        return m_FixExpEquipDataItemMap[roleId];
    }

    /// <summary>
    /// Returns true once the message is applied. Any exception is logged and gives false, leaving
    /// version unchanged. Op types other than the two handled updates are ignored but still record
    /// the version.
    /// </summary>
    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool rtn_flag = false;
        try
        {
            List<SynData> lSynDatas = msgDataSyn.SynData;
            eSynOpType opType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (opType)
            {
                case eSynOpType.UPDATE_LIST:
                    updateList(lSynDatas, jsonOpt);
                    break;
                case eSynOpType.UPDATE_SINGLE:
                    // Only the first entry of an UPDATE_SINGLE message is used.
                    updateSingle(lSynDatas[0], jsonOpt);
                    break;
                default:
                    break;
            }
            version = msgDataSyn.version;
            rtn_flag = true;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("FixExpEquipDataItemHolder[SynData] error, ex:" + ex.Message);
        }
        return rtn_flag;
    }

    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        List<FixExpEquipDataItem> lrt = new List<FixExpEquipDataItem>();
        string itemRoleId = string.Empty;
        foreach (var synData in synDataList)
        {
            FixExpEquipDataItem item = DataSynHelper.ToObject<FixExpEquipDataItem>(synData.jsonData, jsonOpt);
            itemRoleId = item.OwnerId;
            lrt.Add(item);
        }
        lrt.Sort(itemComparator);
        // The whole list is stored under the OwnerId of the last item parsed and replaces whatever
        // that role had.
        m_FixExpEquipDataItemMap[itemRoleId] = lrt;
    }

    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        FixExpEquipDataItem newItem = DataSynHelper.ToObject<FixExpEquipDataItem>(synData.jsonData, jsonOpt);
        // Removing by Id first makes an update replace an existing item instead of duplicating it.
        remove(newItem.OwnerId, newItem.Id);
        List<FixExpEquipDataItem> lrt = getItemList(newItem.OwnerId);
        lrt.Add(newItem);
        lrt.Sort(itemComparator);
    }

    private void remove(string ownerId, string id)
    {
        FixExpEquipDataItem removeElementItem = null;
        List<FixExpEquipDataItem> list = getItemList(ownerId);
        // If several items share the Id, the last one found is removed.
        foreach (var item in list)
        {
            if (string.Equals(item.Id, id))
            {
                removeElementItem = item;
            }
        }

        if (removeElementItem != null)
        {
            list.Remove(removeElementItem);
        }
    }

    public void Reset()
    {
        m_FixExpEquipDataItemMap = new Dictionary<string, List<FixExpEquipDataItem>>();
        version = 0;
    }

    private class FixExpEquipComparator : IComparer<FixExpEquipDataItem>
    {
        public int Compare(FixExpEquipDataItem source, FixExpEquipDataItem target)
        {
            // Orders items by ascending Slot.
            return source.Slot - target.Slot;
        }
    }

    private FixExpEquipComparator itemComparator = new FixExpEquipComparator();
}
