/*
 * A read-only record of a world boss broadcast: who killed the boss, by id and name, and whether
 * the boss left.
 */
using DataSyn;



public class WBBroatCastData
{
    string killBossRole;
    string killBossRoleName;
    bool bossLeave;
    public string KillBossRole => killBossRole;
    public bool BossLeave => bossLeave;

    public string KillBossRoleName => killBossRoleName;
}
