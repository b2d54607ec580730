/// <summary>
/// 队伍单个位置信息
/// </summary>
public class GCompTeamInfo
{


    /// <summary>
    /// The constructor copies armyInfo.Player.Id into userId, so both armyInfo and its Player must
    /// be non-null here.
    /// </summary>
    public GCompTeamInfo(bool isLeader,ArmyInfoSimple armyInfo,groupCompetition.GCBattleResult result)
    {
        this.isLeader = isLeader;
        this.armyInfo = armyInfo;
        this.battleResult = result;
        this.userId = armyInfo.Player.Id;//对比id
    }

    public GCompTeamInfo()
    { 
    }

    #region 数据字段
    private bool isLeader;
    /// <summary>
    /// 该玩家的信息
    /// </summary>
    private ArmyInfoSimple armyInfo;
    /// <summary>
    /// isReady is set by neither constructor and has no setter, so IsReady reports false for
    /// instances built here.
    /// </summary>
    private bool isReady; 
    private string userId;
    private groupCompetition.GCBattleResult battleResult;

    #endregion

    #region 属性
    public string UserId
    {
        get
        {
            return userId;
        }
    }

    public bool IsReady
    {
        get
        {
            return isReady;
        }
    }

    public bool IsLeader 
    {
        get 
        { 
           return isLeader; 
        } 
    }

    public ArmyInfoSimple ArmyInfo 
    {
        get 
        { 
            return armyInfo; 
        } 
    }
    /// <summary>
    /// 公会赛 对战结果
    /// </summary>
    public groupCompetition.GCBattleResult BattleResult
    {
        get 
        { 
            return battleResult; 
        }
        // The only writable property. GCompMatchBattleSynDataHolder.UpdateResult writes per-slot
        // results through it for both teams.
        set 
        { 
            battleResult = value; 
        }
    }
    #endregion

}
