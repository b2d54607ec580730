/*
 * Keeps norm equipment records grouped by owner id, reached through SingletonPool, and applies
 * sync messages to them. Syn sends a FULL message to replace one owner's list and an UPDATE
 * message to swap a single record, then stores the message version; if anything throws, it logs
 * and returns false. Each owner's list is sorted by slot after every change. getItemList creates
 * an empty list for an unknown owner, so reading also adds map entries.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using UnityEngine;
public class FixNormEquipDataItemHolder
{
    /// <summary>
    /// Taken from the message only when applying it threw nothing.
    /// </summary>
    private int version;
    private FixNormEquipDataItemHolder.FixNormEquipComparator itemComparator = new FixNormEquipDataItemHolder.FixNormEquipComparator();
    private Dictionary<string, List<FixNormEquipDataItem>> m_FixNormEquipDataItemMap = new Dictionary<string, List<FixNormEquipDataItem>>();
    public static FixNormEquipDataItemHolder Instance
    {
        get
        {
            return SingletonPool.Get<FixNormEquipDataItemHolder>();
        }
    }
    public List<FixNormEquipDataItem> getItemList(string roleId)
    {
        if (!m_FixNormEquipDataItemMap.ContainsKey(roleId))
        {
            m_FixNormEquipDataItemMap.Add(roleId, new List<FixNormEquipDataItem>());
        }
        return m_FixNormEquipDataItemMap[roleId];
    }
    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool result = false;
        try
        {
            List<SynData> synDataList = msgDataSyn.SynData;
            eSynOpType opType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            // Any other op type changes no records but still stores the version and returns true.
            switch (opType)
            {
                case eSynOpType.FULL:
                    this.updateList(synDataList, jsonOpt);
                    break;
                case eSynOpType.UPDATE:
                    // Only the first entry is applied; an empty list throws, which the catch turns
                    // into false.
                    this.updateSingle(synDataList[0], jsonOpt);
                    break;
            }
            this.version = msgDataSyn.version;
            result = true;
        }
        catch (Exception ex)
        {
            Debug.LogError("FixNormEquipDataItemHolder[SynData] error, ex:" + ex.Message);
        }
        return result;
    }
    /// <summary>
    /// Replaces a whole owner's list, filing the batch under the owner id of its last record.
    /// </summary>
    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        List<FixNormEquipDataItem> roleEquipList = new List<FixNormEquipDataItem>();
        string roleId = string.Empty;
        using (List<SynData>.Enumerator enumerator = synDataList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                SynData synData = enumerator.Current;
                FixNormEquipDataItem info = DataSynHelper.ToObject<FixNormEquipDataItem>(synData.jsonData, jsonOpt);
                roleId = info.OwnerId;
                roleEquipList.Add(info);
            }
        }
        roleEquipList.Sort(itemComparator);
        m_FixNormEquipDataItemMap[roleId] = roleEquipList;
    }
    /// <summary>
    /// Removing first and then adding makes a changed record replace its old copy rather than sit
    /// beside it.
    /// </summary>
    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        FixNormEquipDataItem info = DataSynHelper.ToObject<FixNormEquipDataItem>(synData.jsonData, jsonOpt);
        this.remove(info.OwnerId, info.Id);
        List<FixNormEquipDataItem> roleEquipList = getItemList(info.OwnerId);
        roleEquipList.Add(info);
        roleEquipList.Sort(itemComparator);
    }
    /// <summary>
    /// Scans the full list and keeps the last record whose id matches, so only one entry is removed
    /// even when ids repeat.
    /// </summary>
    private void remove(string ownerId, string id)
    {
        FixNormEquipDataItem removeInfo = null;
        List<FixNormEquipDataItem> roleEquipList = getItemList(ownerId);
        using (List<FixNormEquipDataItem>.Enumerator enumerator = roleEquipList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                FixNormEquipDataItem item = enumerator.Current;
                if (string.Equals(item.Id, id))
                {
                    removeInfo = item;
                }
            }
        }
        // Removal waits until the loop ends because changing a List while enumerating it throws
        // InvalidOperationException.
        if (removeInfo != null)
        {
            roleEquipList.Remove(removeInfo);
        }
    }
    private class FixNormEquipComparator : IComparer<FixNormEquipDataItem>
    {
        public FixNormEquipComparator()
        {
        }
        public int Compare(FixNormEquipDataItem source, FixNormEquipDataItem target)
        {
            // Subtracting slots gives ascending order: slot 1 against slot 3 yields -2, so slot 1
            // sorts first.
            return source.Slot - target.Slot;
        }
    }
}
