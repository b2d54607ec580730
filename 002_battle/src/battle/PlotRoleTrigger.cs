/*
 * A data-only record tying a plot id and type to a role, skill, camp, delay, round and check
 * settings.
 */
namespace battle
{
	public class PlotRoleTrigger
	{
		public int RoleModelId;

		public string SkillId;

		public int PlayerCamp;

		public float DelayTime;

		public int Round;

		public string PlotId;

		public int PlotType;

		public int CheckType;

		public int ReleaseTimesStartCheck;
	}
}
