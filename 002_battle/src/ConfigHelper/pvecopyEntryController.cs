/*
 * Routes ConfigController calls for the copyEntry table to its static members.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
	class pvecopyEntryController : ConfigController
	{
		public override void Load()
		{
			CONFIG_pve.copyEntry.Load();
		}

		public override void UnLoad()
		{
			CONFIG_pve.copyEntry.UnLoad();
		}

		public override string name
		{
			// Must match copyEntry.cfgfilename.
			get { return "Assets/Config/pve/copyEntry.csv"; }
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_pve.copyEntry.CreateByMeta(configName, oneLine);
		}
	}
}
