/*
 * Holds the current user's secret-base record, such as key count and match data. It is replaced as
 * a whole by INIT sync messages, and other operation types are ignored. GroupSecretEnermyLogic
 * reads KeyCount from it when it builds view data.
 */
using UnityEngine;
using DataSyn;

class UserGroupSecretBaseData {
    private string userId;
    private int keyCount;
    private long lastRecoveryTime;
    private string matchSecretId;
    private int receiveKeyCount;
    private int buyKeyTimes;
    private int matchTimes;

    public string UserId {
        get { return userId; }
    }
    public int KeyCount {
        get {
            return keyCount;
        }
    }
    public long LastRecoveryTime {
        get { return lastRecoveryTime; }
    }
    public string MatchSecretId {
        get { return matchSecretId; }
    }
    public int ReceiveKeyCount {
        get { return receiveKeyCount; }
    }
    public int BuyKeyTimes {
        get { return buyKeyTimes; }
    }
    public int MatchTimes {
        get { return matchTimes; }
    }
}

class UserGroupSecretBaseDataHolder
{
    /// <summary>
    /// Starts as a default instance, so callers get an object with default fields before the first
    /// INIT arrives.
    /// </summary>
    UserGroupSecretBaseData userGroupSecretBaseData = new UserGroupSecretBaseData();

    public static UserGroupSecretBaseDataHolder Instance
    {
        get { return SingletonPool.Get<UserGroupSecretBaseDataHolder>(); }
    }

    public bool SynData(MsgDataSyn msgDataSyn)
    {
        var synDataList = msgDataSyn.SynData;
        // A null or empty list leaves the current record unchanged; the method always returns
        // true.
        if (CollectionExtension.IsNullOrEmpty(synDataList))
            return true;

        eSynOpType opType = msgDataSyn.synOpType;
        JsonOpt opt = JsonOpt.NewInstance(msgDataSyn);
        switch (opType)
        {
            case eSynOpType.INIT:
                // Only the first sync entry is used; the new object replaces the old one entirely.
                userGroupSecretBaseData = DataSynHelper.ToObject<UserGroupSecretBaseData>(synDataList[0].jsonData, opt);
                break;
        }
        return true;
    }

    public UserGroupSecretBaseData getUserGroupSecretBaseData() {
        return userGroupSecretBaseData;
    }
}
