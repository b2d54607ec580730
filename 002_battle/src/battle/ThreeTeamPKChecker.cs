/*
 * After each fight, checks whether either side is wiped. A wiped Player camp with no next team of
 * ours is Lose, and a wiped Monster camp with no next monster round is Win. Otherwise the round
 * ends and None is returned.
 */
namespace battle
{
	public class ThreeTeamPKChecker : IBattleStatusChecker
	{
		public void StartEventCheck()
		{
		}

		public BattleEnums.eBattleStatus OutBattleEventCheck()
		{
			if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Player))
			{
				if (BattleRoleControl.Instance.HasNextRoundByOurTeam() == false)
					return BattleEnums.eBattleStatus.Lose;
				PlayerMgr.Instance.OnRoundEnd();
			}
			// Both branches can run in one call, so OnRoundEnd may be called twice.
			if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Monster))
			{
				if (BattleMonsterControl.Instance.HasNextRound() == false)
					return BattleEnums.eBattleStatus.Win;
				PlayerMgr.Instance.OnRoundEnd();
			}
			return BattleEnums.eBattleStatus.None;
		}
	}
}
