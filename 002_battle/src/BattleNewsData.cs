/// <summary>
/// Read-only record of one battle-log entry: who hit the boss, the damage, whether it was the final
/// hit, and when. RBCrusadeLogic builds instances with DataSynHelper.ToNoOptObj.
/// </summary>
public class BattleNewsData
{
    private string roleID;
    private long damage;
    private bool finalHit;
    private long battleTime;
    private string playerName;

    public string PlayerName
    {
        get { return playerName; }
    }
    public string RoleID
    {
        get { return roleID; }
    }

    public long Damage
    {
        get { return damage; }
    }

    public bool FinalHit
    {
        get { return finalHit; }
    }

    public long BattleTime
    {
        get { return battleTime; }
    }
}
