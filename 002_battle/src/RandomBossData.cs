/*
 * Client copy of one active random boss, as held in RandomBossDataHolder's synced list: owner,
 * LeftHp, template ID, ExcapeTime, BattleTime and the final-hit player's name. Only the two
 * invitation timestamps can be set from outside.
 */
using UnityEngine;

//进行中的随机boss数据
public class RandomBossData : SynItem
{
    private string id;
    private string ownerID;
    private long leftHp;
    private string bossTemplateId;
    private long excapeTime;
    private int battleTime;
    private string finalHitRoleName;
    private string ownerName;

    /// <summary>
    /// Unlike the other fields, these two can be written by any caller.
    /// </summary>
    private long lastFriendInvitedTime;
    private long lastGroupInvitedTime;

    public long LastGroupInvitedTime
    {
        get { return lastGroupInvitedTime; }
        set { lastGroupInvitedTime = value; }
    }

    public long LastFriendInvitedTime
    {
        get { return lastFriendInvitedTime; }
        set { lastFriendInvitedTime = value; }
    }

    public string OwnerName
    {
        get
        {
            return ownerName;
        }
    }
    public string FinalHitRoleName
    {
        get
        {
            return finalHitRoleName;
        }
    }
    public string OwnerID
    {
        get { return ownerID; }
    }

    public long LeftHp
    {
        get { return leftHp; }
    }

    public string BossTemplateId
    {
        get { return bossTemplateId; }
    }

    public long ExcapeTime
    {
        get { return excapeTime; }
    }

    public int BattleTime
    {
        get { return battleTime; }
    }

    public string Id
    {
        get { return id; }
    }
}
