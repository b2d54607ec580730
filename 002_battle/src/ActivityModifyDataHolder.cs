/*
 * Keeps the server-synced activity override records and answers lookups by activity id. Syn hands
 * the message to a list holder and, only when that reports a sync, rebuilds an id-keyed dictionary
 * from the holder's full item list. Every getter parses the string id, finds the record and
 * answers only if CheckVersion accepts it. Otherwise it returns false with zeroed times, or null,
 * so callers can fall back to their own config. Lookups reflect the state after the last
 * successful Syn.
 */
using System;
using System.Collections.Generic;

public class ActivityModifyDataHolder
{

    public static ActivityModifyDataHolder Instance
    {
        get { return SingletonPool.Get<ActivityModifyDataHolder>(); }
    }

    private SynDataListHolder<ActivityModifyItem> dataListHolder = new SynDataListHolder<ActivityModifyItem>();

    /// <summary>
    /// Rebuilt on each successful Syn and the only source the getters below read from.
    /// </summary>
    private Dictionary<int, ActivityModifyItem> m_ActivityModifyDic = new Dictionary<int, ActivityModifyItem>();

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool isSyned = dataListHolder.Syn(msgDataSyn);
        if (isSyned)
        {
            // Cleared first so records the server dropped do not survive; a null or empty item
            // list leaves it empty.
            m_ActivityModifyDic.Clear();
            List<ActivityModifyItem> itemList = dataListHolder.getItemList();

          
            if (itemList.CheckActivityModifyData())
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    // For a repeated id the first record stays and each later one is only logged.
                    if (!m_ActivityModifyDic.ContainsKey(itemList[i].Id1))
                    {
                        m_ActivityModifyDic.Add(itemList[i].Id1, itemList[i]);
                      
                    }
                    else
                    {
                        GameDebug.LogError(string.Format("有重复id的活动数据发过来，重复id为： {0}", itemList[i].Id1));
                    }
                }
            }
        }

        return isSyned;
    }

    /// <summary>
    /// Both out values stay 0 on failure. On success the record's start and end strings are turned
    /// into timestamps by ActivityUtil.GetDateTimeByStr.
    /// </summary>
    public bool GetActivityTime(string activityId, int version, out long startTime, out long endTime)
    {
        startTime = 0;
        endTime = 0;
        int id = 0;

        if (int.TryParse(activityId, out id))
        {

            if (m_ActivityModifyDic.ContainsKey(id))
            {
                ActivityModifyItem item = m_ActivityModifyDic[id];

                if (CheckVersion(item.Version, version))
                {
                    startTime = ActivityUtil.GetDateTimeByStr(item.StartTime);

                    endTime = ActivityUtil.GetDateTimeByStr(item.EndTime);
                   
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns null when the id is not an integer, is unknown, has no reward entry for
    /// activitySubId, or the record's version is below version.
    /// </summary>
    public string GetActivityReward(string activityId, int activitySubId, int version)
    {
        string rewardStr = null;
        int id = 0;
        if (int.TryParse(activityId, out id))
        {
            List<ActivityModifyItem> itemList = dataListHolder.getItemList();

            if (m_ActivityModifyDic.ContainsKey(id))
            {
                ActivityModifyItem item = m_ActivityModifyDic[id];
                //version 通过
                if (item.RewardStrMap.CheckSubActivityRewardData()
                    && item.RewardStrMap.ContainsKey(activitySubId)
                    && CheckVersion(item.Version, version))
                {
                    rewardStr = item.RewardStrMap[activitySubId];
                }

            }

            
        }

        return rewardStr;
    }

    /// <summary>
    /// Same checks as GetActivityTime, but reads the StartViceTime and EndViceTime strings instead.
    /// </summary>
    public bool GetActivityViceTime(string activityId, int version, out long startTime, out long endTime)
    {
        startTime = 0;
        endTime = 0;
        int id = 0;

        if (int.TryParse(activityId, out id))
        {

            if (m_ActivityModifyDic.ContainsKey(id))
            {
                ActivityModifyItem item = m_ActivityModifyDic[id];

                if (CheckVersion(item.Version, version))
                {
                    startTime = ActivityUtil.GetDateTimeByStr(item.StartViceTime);

                    endTime = ActivityUtil.GetDateTimeByStr(item.EndViceTime);

                    return true;
                }
            }
        }

        return false;
    }

    public string GetActivityDes(string activityId, int version)
    {
        int id = 0;

        if (int.TryParse(activityId, out id))
        {

            if (m_ActivityModifyDic.ContainsKey(id))
            {
                ActivityModifyItem item = m_ActivityModifyDic[id];

                if (CheckVersion(item.Version, version))
                {
                    // A record with a null description yields null, the same result as a failed
                    // lookup.
                    if (item.ActDesc != null)
                        return item.ActDesc;
                }
            }
        }

        return null; ;
    }

    public string GetActivityRangeTime(string activityId, int version)
    {
        int id = 0;

        if (int.TryParse(activityId, out id))
        {

            if (m_ActivityModifyDic.ContainsKey(id))
            {
                ActivityModifyItem item = m_ActivityModifyDic[id];

                if (CheckVersion(item.Version, version))
                {
                    return item.RangeTime;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Passes when the synced record is at least as new as the configured one: 3 against 2 or 3
    /// passes, while 2 against 3 fails.
    /// </summary>
    public bool CheckVersion(int holderVersion, int cfgVersion)
    {
        return holderVersion >= cfgVersion;

    }
   
}
