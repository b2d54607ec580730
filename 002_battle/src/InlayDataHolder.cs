/*
 * Keeps a client-side cache of inlay items, one list per owner id, and applies server sync
 * messages to it. SynData reads the operation type and passes the payload to one private handler.
 * That handler either replaces a whole list or updates, adds or removes a single item. Update and
 * add first drop any item with the same Id. The lookups read the same dictionary, and Reset swaps
 * in an empty one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InlayDataHolder
{
    
    //skillEquip饰品的uuid作为key
    //在front界面保存用于显示逻辑的物品穿戴列表，真实数据需要进入战斗是进行同步
    private Dictionary<string, List<InlayItem>> m_InlayItemMap = new Dictionary<string, List<InlayItem>>();
    /// <summary>
    /// Set from the last sync message that was applied without an exception; Reset puts it back to
    /// 0.
    /// </summary>
    private int version = 0;

    //查询指定宝石列表
    //如果没有查询到，动态生成对应UUID的宝石列表
    public List<InlayItem> getInlayItemList(string roleId)
    {
        // A miss adds an empty list to the map, so this never returns null and items added to the
        // returned list land in the cache.
        if (!m_InlayItemMap.ContainsKey(roleId))
        {
            m_InlayItemMap.Add(roleId, new List<InlayItem>());
        }
        return m_InlayItemMap[roleId];
    }

    //同步由服务器下发的宝石列表数据
    //服务器分列表、单独增量、增删3个类型
    public bool SynData(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool resultFlag = false;
        // Any exception, such as an empty SynData list on a single-item operation, is logged; the
        // method then returns false and leaves version unchanged.
        try
        {
            List<DataSyn.SynData> synDataList = msgDataSyn.SynData;
            DataSyn.eSynOpType opType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (opType)
            {
                case DataSyn.eSynOpType.UPDATE_LIST:
                    updateList(synDataList, jsonOpt);
                    break;
                case DataSyn.eSynOpType.UPDATE_SINGLE:
                    updateSingle(synDataList[0], jsonOpt);
                    break;
                case DataSyn.eSynOpType.ADD_SINGLE:
                    addSingle(synDataList[0], jsonOpt);
                    break;
                case DataSyn.eSynOpType.REMOVE_SINGLE:
                    removeSingle(synDataList[0], jsonOpt);
                    break;
            }

            // Also reached for an op type no case matches, which changes no items but still stores
            // the version and returns true.
            this.version = msgDataSyn.version;
            resultFlag = true;
        }
        catch (Exception ex)
        {
            Debug.LogError("EquipDataHolder[SynInlayItem] error, ex:" + ex.Message);
        }
        return resultFlag;
    }

    //整体更新宝石列表同步数据到本地
    private void updateList(List<DataSyn.SynData> synDataList, JsonOpt jsonOpt)
    {
        List<InlayItem> inlayItemList = new List<InlayItem>();
        string uuid = string.Empty;
        foreach (DataSyn.SynData synData in synDataList)
        {
            InlayItem inlayItem = DataSynHelper.ToObject<InlayItem>(synData.jsonData, jsonOpt);
            uuid = inlayItem.OwnerId;
            inlayItemList.Add(inlayItem);
        }
        // Every item in the batch is filed under the OwnerId of the last one parsed, replacing
        // that owner's whole list.
        m_InlayItemMap[uuid] = inlayItemList;
    }

    //更新单个宝石列表数据到本地
    private void updateSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        InlayItem inlayItem = DataSynHelper.ToObject<InlayItem>(synData.jsonData, jsonOpt);
        //list对象确保不会冲掉旧的
        this.remove(inlayItem.OwnerId, inlayItem.Id);
        this.getInlayItemList(inlayItem.OwnerId).Add(inlayItem);
    }

    //删除指定ID的宝石列表数据
    private void remove(string ownerId, string id)
    {
        InlayItem removeItem = null;
        var inlayItemList = this.getInlayItemList(ownerId);
        // If several items share the id, the loop keeps the last match and only that one is
        // removed.
        foreach (InlayItem inlayItem in inlayItemList)
        {
            if (string.Equals(inlayItem.Id, id))
            {
                removeItem = inlayItem;
            }
        }
        if (removeItem != null)
        {
            inlayItemList.Remove(removeItem);
        }
    }

    //添加指定宝石列表数据到本地
    private void addSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        //list对象确保不会冲掉旧的
        InlayItem inlayItem = DataSynHelper.ToObject<InlayItem>(synData.jsonData, jsonOpt);
        remove(inlayItem.OwnerId, inlayItem.Id);
        getInlayItemList(inlayItem.OwnerId).Add(inlayItem);
    }

    //删除指定宝石列表数据从本地
    private void removeSingle(DataSyn.SynData synData, JsonOpt jsonOpt)
    {
        InlayItem inlayItem = DataSynHelper.ToObject<InlayItem>(synData.jsonData, jsonOpt);
        remove(inlayItem.OwnerId, inlayItem.Id);
    }

    
    public InlayItem GetByUUIDAndSlotID(string uuid,int inlaySlotID)
    {
        // Unlike getInlayItemList, a miss here adds nothing; null comes back for an unknown owner
        // or when no item has the slot.
        if (!m_InlayItemMap.ContainsKey(uuid))
        {
            return null;
        }
        List<InlayItem> inlayItemList = m_InlayItemMap[uuid];
        return inlayItemList.Find(s => s.SlotId == inlaySlotID);
    }


    //清理所有的宝石数据
    public void Reset()
    {
        // A new dictionary is created, so lists handed out earlier by getInlayItemList are no
        // longer part of the cache.
        this.m_InlayItemMap = new Dictionary<string, List<InlayItem>>();
        this.version = 0;
    }
}
