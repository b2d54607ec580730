/*
 * Connects FightingWeightCfg to ConfigController: Load and UnLoad forward to its static cache, and
 * name gives the same path as its cfgfilename. CreateByMeta passes the caller's path and callback
 * through.
 */
using System;
using Common;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
	internal class fightingFightingWeightCfgController:ConfigController
	{
		
		public override void Load()
		{
			CONFIG_fighting.FightingWeightCfg.Load();
		}
		
		public override void UnLoad()
		{
			CONFIG_fighting.FightingWeightCfg.UnLoad();
		}
		
		
		public override string name {
			get {
				return "Assets/Config/fighting/FightingWeightCfg.csv";
			}
		}
		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_fighting.FightingWeightCfg.CreateByMeta(configName, oneLine);
		}
	}
}
