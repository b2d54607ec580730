/*
 * Connects fightup to ConfigController: Load and UnLoad reach its static cache, and name matches
 * its cfgfilename. CreateByMeta forwards the given path and row callback unchanged.
 */
using System;
using Common;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
	internal class fightup_fightupController:ConfigController
	{
		
		public override void Load()
		{
			CONFIG_fightup.fightup.Load();
		}
		
		public override void UnLoad()
		{
			CONFIG_fightup.fightup.UnLoad();
		}
		
		
		public override string name {
			get {
				return "Assets/Config/fightup/fightup.csv";
			}
		}
		
		
		
		
		
		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_fightup.fightup.CreateByMeta(configName, oneLine);
		}
	}
}
