/*
 * Keeps server-synced team info records and lets callers look them up by id. SynData chooses by
 * operation type: POINT_QUERY upserts every entry, UPDATE and DELETE act on the first entry only,
 * and INIT stores the first entry in a separate field outside the dictionary. Lookups check the
 * dictionary first and then that INIT record. The version map covers dictionary entries only.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSyn;

public class SecretTeamInfoSynData {
    private string id;
    private Dictionary<int, DefendUserInfoSynData> map;
    private int version;

    public string Id {
        get {
            return id;
        }
    }

    public Dictionary<int, DefendUserInfoSynData> DefendMap {
        get {
            return map;
        }
        set {
            map = value;
        }
    }

    public int Version {
        get {
            return version;
        }
    }
}


class SecretTeamInfoSynDataHolder {
    /// <summary>
    /// Keyed by each record's Id; filled by POINT_QUERY and UPDATE, emptied by DELETE.
    /// </summary>
    private Dictionary<string, SecretTeamInfoSynData> synInfo = new Dictionary<string, SecretTeamInfoSynData>();

    /// <summary>
    /// The record from the last INIT. It is kept apart from synInfo, so GetVersionMap never
    /// includes it.
    /// </summary>
    private SecretTeamInfoSynData receiveTeamInfo;

    public static SecretTeamInfoSynDataHolder Instance
    {
        get { return SingletonPool.Get<SecretTeamInfoSynDataHolder>(); }
    }

    public bool SynData(MsgDataSyn msgDataSyn)
    {
        var synDataList = msgDataSyn.SynData;
        // A null or empty list changes nothing; every path returns true.
        if (CollectionExtension.IsNullOrEmpty(synDataList))
            return true;

        eSynOpType opType = msgDataSyn.synOpType;
        JsonOpt opt = JsonOpt.NewInstance(msgDataSyn);
        switch (opType)
        {
            case eSynOpType.POINT_QUERY:
                for (int i = 0, count = synDataList.Count; i < count; i++)
                    UpdateData(synDataList[i], opt, false);
                break;
            case eSynOpType.INIT:
                receiveTeamInfo = DataSynHelper.ToObject<SecretTeamInfoSynData>(synDataList[0].jsonData, opt);
                break;
            case eSynOpType.UPDATE:
                UpdateData(synDataList[0], opt, false);
                break;
            case eSynOpType.DELETE:
                UpdateData(synDataList[0], opt, true);
                break;
        }
        return true;
    }
    /// <summary>
    /// Remove-then-add makes an update replace any existing record. A delete removes it, and a
    /// delete for an absent id does nothing. Null input or a failed conversion is skipped.
    /// </summary>
    private void UpdateData(SynData synData, JsonOpt jsonOpt, bool isDelete = false)
    {
        if (synData == null)
            return;

        SecretTeamInfoSynData data = DataSynHelper.ToObject<SecretTeamInfoSynData>(synData.jsonData, jsonOpt);
        if (data == null)
            return;
        string id = data.Id;
        if (synInfo.ContainsKey(id))
        {
            synInfo.Remove(id);
        }
        if (!isDelete)
        {
            synInfo.Add(id, data);
        }
    }

    /// <summary>
    /// If an id exists in both places, the dictionary copy wins over the INIT record.
    /// </summary>
    public SecretTeamInfoSynData GetSecretTeamInfoData(string id) {
        if (synInfo.ContainsKey(id)) {
            return synInfo[id];
        } else if (null != receiveTeamInfo && receiveTeamInfo.Id.Equals(id)) {
            return receiveTeamInfo; 
        }
        return null;
    }

    public Dictionary<string, int> GetVersionMap() {
        var map = new Dictionary<string, int>();
        foreach (var item in synInfo) {
            map.Add(item.Key, item.Value.Version);
        }
        return map;
    }
}
