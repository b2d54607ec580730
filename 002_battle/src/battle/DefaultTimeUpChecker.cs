/*
 * When battle time runs out, calls UnitAIControl's PauseAllUnit and reports the TimesUp status.
 */
namespace battle
{
	public class DefaultTimeUpChecker : IBattleTimeUpChecker
	{
		public BattleEnums.eBattleStatus Check()
		{
			UnitAIControl.Instance.PauseAllUnit();
			return BattleEnums.eBattleStatus.TimesUp;
		}
	}
}
