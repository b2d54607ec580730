/*
 * Round flow for the magic preview battle. StartEventCheck spawns the first PVE enemy team. After
 * each fight, OutBattleEventCheck reports Lose if the player camp is wiped; otherwise it ends the
 * round, then either spawns the next monster round and returns TriggerRunForBattle, or returns
 * Win.
 */
namespace battle
{
	public class MagicPreviewStatusChecker : IBattleStatusChecker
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
