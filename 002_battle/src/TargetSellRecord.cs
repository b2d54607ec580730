/*
 * Sync data shapes for the precision market. TargetSellRecord carries the user's score, the next
 * score clear time and a map of BenefitItems offers keyed by int. Each offer gives its group id,
 * finish time, reward string, recharge amount and title, and Id returns userId as the record's
 * key.
 */
using DataSyn;
using System.Collections.Generic;

//透传信息
public class BenefitItems
{
    private int itemGroupId;
    private int zlass;
    private int finishTime;
    private string itemIds;
    private int recharge;
    private string title;

    public int ItemGroupId { get { return itemGroupId; } }
    public int Zlass { get { return zlass; } }
    public int FinishTime { get { return finishTime; } }
    public string ItemIds { get { return itemIds; } }
    public int Recharge { get { return recharge; } }
    public string Title { get { return title; } }
}

/// <summary>
/// 秒杀礼包
/// </summary>
public class TargetSellRecord : SynItem
{
    private string userId;
    private int benefitScore;//积分
    private Dictionary<int, BenefitItems> itemMap;
    private long nextClearScoreTime;

    public string UserId { get { return userId; } }
    public int BenefitScore { get { return benefitScore; } }
    public Dictionary<int, BenefitItems> ItemMap { get { return itemMap; } }
    public long NextClearScoreTime { get { return nextClearScoreTime; } }

    public string Id 
    {
        get { return userId; }
    }
}
