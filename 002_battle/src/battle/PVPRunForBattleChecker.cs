/*
 * PVP has no run-in wait: the first check fires the start-fight events and returns Inbattle.
 */
namespace battle
{
	public class PVPRunForBattleChecker : IRunForBattleChecker
	{
		public BattleEnums.eBattleStatus Check()
		{
			TriggerDataControl.SendStartFightEvent();
			UIEventSystem.UIEventMgr.Raise(BattleEnums.eUnitBattleStatus.StartBattle.ToString());
			return BattleEnums.eBattleStatus.Inbattle;
		}
	}
}
