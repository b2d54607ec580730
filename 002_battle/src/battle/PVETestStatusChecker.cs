/*
 * Round flow for the PVE test battle, using local monster data only. The first and every later
 * enemy team come from CreateEnemyTeamWithPVE, and the round count from BattleMonsterControl.
 * After a fight, a wiped player camp is Lose, a further round triggers the next run-in, and no
 * further round is Win.
 */
namespace battle
{
	public class PVETestStatusChecker : IBattleStatusChecker
	{
		public void StartEventCheck()
		{
			CreateEnemy();
		}

		public BattleEnums.eBattleStatus OutBattleEventCheck()
		{
			if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Player))
				return BattleEnums.eBattleStatus.Lose;

			var bHasNext = HasNext();
			// 触发所有出战结束
			BattleEventControl.RoundEnd(bHasNext);

			if (bHasNext)
			{
				PlayerMgr.Instance.OnRoundEnd();
				CreateEnemy();
				UIBattleMgr.instance.ChangeBossHp();
				// 触发所有出战开始
				BattleEventControl.RoundBegin();
				UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.OutBattle.ToString());
				return BattleEnums.eBattleStatus.TriggerRunForBattle;
			}
			else
			{
				return BattleEnums.eBattleStatus.Win;
			}
		}

		private void CreateEnemy()
		{
			TeamMembersGenerateFactory.CreateEnemyTeamWithPVE();
		}

		private bool HasNext()
		{
			return BattleMonsterControl.Instance.HasNextRound();
		}
	}
}
