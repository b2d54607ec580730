/*
 * Keeps the player's bag as a map from item database id to item data, built from server sync
 * messages. It answers lookups by model id, item type and consume type. SynData handles UPDATE
 * messages: SyncItemData merges each decoded item, then the whole batch is pushed on the static
 * item stream and a SYN_ITEM UI event is raised. The stream is shared by all holders, while each
 * instance owns its own map.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using FRP;
using ItemBag;
using UIEventSystem;
internal class ItemBagDataHolder
{
    /// <summary>
    /// Static and shared by every holder. Clear replaces it with the result of CloseOnceNull, and
    /// if that is null the getter creates a fresh stream on the next read.
    /// </summary>
    private static EventStreamPower<IEnumerable<tagItemData>> itemDataStream 
        = EventStream<IEnumerable<tagItemData>>.Create();
    public static IEventStream<IEnumerable<tagItemData>> ItemDataUpdator
    {
        get
        {
            if (itemDataStream == null)
            {
                itemDataStream = EventStream<IEnumerable<tagItemData>>.Create();
            }
            return itemDataStream;
        }
    }

    public static void Clear()
    {
        itemDataStream = itemDataStream.CloseOnceNull();
    }

    private ItemComparator itemComparator = new ItemComparator();
    private Dictionary<string, tagItemData> itemDataMap = new Dictionary<string, tagItemData>();
    /// <summary>
    /// A null or empty sync list counts as success. A negative version marks a full snapshot: the
    /// map is emptied first and imported items are not flagged new. Items that fail to decode are
    /// skipped. SYSTEM messages are accepted and ignored, and the method returns true in every
    /// case.
    /// </summary>
    public bool SynData(MsgDataSyn msgDataSyn)
    {
        List<SynData> synDatas = msgDataSyn.SynData;
        if (synDatas.IsNullOrEmpty())
        {
            return true;
        }
        eSynOpType opType = msgDataSyn.synOpType;
        List<tagItemData> dataList = new List<tagItemData>(synDatas.Count);
        JsonOpt opt = JsonOpt.NewInstance(msgDataSyn);
        switch (opType)
        {
            case eSynOpType.UPDATE:
                {
                    bool isInit = msgDataSyn.version<0;
                    if (isInit)
                    {
                        itemDataMap.Clear();
                    }
                    List<string> lst = new List<string>();
                    foreach (SynData syndata in synDatas)
                    {
                        tagItemData itemData = DataSynHelper.ToObject<tagItemData>(syndata.jsonData, opt);
                        if (itemData == null)
                        {
                            continue;
                        }
                        dataList.Add(itemData);
                        lst.Add(itemData.id);
                        SyncItemData(itemData, isInit);
                    }
                    itemDataStream.FireNonNull(dataList);
                    UIEventMgr.Raise(ItemEventType.SYN_ITEM.ToString());
                }
                break;
            case eSynOpType.SYSTEM:
                break;
        }
        return true;
    }

    /// <summary>
    /// Merges one item by database id. A count of 0 or less, or the VISIBLE attribute set to "1",
    /// removes an existing entry or skips a new one. Outside a full snapshot, a new item is flagged
    /// new, and a replacement keeps the old entry's flag until ResetAllNewState.
    /// </summary>
    private void SyncItemData(tagItemData itemData, bool isInit)
    {
        bool isHided = false;
        string hide = itemData.getExtendAttr(EItemAttributeType.VISIBLE);
        if (!string.IsNullOrEmpty(hide) && "1".Equals(hide))
        {
            isHided = true;
        }

        // The type comes from the item config by model id, not from the sync data.
        itemData.type = ItemCfgHelper.GetItemTypeById(itemData.modelId);

        string itemDbId = itemData.id;
        int count = itemData.count;

        if (itemDataMap.ContainsKey(itemDbId))
        {
            if (count <= 0 || isHided)
            {
                itemDataMap.Remove(itemDbId);
                return;
            }
            tagItemData oldItemData = itemDataMap[itemDbId];
            if (!isInit && oldItemData.NewState)
            {
                itemData.NewState = true;
            }

            itemDataMap.Replace(itemDbId, itemData);
        }
        else if (count > 0 && !isHided)
        {
            if (!isInit)
            {
                itemData.NewState = true;
            }
            itemDataMap.Add(itemDbId, itemData);
        }
    }

    public tagItemData GetItemDataByDbId(string dbId)
    {
        if (itemDataMap.ContainsKey(dbId))
        {
            return itemDataMap[dbId];
        }
        return null;
    }

    /// <summary>
    /// Scans the whole map; an unknown model id gives an empty list.
    /// </summary>
    public List<tagItemData> GetItemDataList(int modelId)
    {
        List<tagItemData> resList = new List<tagItemData>();
        foreach (KeyValuePair<string, tagItemData> kv in itemDataMap)
        {
            tagItemData itemData = kv.Value;
            if (itemData.modelId == modelId)
            {
                resList.Add(itemData);
            }
        }

        return resList;
    }

    /// <summary>
    /// 获取排序后的某一类物品的列表
    /// </summary>
    /// <param name="modelId"></param>
    /// <returns></returns>
    public List<tagItemData> GetItemDataSortList(int modelId)
    {
        List<tagItemData> resList = GetItemDataList(modelId);
        if (resList.Count <= 0)
        {
            return resList;
        }
        resList.Sort(itemComparator);
        return resList;
    }

    /// <summary>
    /// 获取某一类物品的总数
    /// </summary>
    /// <param name="modelId"></param>
    /// <returns></returns>
    public int GetItemCountByModelId(int modelId)
    {
        // Sums counts across every stack of the model, giving 0 when none is held.
        int count = 0;
        List<tagItemData> resList = GetItemDataList(modelId);
        if (resList.Count > 0)
        {
            foreach (var itemData in resList)
            {
                count += itemData.count;
            }
        }

        return count;
    }

    /// <summary>
    /// 获取传入类型的物品
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<tagItemData> GetItemDataByType(EItemTypeDef type)
    {
        List<tagItemData> resList = new List<tagItemData>();
        foreach (KeyValuePair<string, tagItemData> kv in itemDataMap)
        {
            tagItemData itemData = kv.Value;
            if (itemData.type == type)
            {
                resList.Add(itemData);
            }
        }

        return resList;
    }

    /// <summary>
    /// 获取某一消耗类型的物品
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<tagItemData> GetItemDataByConsumeType(Int32 type)
    {
        // Only consumables are checked, each by the consumeType in its item config.
        List<tagItemData> resList = new List<tagItemData>();
        foreach (KeyValuePair<string, tagItemData> kv in itemDataMap)
        {
            tagItemData itemData = kv.Value;
            if (itemData.type == EItemTypeDef.CONSUMABLE)
            {
                BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId);
                if (cfg.consumeType == type)
                {
                    resList.Add(itemData);
                }
            }
        }

        return resList;
    }

    public IEnumerable<tagItemData> GetItemList()
    {
        return itemDataMap.Values;
    }

    /// <summary>
    /// Clears the map only; the static stream is left as it is.
    /// </summary>
    public void Reset()
    {
        itemDataMap.Clear();
    }

    /// <summary>
    /// 重置所有物品的“是否为有新产生的物品的状态”
    /// </summary>
    public void ResetAllNewState()
    {
        foreach (var kv in itemDataMap)
        {
            tagItemData itemData = kv.Value;
            itemData.NewState = false;
        }
    }

    /// <summary>
    /// Orders by ascending count, so GetItemDataSortList puts the smallest stacks first.
    /// </summary>
    private class ItemComparator : IComparer<tagItemData>
    {
        public int Compare(tagItemData i1, tagItemData i2)
        {
            return i1.count - i2.count;
        }
    }
}
