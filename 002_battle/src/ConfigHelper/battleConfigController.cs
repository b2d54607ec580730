/*
 * Wraps the FortuneDrop and ListenerCfg tables as ConfigController objects. This lets shared
 * config code load, unload, name and stream each table without knowing its type. Each override
 * forwards to the static member of the same name, and UnLoad discards the dictionary that the
 * class returns.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;

namespace ConfigHelper
{
	internal class battleFortuneDropController : ConfigController
	{
		public override void Load()
		{
			CONFIG_battle.FortuneDrop.Load();
		}
		public override void UnLoad()
		{
			CONFIG_battle.FortuneDrop.UnLoad();
			
		}

		/// <summary>
		/// The CSV resource path, the same one CreateByMeta(oneLine) reads by default.
		/// </summary>
		public override string name
		{
			get { return CONFIG_battle.FortuneDrop.cfgfilename;}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_battle.FortuneDrop.CreateByMeta(configName, oneLine);
		}
	}
	internal class battleListenerCfgController : ConfigController
	{
		public override void Load()
		{
			CONFIG_battle.ListenerCfg.Load();
		}
		public override void UnLoad()
		{
			CONFIG_battle.ListenerCfg.UnLoad();
			
		}

		public override string name
		{
			get { return CONFIG_battle.ListenerCfg.cfgfilename;}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_battle.ListenerCfg.CreateByMeta(configName, oneLine);
		}
	}
}
