/*
 * Round flow for normal PVE battles, split by BattleInfo's scene type. Local battles spawn enemies
 * and count rounds through BattleMonsterControl, and server battles through the server factory and
 * BattleRoleControl's enemy team. After each fight it reports Lose if the player camp is wiped;
 * otherwise it ends the round and either sets up the next wave and returns TriggerRunForBattle, or
 * returns Win.
 */
namespace battle
{
	public class PVEStatusChecker : IBattleStatusChecker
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
			if (BattleInfo.Instance.SceneType == BattleSceneType.PVE_NORMAL_LOCAL)
			{
				TeamMembersGenerateFactory.CreateEnemyTeamWithPVE();
			}
			else if (BattleInfo.Instance.SceneType == BattleSceneType.PVE_NORMAL_SERVER)
			{
				TeamMembersGenerateFactory.CreateEnemyTeamWithServerPVE();
			}
		}

		private bool HasNext()
		{
			if (BattleInfo.Instance.SceneType == BattleSceneType.PVE_NORMAL_LOCAL)
			{
				return BattleMonsterControl.Instance.HasNextRound();
			}
			else if (BattleInfo.Instance.SceneType == BattleSceneType.PVE_NORMAL_SERVER)
			{
				return BattleRoleControl.Instance.HasNextRoundByEnemyTeam();
			}
			// Any other scene type has no next round, so OutBattleEventCheck reports Win, and
			// CreateEnemy spawns nothing for it.
			return false;
		}
	}
}
