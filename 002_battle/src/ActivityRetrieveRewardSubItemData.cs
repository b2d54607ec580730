/*
 * Holds one list row built from a synced sub item: config id, claimed flag, cost item id and
 * amount, parsed rewards, and claim mode.
 */
using System.Collections.Generic;
using UnityEngine;

public enum RetrieveRewardType
{
    Normal,
    Perfect
}
public class ActivityRetrieveRewardSubItemData
{
    public string m_CfgID;
    public bool m_Geted;
    public int m_CostID;
    public int m_CostCount;
    public List<TagItemInfo> m_RewardItems = null;
    public RetrieveRewardType m_CurType = RetrieveRewardType.Normal;
}
