/*
 * Collects live broadcast records per match. Syn deserializes every item of a sync message into
 * GCompFightingRecord, adds the records to a dictionary keyed by match id and then raises
 * LiveMsgChange. GetMatchMsg and GetLastMsgDate read from that dictionary.
 */
using System;
using System.Collections.Generic;
using DataSyn;
using UnityEngine;

/// <summary>
/// 跨服通知消息holder
/// </summary>
public class GCompFightingRecordHolder
{
    /// <summary>
    /// Each list keeps the newest record at index 0 and is created with one record, so no stored
    /// list is ever empty.
    /// </summary>
    private Dictionary<int, List<GCompFightingRecord>> matchMsgDict = new Dictionary<int,List<GCompFightingRecord>>();

    //保存最新的同步数据
    private SynDataListHolder<GCompFightingRecord> holder = new SynDataListHolder<GCompFightingRecord>();

    public static GCompFightingRecordHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompFightingRecordHolder>();
        }
    }

    /// <summary>
    /// 同步数据
    /// </summary>
    /// <returns></returns>
    public bool Syn(MsgDataSyn datas)
    {
        try
        {
            List<SynData> synDataList = datas.SynData;
            eSynOpType opType = datas.synOpType;
            JsonOpt opt = JsonOpt.NewInstance(datas);

            List<GCompFightingRecord> resultList = new List<GCompFightingRecord>();
            foreach (SynData synData in synDataList)
            {
                GCompFightingRecord record = DataSynHelper.ToObject<GCompFightingRecord>(synData.jsonData, opt);
                resultList.Add(record);
            }
            // Runs only after every item parsed; if any item throws, none of that message's
            // records are stored and the error is logged.
            SynToSelfDefineDict(resultList);
        }
        catch (Exception ex)
        {
            string className = typeof(GCompFightingRecord).Name;
            Debug.LogError(className + "[SynT] error, ex:" + ex.Message);
        }

        // Raised whether or not parsing threw, and Syn reports true in both cases.
        UIEventSystem.UIEventMgr.Raise(GCompEvent.LiveMsgChange.ToString(), null);
        return true;
    }

    private void SynToSelfDefineDict(List<GCompFightingRecord> msgList)
    {
        for (int i = 0; i < msgList.Count; i++)
        {
            GCompFightingRecord record = msgList[i];
            if (matchMsgDict.ContainsKey(record.MatchId))
            {
                // Inserting at 0 puts later records first. For example, with match 5 holding
                // [old], records r1 then r2 leave it as [r2, r1, old]. For a new match, r1 starts
                // [r1] and r2 then makes [r2, r1].
                matchMsgDict[record.MatchId].Insert(0, record);
            }
            else
            {
                matchMsgDict.Add(record.MatchId, new List<GCompFightingRecord>() { record });
            }
        }
    }

    public long GetLastMsgDate(int matchId)
    {
        if (matchMsgDict.ContainsKey(matchId))
        {
            List<GCompFightingRecord> list = matchMsgDict[matchId];
            // Time of the most recently added record, since index 0 is newest; 0 when the match
            // has no records.
            return list[0].Time;
        }
        return 0;
    }

    /// <summary>
    /// 获取赛事实况播报
    /// </summary>
    /// <returns></returns>
    public List<GCompFightingRecord> GetMatchMsg(int matchId)
    { 
        if(matchMsgDict.ContainsKey(matchId))
        {
            return matchMsgDict[matchId];
        }
        // Unknown matches get a fresh empty list. Known matches return the stored list itself, so
        // a caller that changes it changes the cache.
        return new List<GCompFightingRecord>();
    }
}
