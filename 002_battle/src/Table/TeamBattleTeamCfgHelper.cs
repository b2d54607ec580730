/*
 * Reloads the team-battle difficulty table from ConfigMgr's configured path.
 */
namespace Table
{
	public class TeamBattleTeamCfgHelper : ICfgHelper<TeamBattleTeamCfgHelper, TeamBattleTeamCfg>
	{
		public override void ReLoad()
		{
			this.LoadByPath(ConfigMgr.instance.m_TeamBattleTeamCfg);
		}
	}
}
