/*
 * Represents the synced retrieve-reward activity and turns its sub items into row data. Each sub
 * item carries a normal and a perfect cost and reward string. m_NormalRewards and m_PerfectRewards
 * each build a fresh list from the same subList, taking one side, filtering and sorting. The
 * IActivityItem members give the activity's title, type, icon and open state, and it is open only
 * while subList has entries.
 */
using System.Collections.Generic;
using UnityEngine;
public class ActivityRetrieveRewardSynItem : SynItem,IActivityItem
{
    private string id;
    public string Id1
    {
        get { return id; }
    }
    private string userId;
    public string UserId
    {
        get { return userId; }
    }
    private long lastSingleTime;
    public long LastSingleTime
    {
        get { return lastSingleTime; }
    }

    /// <summary>
    /// The list starts empty, and Open treats null the same as empty.
    /// </summary>
    private List<ActivityRetrieveRewardSynSubItem> subList = new List<ActivityRetrieveRewardSynSubItem>();
    public List<ActivityRetrieveRewardSynSubItem> SubList
    {
        get { return subList; }
    }

    /// <summary>
    /// This is read from text config 312 when the object is constructed, and the view shows it as
    /// the description.
    /// </summary>
    public string m_ActivityDes = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("312").Text;
    /// <summary>
    /// Id and Id1 both return the same id field.
    /// </summary>
    public string Id { get { return id; } }

    /// <summary>
    /// The list is rebuilt on every read, and each read parses the reward strings again through
    /// GetRewards.
    /// </summary>
    public List<ActivityRetrieveRewardSubItemData> m_NormalRewards
    {
        get
        {
            List<ActivityRetrieveRewardSubItemData> datas = new List<ActivityRetrieveRewardSubItemData>();
            foreach (ActivityRetrieveRewardSynSubItem item in subList)
            {
                // A sub item is listed while Count is below MaxCount, or once it is taken. For
                // example, Count 2 of MaxCount 2 that is not taken is left out.
                if (item.Count < item.MaxCount || item.Istaken)
                {
                    ActivityRetrieveRewardSubItemData data = new ActivityRetrieveRewardSubItemData();
                    data.m_CfgID = item.Id.ToString();
                    data.m_CostID = item.NormalType;
                    data.m_CostCount = item.NormalCost;
                    data.m_CurType = RetrieveRewardType.Normal;
                    data.m_Geted = item.Istaken;
                    data.m_RewardItems = ActivityRetrieveRewardDataHolder.GetRewards(item.NormalReward);
                    datas.Add(data);
                }

            }
            // Claimed rows sort after unclaimed ones. List.Sort is not stable, so rows inside each
            // group may not keep their subList order.
            datas.Sort((ActivityRetrieveRewardSubItemData d1, ActivityRetrieveRewardSubItemData d2) =>
            {
                return d1.m_Geted == d2.m_Geted ? 0 : (d1.m_Geted ? 1 : -1);
            });
            return datas;
        }
    }
    /// <summary>
    /// Uses the same filter and sort as m_NormalRewards, but takes the perfect cost type, cost and
    /// reward string and marks each row Perfect.
    /// </summary>
    public List<ActivityRetrieveRewardSubItemData> m_PerfectRewards
    {
        get
        {

            List<ActivityRetrieveRewardSubItemData> datas = new List<ActivityRetrieveRewardSubItemData>();
            foreach (ActivityRetrieveRewardSynSubItem item in subList)
            {

                if (item.Count < item.MaxCount || item.Istaken)
                {
                    ActivityRetrieveRewardSubItemData data = new ActivityRetrieveRewardSubItemData();
                    data.m_CfgID = item.Id.ToString();
                    data.m_CostID = item.PerfectType;
                    data.m_CostCount = item.PerfectCost;
                    data.m_CurType = RetrieveRewardType.Perfect;
                    data.m_Geted = item.Istaken;
                    data.m_RewardItems = ActivityRetrieveRewardDataHolder.GetRewards(item.PerfectReward);
                    datas.Add(data);
                }

            }
            datas.Sort((ActivityRetrieveRewardSubItemData d1, ActivityRetrieveRewardSubItemData d2) =>
            {
                return d1.m_Geted == d2.m_Geted ? 0 : (d1.m_Geted ? 1 : -1);
            });
            return datas;
        }
    }
    public string Title
    {
        get
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("313").Text;//找回奖励
        }
    }

    public ActivityMainType MainType
    {
        get { return ActivityMainType.RETRIEVE_REWARD; }
    }

    public string CfgId
    {
        get { return "ActivityRetrieveRewardSynItem"; }
    }

    public bool Open()
    {
        if (null == subList || subList.Count == 0)
            return false;
        return true;
    }

    public List<string> GroupItems
    {
        get { return null; }
    }

    public string Icon
    {
        get { return "huodong_014"; }
    }

    public string Icon2
    {
        get { return string.Empty; }
    }
}


/// <summary>
/// Holds one retrievable entry with both claim options. Its fields have only getters, and no member
/// of the class assigns them. NormalType and PerfectType become the row's cost item id, which the
/// row item compares with 1 and 2.
/// </summary>
public class ActivityRetrieveRewardSynSubItem
{
    private int id;
    public int Id
    {
        get { return id; }
    }
    private int maxCount;
    public int MaxCount
    {
        get { return maxCount; }
    }
    private int count;
    public int Count
    {
        get { return count; }
    }
    private string normalReward;
    public string NormalReward
    {
        get { return normalReward; }
    }
    private int normalType;
    public int NormalType
    {
        get { return normalType; }
    }
    private int normalCost;
    public int NormalCost
    {
        get { return normalCost; }
    }
    private string perfectReward;
    public string PerfectReward
    {
        get { return perfectReward; }
    }
    private int perfectType;
    public int PerfectType
    {
        get { return perfectType; }
    }
    private int perfectCost;
    public int PerfectCost
    {
        get { return perfectCost; }
    }

    private bool istaken;
    public bool Istaken
    {
        get { return istaken; }
    }
}
