/*
 * Reloads the team-battle store table from ConfigMgr's configured path.
 */
namespace Table
{
	public class TeamStoreCfgHelper : ICfgHelper<TeamStoreCfgHelper, TeamStoreCfg>
	{
		public override void ReLoad()
		{
			this.LoadByPath(ConfigMgr.instance.m_TeamBattleStoreCfg);
		}
	}
}
