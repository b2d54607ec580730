using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the secrets sent by sync messages in a map keyed by secret Id, plus one separately
/// received secret. SynData sends each operation type to UpdateData, or to receiveBaseInfo for
/// receive. The query methods read the map; GetAllSecretInfo also adds placeholder entries and
/// sorts the list with GroupSecretUtil.SortData.
/// </summary>
class SecretBaseInfoSynDataHolder
{
    private SecretBaseInfoSynData receiveBaseInfo;
    private Dictionary<string, SecretBaseInfoSynData> baseInfoMap = new Dictionary<string, SecretBaseInfoSynData>();

    public static SecretBaseInfoSynDataHolder Instance
    {
        get { return SingletonPool.Get<SecretBaseInfoSynDataHolder>(); }
    }

    public bool SynData(DataSyn.MsgDataSyn msgDataSyn)
    {
        List<DataSyn.SynData> synDatas = msgDataSyn.SynData;

        // A message with no data returns true and changes nothing.
        if (synDatas.IsNullOrEmpty())
        {
            return true;
        }

        // One JsonOpt is built per message and shared by every entry in it.
        JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);

        DataSyn.eSynOpType synOpType = msgDataSyn.synOpType;
        int count, i;
        switch (synOpType)
        {
            case DataSyn.eSynOpType.SynOpTypeUpdate:
                // Update applies every entry, each one replacing any stored secret with the same
                // Id.
                for (i = 0, count = synDatas.Count; i < count; i++)
                {

                    UpdateData(synDatas[i], jsonOpt);
                }
                break;
            case DataSyn.eSynOpType.SynOpTypeReceive:
                // Each receive overwrites the previous one. It is kept out of baseInfoMap, so
                // CalOwnedSecret, GetAllSecretInfo and the enemy lookups never see it.
                receiveBaseInfo = DataSynHelper.ToObject<SecretBaseInfoSynData>(synDatas[0].jsonData, jsonOpt); 
                break;
            case DataSyn.eSynOpType.SynOpTypeInsert:
                // Insert and remove apply only the first entry of the message; any later entries
                // are not applied.
                UpdateData(synDatas[0], jsonOpt);
                break;
            case DataSyn.eSynOpType.SynOpTypeRemove:
                UpdateData(synDatas[0], jsonOpt, true);
                break;
        }

        return true;
    }

    /// <summary>
    /// Deletes any stored entry with the parsed Id and then, unless deleting, adds the new object,
    /// so an update replaces the old object and does not merge into it. A removal still needs JSON
    /// that parses to an object with an Id. A null entry or a failed parse does nothing.
    /// </summary>
    void UpdateData(DataSyn.SynData synData, JsonOpt jsonOpt, bool isDelete = false)
    {
        if (synData == null)
        {
            return;
        }

        SecretBaseInfoSynData dataSynResult = DataSynHelper.ToObject<SecretBaseInfoSynData>(synData.jsonData, jsonOpt);
        if (dataSynResult == null)
        {
            return;
        }

        string id = dataSynResult.Id;

        if (baseInfoMap.ContainsKey(id))
        {
            baseInfoMap.Remove(id);
        }

        if (!isDelete)
        {
            baseInfoMap.Add(id, dataSynResult);
        }
    }

    public SecretBaseInfoSynData GetSecretBaseInfoData(string id)
    {
        // The map is checked first, so a map entry wins over receiveBaseInfo when both have the
        // same Id.
        if (baseInfoMap.ContainsKey(id))
        {
            return baseInfoMap[id];
        }
        else if(receiveBaseInfo != null && receiveBaseInfo.Id.Equals(id))
        {
            return receiveBaseInfo;
        }

        return null;
    }

    public List<SecretBaseInfoSynData> GetAllSecretInfo()
    {
        // Builds a new list on each call. Besides the map values it always adds one
        // SecretBaseInfoSynDataForTagMain, and the empty enemy when one exists, so the count is at
        // least 1. The final order comes from SortData alone.
        List<SecretBaseInfoSynData> results = new List<SecretBaseInfoSynData>();
        foreach(var item in baseInfoMap)
        {
            results.Add(item.Value);
        }

        results.Add(new SecretBaseInfoSynDataForTagMain());
        if (GroupSecretViewDataMgr.Instance.emptyEnemy != null)
        {
            results.Add((SecretBaseInfoSynData)GroupSecretViewDataMgr.Instance.emptyEnemy);
        }
        results.Sort(new Comparison<SecretBaseInfoSynData>(GroupSecretUtil.SortData));

        return results;
    }

    /// <summary>
    /// 计算拥有的密藏数量
    /// 不包括敌人的密藏
    /// </summary>
    /// <returns></returns>
    public int CalOwnedSecret()
    {
        int result = 0;
        foreach(var item in baseInfoMap)
        {
            // Any index other than 0 counts, including values that give Owner None; for example,
            // indexes 0, 1, 2 and 5 give 3.
            if(item.Value.MyIndex != 0)
            {
                ++result;
            }
        }  

        return result;
    }

    public string GetEnemySecretId()
    {
        // Returns the key of the first entry with index 0, or null if there is none. With several
        // such entries, which one comes first depends on Dictionary enumeration order.
        foreach (var item in baseInfoMap)
        {
            if (item.Value.MyIndex == 0)
            {
                return item.Key;
            }
        }

        return null;
    }

    public SecretBaseInfoSynData GetEnemySecretInfo()
    {
        foreach (var item in baseInfoMap)
        {
            SecretBaseInfoSynData result = item.Value;
            // Owner is Enemy exactly when MyIndex is 0, so this finds the same kind of entry as
            // GetEnemySecretId but returns the object instead of its key.
            if (result.Owner == GroupSecretOwner.Enemy)
            {
                return result;
            }
        }

        return null;
    }
}
