/*
 * Adapts AssistHeroInfo to ConfigController: Load, UnLoad and CreateByMeta forward to the class's
 * static members, and name reports its CSV path.
 */
using System;
using ConfigHelper;
namespace ConfigHelper
{
	internal class plotAssistHeroInfoController : ConfigController
	{
		public plotAssistHeroInfoController()
		{
		}
		public override void Load()
		{
			CONFIG_plot.AssistHeroInfo.Load();
		}
		public override void UnLoad()
		{
			CONFIG_plot.AssistHeroInfo.UnLoad();
		}
		public override string name
		{
			get
			{
				return CONFIG_plot.AssistHeroInfo.cfgfilename;
			}
		}
		public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_plot.AssistHeroInfo.CreateByMeta(configName, oneLine);
		}
	}
}
