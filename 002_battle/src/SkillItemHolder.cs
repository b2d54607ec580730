/*
 * Client-side cache of skill items keyed by owner hero id, kept in step by sync messages. SynItem
 * deserializes the payload and dispatches on the operation type to replace, update, add or remove
 * items. It records the message version only after a step succeeds. Any exception is logged and
 * reported as false. getItemList creates an empty list for an unknown hero, so lookups never
 * return null.
 */
using System.Collections.Generic;

using DataSyn;
using System;
using UnityEngine;
using NSGameData;

/**
 * 技能数据缓存
 */
public class SkillItemHolder
{
    /// <summary>
    /// Maps an owner id to its skill list. Each list is created on first access or replaced
    /// wholesale by a list sync.
    /// </summary>
    private Dictionary<string, List<SkillItem>> m_HeroItemMap = new Dictionary<string, List<SkillItem>>();

    /// <summary>
    /// Version of the last sync that succeeded. A failed sync leaves it unchanged.
    /// </summary>
    private int version = 0;

    public SkillItemHolder()
    {


    }

    public List<SkillItem> getItemList(string roleId)
    {
        List<SkillItem> list = null;
        if (!m_HeroItemMap.ContainsKey(roleId))
        {
            m_HeroItemMap.Add(roleId, new List<SkillItem>());
        }

        return m_HeroItemMap[roleId];
    }


    public bool SynItem(MsgDataSyn msgDataSyn)
    {
        bool result = false;
        try
        {
            List<SynData> synDataList = msgDataSyn.SynData;

            eSynOpType synOpType = msgDataSyn.synOpType;

            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);

            switch (synOpType)
            {
                case eSynOpType.SynList:
                    updateList(synDataList, jsonOpt);
                    break;
                case eSynOpType.SynSingleUpdate:
                    // The single-item operations read only the first entry. An empty list throws,
                    // which is caught below, and the method returns false.
                    updateSingle(synDataList[0], jsonOpt);
                    break;
                case eSynOpType.SynSingleAdd:
                    addSingle(synDataList[0], jsonOpt);
                    break;
                case eSynOpType.SynSingleRemove:
                    removeSingle(synDataList[0], jsonOpt);
                    break;
            }
            this.version = msgDataSyn.version;
            result = true;
        }
        catch (Exception ex)
        {
            Debug.LogError("SkillItemHolder[SynSkillItem] error, ex:" + ex.Message);
        }
        return result;
    }


    /// <summary>
    /// Replaces the list of the owner of the last item, so the batch is expected to belong to one
    /// hero. An empty batch stores an empty list under string.Empty.
    /// </summary>
    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        List<SkillItem> list = new List<SkillItem>();
        string roleId = string.Empty;
        foreach (SynData synData in synDataList)
        {
            SkillItem item = DataSynHelper.ToObject<SkillItem>(synData.jsonData, jsonOpt);
            roleId = item.OwnerId;
            list.Add(item);
        }

        m_HeroItemMap[roleId] = list;
    }

    /// <summary>
    /// Works as an upsert. The old copy is removed and the new one is appended, so an updated item
    /// moves to the end of the list.
    /// </summary>
    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        SkillItem item = DataSynHelper.ToObject<SkillItem>(synData.jsonData, jsonOpt);
        remove(item.OwnerId, item.Id);
        getItemList(item.OwnerId).Add(item);
    }

    /// <summary>
    /// When ids repeat, the last match is the one removed, and only one item is removed.
    /// </summary>
    private void remove(string ownerId, string id)
    {
        SkillItem removeItem = null;
        List<SkillItem> list = getItemList(ownerId);
        foreach (SkillItem item in list)
        {
            if(string.Equals(item.Id, id))
            {
                removeItem = item;
            }
        }

        if(removeItem != null)
        {
            list.Remove(removeItem);
        }  
    }

    /// <summary>
    /// Same steps as updateSingle, so adding an id that is already present replaces it instead of
    /// duplicating it.
    /// </summary>
    private void addSingle(SynData synData, JsonOpt jsonOpt)
    {
        SkillItem skillItem = DataSynHelper.ToObject<SkillItem>(synData.jsonData, jsonOpt);
        remove(skillItem.OwnerId, skillItem.Id);
        getItemList(skillItem.OwnerId).Add(skillItem);
    }

    private void removeSingle(SynData synData, JsonOpt jsonOpt)
    {
        SkillItem skillItem = DataSynHelper.ToObject<SkillItem>(synData.jsonData, jsonOpt);
        remove(skillItem.OwnerId, skillItem.Id);
    }

    public void Reset()
    {
        // Allocates a new dictionary, so lists handed out earlier by getItemList no longer belong
        // to this cache.
        this.m_HeroItemMap = new Dictionary<string, List<SkillItem>>();
        this.version = 0;
    }
}
