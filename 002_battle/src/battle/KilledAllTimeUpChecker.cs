/*
 * When battle time runs out, runs the die command for each Player-camp and each Monster-camp unit
 * in PlayerMgr's full unit list, then reports Outbattle rather than a time-out result.
 */
namespace battle
{
	public class KilledAllTimeUpChecker : IBattleTimeUpChecker
	{
		public BattleEnums.eBattleStatus Check()
		{
			HandleTimeUpEvent();
			return BattleEnums.eBattleStatus.Outbattle;
		}

		private void HandleTimeUpEvent()
		{
			var unitList = PlayerMgr.Instance.GetAllUnitList();
			for (int i = 0; i < unitList.Count; i++)
			{
				var unit = unitList[i];
				// Units of any other camp are left untouched.
				if (unit.m_playerCamp == BattleCommon.ePlayerCamp.Player)
				{
					BehaviourCommandControl.ExecuteRoleDieCommand(unit);
				}
				else if (unit.m_playerCamp == BattleCommon.ePlayerCamp.Monster)
				{
					BehaviourCommandControl.ExecuteMonsterDieCommand(unit);
				}
			}
		}
	}
}
