/*
 * Shared record, fetched through the SingletonPool, of the boss challenge being entered: hard id,
 * wave, team id and monster id. SetModuleBossId overwrites all four together, and GetCurData
 * returns the same shared instance.
 */
using GameFramework;

/// <summary>
/// 组队战挑战数据
/// </summary>
public class TeamBattleModulesData
{
    private string hardID;
    private int curWave;
    private string teamID;
    private string monsterID;



    public string MonsterID
    {
        get { return monsterID; }
    }

    public string TeamID
    {
        get { return teamID; }
    }

    public string HardID
    {
        get { return hardID; }
    }

    public int CurWave
    {
        get { return curWave; }
    }

    public static TeamBattleModulesData Instance()
    {
        return SingletonPool.Get<TeamBattleModulesData>();
    }

    public void SetModuleBossId(string hardId, int waveid, string teamid, string monsterId)
    {
        monsterID = monsterId;
        teamID = teamid;
        hardID = hardId;
        curWave = waveid;
    }

    public TeamBattleModulesData GetCurData()
    {
        return this;
    }
}
