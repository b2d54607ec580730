/*
 * A data-only record linking a plot id and type to a trigger time and round.
 */
namespace battle
{
	public class PlotTimeTrigger
	{
		public int TriggerTime;

		public int Round;

		public string PlotId;

		public int PlotType;
	}
}
