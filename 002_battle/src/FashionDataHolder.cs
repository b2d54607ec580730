/*
 * Keeps the client-side list of fashion items and applies server sync messages to it.
 * SynFashionItem reads the operation type from a MsgDataSyn and routes it to one of four private
 * handlers. The handlers rebuild, replace, append or remove FashionItem entries, decoding each
 * from a SynData's jsonData, and then call FashionMgr.UpdateFashionList. The list is shared
 * through a singleton created on first access, and getFashionItemList returns the stored list
 * itself rather than a copy.
 */
using DataSyn;
using System;
using System.Collections.Generic;


public class FashionDataHolder
{
    public static FashionDataHolder instance
    {
        get
        {
            if(m_Instance == null)
            {
                m_Instance = new FashionDataHolder();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// updateList assigns a fresh list, so an enumerable obtained before an UpdateList sync keeps
    /// the old items. The other handlers change the list it refers to in place.
    /// </summary>
    public IEnumerable<FashionItem> getFashionItemList()
    {
        return m_fashionItemList;
    }

    public int GetFashionItemCnt()
    {
        return m_fashionItemList.Count;
    }

    /// <summary>
    /// Returns true once a handler finishes, including for op types with no case. Any exception,
    /// such as indexing [0] on an empty SynData list, is logged and yields false.
    /// </summary>
    public bool SynFashionItem(MsgDataSyn msgDataSyn)
    {
        bool ret = false;
        try
        {
            List<SynData> synDataList = msgDataSyn.SynData;
            eSynOpType synOpType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (synOpType)
            {
                case eSynOpType.UpdateList: updateList(synDataList, jsonOpt); break;
                case eSynOpType.UpdateSingle: updateSingle(synDataList[0], jsonOpt); break;
                case eSynOpType.AddSingle: addSingle(synDataList[0], jsonOpt); break;
                case eSynOpType.RemoveSingle: removeSingle(synDataList[0]); break;
            }
            ret = true;
        }
        catch (Exception ex)
        {
            GameDebug.LogException(ex);
        }
        return ret;
    }

    /// <summary>
    /// The new list is built fully before it is assigned, so a decode failure partway leaves the
    /// previous list in place.
    /// </summary>
    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        List<FashionItem> fashionItemList = new List<FashionItem>();
        foreach (SynData synData in synDataList)
        {
            FashionItem fashionItem = DataSynHelper.ToObject<FashionItem>(synData.jsonData, jsonOpt);
            fashionItemList.Add(fashionItem);
        }
        m_fashionItemList = fashionItemList;
        FashionMgr.UpdateFashionList();
    }

    /// <summary>
    /// Replacement matches on StoreId, not on Id, and the new item is appended, so an updated entry
    /// moves to the end of the list. On a miss a warning is logged and the item is still added.
    /// Only this handler raises the FashionUpdate UI event.
    /// </summary>
    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        FashionItem fashionItem = DataSynHelper.ToObject<FashionItem>(synData.jsonData, jsonOpt);

        FashionItem srcFashionItem = getById(fashionItem.StoreId);
        if (!m_fashionItemList.Remove(srcFashionItem))
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "can not remove fashion item:{0}", fashionItem.StoreId);
        }
        m_fashionItemList.Add(fashionItem);
        FashionMgr.UpdateFashionList();

        UIEventSystem.UIEventMgr.Raise(NSFashionEvents.FashionEvents.FashionUpdate.ToString(), null);
    }

    /// <summary>
    /// Linear scan returning the first item whose StoreId equals storeId, or null when nothing
    /// matches.
    /// </summary>
    private FashionItem getById(string storeId)
    {
        FashionItem ret = null;
        foreach (FashionItem fashionItem in m_fashionItemList)
        {
            if (fashionItem.StoreId.Equals(storeId))
            {
                ret = fashionItem;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Appends without checking for an existing StoreId; with duplicates, getById resolves to the
    /// earlier entry.
    /// </summary>
    private void addSingle(SynData synData, JsonOpt jsonOpt)
    {
        FashionItem fashionItem = DataSynHelper.ToObject<FashionItem>(synData.jsonData, jsonOpt);
        m_fashionItemList.Add(fashionItem);

        FashionMgr.UpdateFashionList();
    }

    /// <summary>
    /// Looks up by synData.id directly, whereas the other handlers decode jsonData first. A miss
    /// only logs a warning before the manager refresh.
    /// </summary>
    private void removeSingle(SynData synData)
    {
        FashionItem srcFashionItem = getById(synData.id);
        if (!m_fashionItemList.Remove(srcFashionItem))
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "can not remove fashion item:{0}", synData.id);
        }
        FashionMgr.UpdateFashionList();
    }

    private static FashionDataHolder m_Instance;
    private List<FashionItem> m_fashionItemList = new List<FashionItem>();
}
