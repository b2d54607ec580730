/*
 * Tracks per-hero damage across a multi-team arena match so it can be reported afterward.
 * ClearData empties the state, SetBattleData then builds one PeakArenaTeamHeros per team pair,
 * keyed by the ids of both sides. SetPeakArenaBattleHurt runs once after each battle in team order
 * and adds that battle's clearing damage to the matching entry. GetBattleHurtRecord finally turns
 * the entries into HurtRecord objects, keeping only teams with some positive damage. The singleton
 * from SingletonPool holds this state between those calls.
 */
using System.Collections.Generic;
using NSGameData;
using PeakArenaService;
public class PeakArenaBattleHeros
{
    static PeakArenaBattleHeros _Instance;
    /// <summary>
    /// Entries sit in team order, and SetPeakArenaBattleHurt relies on that order.
    /// </summary>
    List<PeakArenaTeamHeros> m_AllTeamData = new List<PeakArenaTeamHeros>();
    /// <summary>
    /// A 1-based count of battles already recorded; it picks the entry that the next damage report
    /// is added to.
    /// </summary>
    int m_BattleCount;

    public static PeakArenaBattleHeros Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = SingletonPool.Get<PeakArenaBattleHeros>();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// The id lists are copied into new dictionaries with zero damage, so callers may clear and
    /// reuse them afterward. A duplicate id on one side makes Dictionary.Add throw an
    /// ArgumentException.
    /// </summary>
    void SetPeakArenaBattleData(int index, int teamId, List<string> self, List<string> enemy)
    {
        PeakArenaTeamHeros tmp = new PeakArenaTeamHeros();
        tmp.m_Index = index;
        tmp.m_TeamID = teamId;
        tmp.m_SelfTeamHurt.Clear();
        tmp.m_EnemyTeamHurt.Clear();
        for (int i = 0; i < self.Count; i++)
        {
            tmp.m_SelfTeamHurt.Add(self[i], 0);
        }

        for (int i = 0; i < enemy.Count; i++)
        {
            tmp.m_EnemyTeamHurt.Add(enemy[i],0);
        }
        m_AllTeamData.Add(tmp);
    }

    public void SetBattleData(ArenaData selfArmy,ArenaData enemyArmy)
    {
        var selfIds = new List<string>();
        var enemyIds = new List<string>();
        // Only as many teams are built as the shorter army has, so 3 own teams against 2 enemy
        // teams give 2 entries.
        int teamId = 0;
        if (selfArmy != null && enemyArmy != null)
        {
            for (int i = 0; i < selfArmy.teams.Count && i<enemyArmy.teams.Count; i++)
            {
                var self = selfArmy.teams[i];
                if (self != null && self.heroIds != null)
                {
                    // The own side of each team is the main role's UUID followed by that team's
                    // hero ids. A null team or null hero list leaves the own side empty.
                    selfIds.Add(GameData.MainRole.UUID);
                    for (int j = 0; j < self.heroIds.Count; j++)
                    {
                        selfIds.Add(self.heroIds[j]);
                    }
                }

                // The stored team id comes from the enemy team, not the own one.
                teamId = enemyArmy.teams[i].teamId;
                // The enemy ids come from the team's armyInfo JSON: the player's role id first,
                // then each hero's. If parsing yields null, the enemy side stays empty.
                var enemy = ArmyInfo.fromJson(enemyArmy.teams[i].armyInfo);
                if (enemy != null)
                {
                    if (enemy.Player != null)
                    {
                        enemyIds.Add(enemy.Player.RoleBaseInfo.Id);
                    }
                    if (enemy.HeroList != null)
                    {
                        for (int j = 0; j < enemy.HeroList.Count; j++)
                        {
                            enemyIds.Add(enemy.HeroList[j].RoleBaseInfo.Id);
                        }
                    }
                }
                SetPeakArenaBattleData(i, teamId, selfIds, enemyIds);

                // Clearing is needed because the same lists are refilled for every team; without
                // it each team would also carry all the ids of the teams before it.
                selfIds.Clear();
                enemyIds.Clear();
            }
        }
    }

    /// <summary>
    /// Same building steps as the ArenaData overload, but it takes the two team lists directly.
    /// </summary>
    public void SetBattleData(List<TeamInfo> selfArmy,List<TeamInfo> enemyArmy)
    {
        var selfIds = new List<string>();
        var enemyIds = new List<string>();
        int teamId = 0;
        if (selfArmy != null && enemyArmy != null)
        {
            for (int i = 0; i < selfArmy.Count && i<enemyArmy.Count; i++)
            {
                var self = selfArmy[i];
                if (self != null && self.heroIds != null)
                {
                    selfIds.Add(GameData.MainRole.UUID);
                    for (int j = 0; j < self.heroIds.Count; j++)
                    {
                        selfIds.Add(self.heroIds[j]);
                    }
                }

                teamId = enemyArmy[i].teamId;
                var enemy = ArmyInfo.fromJson(enemyArmy[i].armyInfo);
                if (enemy != null)
                {
                    if (enemy.Player != null)
                    {
                        enemyIds.Add(enemy.Player.RoleBaseInfo.Id);
                    }
                    if (enemy.HeroList != null)
                    {
                        for (int j = 0; j < enemy.HeroList.Count; j++)
                        {
                            enemyIds.Add(enemy.HeroList[j].RoleBaseInfo.Id);
                        }
                    }
                }
                SetPeakArenaBattleData(i, teamId, selfIds, enemyIds);

                selfIds.Clear();
                enemyIds.Clear();
            }
        }
    }

    public void SetPeakArenaBattleHurt()
    {
        // The counter goes up before the lookup, so the first call adds to entry 0, the second to
        // entry 1, and so on. A call with no matching entry throws.
        m_BattleCount++;
        // The damage comes from the battle result's clearing data. Values whose uuid is on neither
        // side are ignored.
        List<HurtValue> tmpList = BattleResultLogicMgr.clearingData.hurtValues;
        int index = m_BattleCount;
        PeakArenaTeamHeros teamData = m_AllTeamData[index - 1];
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (teamData.m_SelfTeamHurt.ContainsKey(tmpList[i].uuid))
            {
                teamData.m_SelfTeamHurt[tmpList[i].uuid] += tmpList[i].value;
            }
            // Both sides are checked on their own, so an id present on both sides is credited on
            // both.
            if (teamData.m_EnemyTeamHurt.ContainsKey(tmpList[i].uuid))
            {
                teamData.m_EnemyTeamHurt[tmpList[i].uuid] += tmpList[i].value;
            }
        }
    }

    //清除发送过的战斗数据
    public void ClearData()
    {
        // Resetting the counter with the list makes the next match start again at entry 0.
        m_AllTeamData.Clear();
        m_BattleCount = 0;
    }

    public List<HurtRecord> GetBattleHurtRecord()
    {
        // This works only as a flag. Any positive value on either side of a team sets it, and it
        // is reset after each team.
        float exitHurtValue = 0;
        List<HurtRecord> allBattleHurtRecord = new List<HurtRecord>();
        for (int i = 0; i < m_AllTeamData.Count; i++)
        {
            HurtRecord tmp = new HurtRecord();
            var tmpArev = m_AllTeamData[i];
            tmp.teamId = (uint)tmpArev.m_TeamID;
            // Each pass of this outer loop clears the list before refilling it, so the list ends
            // with one HurtValue per hero. An empty dictionary leaves it empty.
            for (int j = 0; j < tmpArev.m_SelfTeamHurt.Count; j++)
            {
                tmp.myHurtValue.Clear();
                foreach (var hurt in tmpArev.m_SelfTeamHurt)
                {
                    PeakArenaService.HurtValue value = new PeakArenaService.HurtValue();
                    value.heroId = hurt.Key;
                    // The float damage is truncated to a whole number, so 1234.7 is sent as 1234.
                    value.value = (ulong) hurt.Value;
                    if (hurt.Value > 0)
                    {
                        exitHurtValue = hurt.Value;
                    }
                    tmp.myHurtValue.Add(value);
                }
            }
            for (int j = 0; j < tmpArev.m_EnemyTeamHurt.Count; j++)
            {
                tmp.enemyHurtValue.Clear();
                foreach (var hurt in tmpArev.m_EnemyTeamHurt)
                {
                    PeakArenaService.HurtValue value = new PeakArenaService.HurtValue();
                    value.heroId = hurt.Key;
                    value.value = (ulong) hurt.Value;
                    if (hurt.Value > 0)
                    {
                        exitHurtValue = hurt.Value;
                    }
                    tmp.enemyHurtValue.Add(value);
                }
            }
            // A team where every hero's damage stayed at 0 is left out of the result.
            if (exitHurtValue > 0)
            {
                allBattleHurtRecord.Add(tmp);
            }
            exitHurtValue = 0;
        }
        return allBattleHurtRecord;
    }
}

/// <summary>
/// Holds one team's slot in a match: its position, its team id, and running damage totals keyed by
/// hero id for each side.
/// </summary>
public class PeakArenaTeamHeros
{
    public int m_Index;
    public int m_TeamID;
    public Dictionary<string, float> m_SelfTeamHurt = new Dictionary<string, float>();
    public Dictionary<string, float> m_EnemyTeamHurt = new Dictionary<string, float>();
}
