/*
 * Keeps the client copy of the newbie activity items that server sync messages push, keyed by
 * config id. It also keeps two values derived from those items: an end time taken from ordinary
 * items and a model id parsed from the final item's reward config. SynItem is the single entry
 * point; it routes list, add, update and delete operations to the private helpers and records the
 * message version. Each list load, add or update then raises the FinalState UI event with no
 * payload, so listeners re-read this holder.
 */
using DataSyn;
using NSGameData;
using System;
using System.Collections.Generic;
using UIEventSystem;
using UnityEngine;

public class FrshActDataHolder
{
    private int version;
    private Dictionary<int, FrshActItem> m_FresherActivityMap = new Dictionary<int, FrshActItem>();

    public long FrshActEndTime { get; private set; }
    public int FrshActModelId { get; private set; }
    public Dictionary<int, FrshActItem> FresherActivityMap { get { return m_FresherActivityMap; } }
    public FrshActItem.State FinalFrshActState { get; private set; }

    /// <summary>
    /// Returns true only when the whole dispatch succeeds. Any exception, such as an empty SynData
    /// list or a failed parse, is logged and yields false, and the version keeps its old value
    /// because it is assigned after the switch. ADD and UPDATE read only the first element.
    /// </summary>
    public bool SynItem(MsgDataSyn msgDataSyn)
    {
        var suc = false;
        try
        {
            var synDataList = msgDataSyn.SynData;
            var opType = msgDataSyn.synOpType;
            var json = JsonOpt.NewInstance(msgDataSyn);
            switch (opType)
            {
                case eSynOpType.LIST:
                    this.updateList(synDataList, json);
                    break;
                case eSynOpType.ADD:
                    this.updateSingle(synDataList[0], json);
                    break;
                case eSynOpType.UPDATE:
                    this.updateSingle(synDataList[0], json);
                    break;
                case eSynOpType.DELETE:
                    this.removeSingle(synDataList[0], json);
                    break;
            }
            version = msgDataSyn.version;
            suc = true;
        }
        catch (Exception ex)
        {
            Debug.LogError("FresherActivityHolder[FresherActivityItem] error, ex:" + ex.Message);
        }
        return suc;
    }

    /// <summary>
    /// Items overwrite by CfgId, so a duplicate id keeps the last one. Each non-final item
    /// overwrites FrshActEndTime, so the last such item in the list decides it. The event fires
    /// once, after the whole list.
    /// </summary>
    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        foreach (var synData in synDataList)
        {
            var item = DataSynHelper.ToObject<FrshActItem>(synData.jsonData, jsonOpt);
            m_FresherActivityMap[item.CfgId] = item;
            if (item.Type == eActivityType.A_Final)
            {
                FrshActModelId = int.Parse(item.Cfg.reward);
            }
            else
            {
                FrshActEndTime = item.EndTime;
            }
        }
        SendFrshActIsOpen();
    }

    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        var item = DataSynHelper.ToObject<FrshActItem>(synData.jsonData, jsonOpt);
        m_FresherActivityMap[item.CfgId] = item;
        if (item.Type == eActivityType.A_Final)
        {
            FrshActModelId = int.Parse(item.Cfg.reward);
        }
        else
        {
            FrshActEndTime = item.EndTime;
        }
        SendFrshActIsOpen();
    }

    /// <summary>
    /// Deleting only drops the map entry; FrshActEndTime and FrshActModelId keep their values and
    /// no event is raised.
    /// </summary>
    private void removeSingle(SynData synData, JsonOpt jsonOpt)
    {
        var item = DataSynHelper.ToObject<FrshActItem>(synData.jsonData, jsonOpt);
        if (this.m_FresherActivityMap.ContainsKey(item.CfgId))
            this.m_FresherActivityMap.Remove(item.CfgId);
    }

    /// <summary>
    /// 开启推送
    /// </summary>
    private void SendFrshActIsOpen()
    {
        UIEventMgr.Raise(FrshActEvents.FinalState.ToString(), null);
    }
}
