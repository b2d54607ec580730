/*
 * Adapts the monsterAI config to ConfigController by passing the load, unload, file-name and
 * row-reading calls straight to the static monsterAI members.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
	class battlemonsterAIController : ConfigController
	{
		public override void Load()
		{ 
			CONFIG_battle.monsterAI.Load();
		}

		public override void UnLoad()
		{
			CONFIG_battle.monsterAI.UnLoad();
		}

		public override string name 
		{
			get
			{
				return CONFIG_battle.monsterAI.cfgfilename;
			}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader , int> oneLine)
		{
			CONFIG_battle.monsterAI.CreateByMeta(configName, oneLine);
		}
	}
}
