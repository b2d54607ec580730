/*
 * Keeps formation data keyed by formation type and fills it from data-sync messages. A logout
 * event empties it. Lookups go first by type here, then by key inside the matching formation.
 */
using System.Collections.Generic;
using DataSyn;
using static Main;
using UIEventSystem;

/// <summary>
/// 阵法信息数据集
/// </summary>
public class EmbattlePositionDataHolder
{
    /// <summary>
    /// Holds one entry per type, because UpdateValue removes any existing entry before it adds
    /// another.
    /// </summary>
    private Dictionary<int, EmbattleInfo> embattleInfo = new Dictionary<int, EmbattleInfo>();

    public EmbattlePositionDataHolder()
    {
        // Registered once per instance, so every logout clears the stored formations.
        UIEventMgr.Register(GameMainEvent.OnLogout.ToString(), delegate (string typ, object arg)
        {
            embattleInfo.Clear();
        });
    }

    /// <summary>
    /// 阵型数据同步
    /// </summary>
    public bool SynData(MsgDataSyn msgDataSyn)
    {
        List<SynData> SynData = msgDataSyn.SynData;
        // A null or empty payload changes nothing. Every path returns true.
        if (SynData.IsNullOrEmpty())
        {
            return true;
        }
        eSynOpType synOpType = msgDataSyn.synOpType;
        JsonOpt opt = JsonOpt.NewInstance(msgDataSyn);
        // UPDATE_ARRAY applies every item. UPDATE_SINGLE and INCREMENT apply only the first item,
        // REMOVE_ARRAY deletes only the type named by the first item, and any other operation is
        // ignored.
        switch (synOpType)
        {
            case eSynOpType.UPDATE_ARRAY:
                for (int i = 0, n = SynData.Count; i < n; i++)
                {
                    UpdateValue(SynData[i].jsonData, opt);
                }
                break;
            case eSynOpType.UPDATE_SINGLE:
                UpdateValue(SynData[0].jsonData, opt);
                break;
            case eSynOpType.REMOVE_ARRAY:
                UpdateValue(SynData[0].jsonData, opt, true);
                break;
            case eSynOpType.INCREMENT:
                UpdateValue(SynData[0].jsonData, opt);
                break;
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// Replaces the entry for the parsed type. For example, with type 3 stored, an update carrying
    /// type 3 replaces it, and a delete carrying type 3 removes it. Empty JSON or a failed parse
    /// leaves the data unchanged.
    /// </summary>
    private void UpdateValue(string json, JsonOpt jsonOpt, bool isDelete = false)
    {
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        EmbattleInfo embattleInfo = DataSynHelper.ToObject<EmbattleInfo>(json, jsonOpt);
        if (embattleInfo == null)
        {
            return;
        }

        int type = embattleInfo.Type;
        if (this.embattleInfo.ContainsKey(type))
        {
            this.embattleInfo.Remove(type);
        }
        if (!isDelete)
        {
            this.embattleInfo.Add(type, embattleInfo);
        }
    }

    /// <summary>
    /// 得到英雄阵法信息
    /// </summary>
    public EmbattlePositionInfo GetEmbattlePositionInfo(int type, string key)
    {
        // Returns null when nothing is stored, the type is missing or its entry is null. Otherwise
        // the key lookup is delegated to that formation.
        if (embattleInfo == null || embattleInfo.Count <= 0)
        {
            return null;
        }
        if (!embattleInfo.ContainsKey(type))
        {
            return null;
        }
        EmbattleInfo tmpEmbattleInfo = embattleInfo[type];
        if (tmpEmbattleInfo == null)
        {
            return null;
        }
        return tmpEmbattleInfo.GetEmbattlePositionInfo(key);
    }
}
