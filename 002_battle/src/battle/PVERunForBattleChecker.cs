/*
 * Decides on each check whether the PVE run-in phase is over. While any monster is still entering,
 * or any player is not at its battle position, it stays in RunForBattle. Once all players have
 * held position for more than 0.3 seconds, it switches them to RunForTarget, stops their run
 * effects, fires the start-fight events and returns Inbattle.
 */
namespace battle
{
	public class PVERunForBattleChecker : IRunForBattleChecker
	{
		private float _inbattleHoldTimeCount = 0.0f;
		private float _inbattleHoldTime = 0.3f;

		public BattleEnums.eBattleStatus Check()
		{
			// While monsters enter, the hold timer neither grows nor resets.
			if (CharacterStatusPool.Instance.AnyMonsterEntering())
				return BattleEnums.eBattleStatus.RunForBattle;
			var playerList = PlayerMgr.Instance.GetPlayerList();
			var hasAllPlayer = true;
			for (int i = 0; i < playerList.Count; i++)
			{
				var unit = playerList[i];
				if (unit.m_status != BattleEnums.eUnitBattleStatus.InBattlePosition)
				{
					hasAllPlayer = false;
					// Any player out of position restarts the hold.
					_inbattleHoldTimeCount = 0.0f;
					break;
				}
			}
			if (hasAllPlayer && _inbattleHoldTimeCount > _inbattleHoldTime)
			{
				UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.AllInBattleCheck.ToString());
				for (int i = 0; i < playerList.Count; i++)
				{
					playerList[i].m_status = BattleEnums.eUnitBattleStatus.RunForTarget;
					UnitEffectControl.instance.StopRunEffect(playerList[i]);
				}
				TriggerDataControl.SendStartFightEvent();
				UIEventSystem.UIEventMgr.Raise(BattleEnums.eUnitBattleStatus.StartBattle.ToString());
				return BattleEnums.eBattleStatus.Inbattle;
			}
			// Also runs on the frame that reset the timer, so counting starts from that frame's
			// delta.
			_inbattleHoldTimeCount += TimeHelper.GetSystemDeltaTime();
			return BattleEnums.eBattleStatus.RunForBattle;
		}
	}
}
