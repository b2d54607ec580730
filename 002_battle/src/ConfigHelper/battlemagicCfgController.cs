/*
 * Registers the battle magic CSV table with the config loading system, forwarding load, unload and
 * per-row creation to the static magicCfg class and giving its asset path as the name.
 */
using CONFIG_battle;
using LumenWorks.Framework.IO.Csv;
using System;

namespace ConfigHelper
{
	internal class battlemagicCfgController : ConfigController
	{
		public battlemagicCfgController()
		{
		}

		public override void Load()
		{
			magicCfg.Load();
		}

		public override void UnLoad()
		{
			magicCfg.UnLoad();
		}

		public override string name
		{
			get { return "Assets/Config/battle/magicCfg.csv"; }
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			magicCfg.CreateByMeta(configName, oneLine);
		}
	}
}
