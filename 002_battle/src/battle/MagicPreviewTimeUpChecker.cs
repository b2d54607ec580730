/*
 * When battle time runs out, pauses unit AI but keeps the status Inbattle instead of ending the
 * fight.
 */
namespace battle
{
	public class MagicPreviewTimeUpChecker : IBattleTimeUpChecker
	{
		public BattleEnums.eBattleStatus Check()
		{
			UnitAIControl.Instance.PauseAllUnit();
			return BattleEnums.eBattleStatus.Inbattle;
		}
	}
}
