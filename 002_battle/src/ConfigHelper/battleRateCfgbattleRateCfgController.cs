/*
 * Wraps battleRateCfg as a ConfigController; each override calls the matching static member, and
 * the name is the table's CSV path.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;

namespace ConfigHelper
{
	internal class battleRateCfgbattleRateCfgController : ConfigController
	{
		public override void Load()
		{
			CONFIG_battleRateCfg.battleRateCfg.Load();
		}
		public override void UnLoad()
		{
			CONFIG_battleRateCfg.battleRateCfg.UnLoad();
			
		}

		public override string name
		{
			get { return CONFIG_battleRateCfg.battleRateCfg.cfgfilename;}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_battleRateCfg.battleRateCfg.CreateByMeta(configName, oneLine);
		}
	}
}
