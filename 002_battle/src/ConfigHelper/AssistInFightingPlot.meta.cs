/*
 * Registers AssistInFightingPlot with the config controller framework by forwarding Load, UnLoad
 * and CreateByMeta to its static methods, and reports the same CSV path as its name.
 */
namespace ConfigHelper
{
	using System;
	using LumenWorks.Framework.IO.Csv;
	using CONFIG_plot;

	internal class plotAssistInFightingPlotController : ConfigController
	{
		public override void Load()
		{
			CONFIG_plot.AssistInFightingPlot.Load();
		}

		public override void UnLoad()
		{
			CONFIG_plot.AssistInFightingPlot.UnLoad();
		}

		public override string name
		{
			get
			{
				return "Assets/Config/plot/AssistInFightingPlot.csv";
			}
		}
		
		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
      CONFIG_plot.AssistInFightingPlot.CreateByMeta(configName, oneLine);
    }
	}
}
