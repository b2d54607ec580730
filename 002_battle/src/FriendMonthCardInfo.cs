/*
 * Keeps, for each friend, whether the month card and the eternal card are at their maximum, as
 * received from data sync. FriendMonthCardInfoHolder is a singleton that passes sync messages to a
 * SynDataListHolder. When a sync changes anything, it rebuilds a dictionary keyed by each record's
 * Id, so SendCardFriendPartItem can look up a friend by user id.
 */
using System.Collections.Generic;
using DataSyn;
using UnityEngine;

public class FriendMonthCardInfo : SynItem
{
    string id;
    bool isMonthCardMax;
    bool isEternalCardMax;

    public bool IsMonthCardMax
    {
        get
        {
            return isMonthCardMax;
        }
    }
    public bool IsEternalCardMax
    {
        get
        {
            return isEternalCardMax;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }
}

public class FriendMonthCardInfoHolder
{
    SynDataListHolder<FriendMonthCardInfo> dataListHolder = new SynDataListHolder<FriendMonthCardInfo>();
    private Dictionary<string, FriendMonthCardInfo> m_CardDic = new Dictionary<string, FriendMonthCardInfo>();
    #region Key获取方式

    public static FriendMonthCardInfoHolder Instance
    {
        get
        {
            return SingletonPool.Get<FriendMonthCardInfoHolder>();
        }
    }
    #endregion


    public List<FriendMonthCardInfo> GetItemList()
    {
        return dataListHolder.getItemList();
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool isUpdate = dataListHolder.Syn(msgDataSyn);
        if (isUpdate)
        {
            UpdateDic();
        }
        return isUpdate;
    }


    private void UpdateDic()
    {
        // The dictionary is rebuilt from the full synced list rather than patched, so removed
        // friends drop out. Dictionary.Add throws on a repeated Id, so synced records must have
        // unique ids.
        m_CardDic.Clear();
        List<FriendMonthCardInfo> tlist = GetItemList();
        for (int i = 0; i < tlist.Count;i++ )
        {
            m_CardDic.Add(tlist[i].Id,tlist[i]);
        }
    }

    public FriendMonthCardInfo GetCardInfoByUserID(string userID)
    {
        FriendMonthCardInfo tCardInfo = null;
        // Returns null for a user with no synced record. The friend row treats that as neither
        // card being at maximum.
        m_CardDic.TryGetValue(userID, out tCardInfo);

        return tCardInfo;
    }

}
