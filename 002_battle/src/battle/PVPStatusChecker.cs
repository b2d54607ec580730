/*
 * Spawns nothing at start and decides the result only by which camp is wiped, returning None while
 * both stand.
 */
namespace battle
{
	public class PVPStatusChecker : IBattleStatusChecker
	{
		public void StartEventCheck()
		{
		}

		public BattleEnums.eBattleStatus OutBattleEventCheck()
		{
			// Player is checked first, so when both camps are wiped the result is Lose.
			if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Player))
				return BattleEnums.eBattleStatus.Lose;
			else if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Monster))
				return BattleEnums.eBattleStatus.Win;
			return BattleEnums.eBattleStatus.None;
		}
	}
}
