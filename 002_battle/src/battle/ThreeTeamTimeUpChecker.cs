/*
 * When battle time runs out, kills every player and summon, then returns Outbattle if our team has
 * another round, otherwise TimesUp.
 */
namespace battle
{
	public class ThreeTeamTimeUpChecker : IBattleTimeUpChecker
	{
		public BattleEnums.eBattleStatus Check()
		{
			HandleTimeUpEvent();
			if (BattleRoleControl.Instance.HasNextRoundByOurTeam())
			{
				return BattleEnums.eBattleStatus.Outbattle;
			}
			else
			{
				return BattleEnums.eBattleStatus.TimesUp;
			}
		}

		private void HandleTimeUpEvent()
		{
			var playerList = PlayerMgr.Instance.GetPlayerList();
			// Walking backwards keeps unvisited indices valid if a die command removes entries
			// from the list.
			for (int i = playerList.Count - 1; i >= 0; i--)
			{
				var unit = playerList[i];
				BehaviourCommandControl.ExecuteRoleDieCommand(unit);
			}

			var summonList = PlayerMgr.Instance.GetSummonList();
			for (int i = summonList.Count - 1; i >= 0; i--)
			{
				var unit = summonList[i];
				BehaviourCommandControl.ExecuteSummonDieCommand(unit);
			}
		}
	}
}
