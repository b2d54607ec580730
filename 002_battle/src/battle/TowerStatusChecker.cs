/*
 * Tower battles spawn PVE enemies at the start. After a fight, a wiped player camp is Lose and no
 * further monster round is Win; otherwise the round ends and Start is returned, not a run-in
 * trigger.
 */
namespace battle
{
	public class TowerStatusChecker : IBattleStatusChecker
	{
		public void StartEventCheck()
		{
			TeamMembersGenerateFactory.CreateEnemyTeamWithPVE();
		}

		public BattleEnums.eBattleStatus OutBattleEventCheck()
		{
			// 达到失败条件
			if (PlayerMgr.Instance.IsAllianceAllDie(BattleCommon.ePlayerCamp.Player))
				return BattleEnums.eBattleStatus.Lose;
			// 大于等于当前最大层数
			var bHasNext = BattleMonsterControl.Instance.HasNextRound();
			if (bHasNext == false)
			{
				return BattleEnums.eBattleStatus.Win;
			}
			else
			{
				PlayerMgr.Instance.OnRoundEnd();
				return BattleEnums.eBattleStatus.Start;
			}
		}
	}
}
