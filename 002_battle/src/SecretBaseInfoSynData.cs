/// <summary>
/// Sync data for one group secret: its config id, state, gains and robbed amounts, and the viewer's
/// relation to it. Owner is worked out from myIndex on every read (0 Enemy, 1 Mine, 2 or 3
/// GroupMember, any other value None). ViewType combines Owner with isFinish to choose the panel.
/// Id and ViewType are virtual and cfgId is protected, so subclasses can supply their own values.
/// </summary>
public class SecretBaseInfoSynData
{
    string id;
    protected int cfgId;
    bool isFinish;
    long creatTime;
    int myIndex;
    int dropDiamond;
    int getRes;
    int getGE;
    int getGS;
    string groupId;
    int mainPos;
    int robRes;
    int robGE;
    int robGS;
    int robTimes;
    int additionPct;

    public SecretBaseInfoSynData()
    {
    }

    public int AdditionPct
    {
        get { return additionPct; }
    }

    public int RobRes
    {
        get { return robRes; }
    }

    public int RobGE
    {
        get { return robGE; }
    }

    public int RobGS
    {
        get { return robGS; }
    }

    public int RobTimes
    {
        get { return robTimes; }
    }

    /// <summary>
    /// Exposes the field mainPos under a different name.
    /// </summary>
    public int CurPos
    {
        get { return mainPos; }
    }

    public virtual string Id
    {
        get { return id; }
    }

    public int CfgId
    {
        get { return cfgId; }
        set { cfgId = value; }
    }

    public bool IsFinish
    {
        get { return isFinish; }
    }

    public long CreatTime
    {
        get { return creatTime; }
    }

    /// <summary>
    /// Owner and ViewType are worked out from this value on each read, so setting it changes both
    /// at once.
    /// </summary>
    public int MyIndex
    {
        get { return myIndex; }
        set { myIndex = value; }
    }

    public int DropDiamond
    {
        get { return dropDiamond; }
    }

    public int GetRes
    {
        get { return getRes; }
    }

    public int GetGE
    {
        get { return getGE; }
    }

    public int GetGS
    {
        get { return getGS; }
    }

    public string GroupId
    {
        get { return groupId; }
    }

    /// <summary>
    /// Only Enemy maps to the enemy panels. Mine, GroupMember and None all give Reward when
    /// finished and Defen otherwise. For example, myIndex 2 with isFinish false gives GroupMember,
    /// and so Defen.
    /// </summary>
    public virtual GroupSecretViewType ViewType
    {
        get
        {
            if (Owner == GroupSecretOwner.Mine)
            {
                if (isFinish)
                {
                    return GroupSecretViewType.Reward;
                }
                else
                {
                    return GroupSecretViewType.Defen;
                }
            }
            else if (Owner == GroupSecretOwner.Enemy)
            {
                if (isFinish)
                {
                    return GroupSecretViewType.EnemyReward;
                }
                else
                {
                    return GroupSecretViewType.Enemy;
                }
            }
            else
            {
                if (isFinish)
                {
                    return GroupSecretViewType.Reward;
                }
                else
                {
                    return GroupSecretViewType.Defen;
                }
            }
        }
    }

    public GroupSecretOwner Owner
    {
        get
        {
            // Each index is checked in turn; for example, myIndex 3 gives GroupMember, and -1 or 4
            // gives None.
            if(myIndex == 0)
            {
                return GroupSecretOwner.Enemy;
            }
            else if(myIndex == 1)
            {
                return GroupSecretOwner.Mine;
            }
            else if(myIndex == 2 || myIndex == 3)
            {
                return GroupSecretOwner.GroupMember;
            }
            else
            {
                return GroupSecretOwner.None;
            }
        }
    }
}
