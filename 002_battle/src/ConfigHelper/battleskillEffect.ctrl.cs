/*
 * Connects the battle skill-effect table to ConfigHelper's ConfigController, so generic config
 * management can load, unload and stream it; each call is passed to the static
 * CONFIG_battle.skillEffect members.
 */
using UnityEngine;
using LumenWorks.Framework.IO.Csv;
using System;

namespace ConfigHelper
{
    class battleskillEffectController : ConfigController
	{
        public battleskillEffectController() { }

		//------------------------------------------
        public override void Load()
        {
            CONFIG_battle.skillEffect.Load();
        }

		//------------------------------------------
        public override void UnLoad()
        {
            CONFIG_battle.skillEffect.UnLoad();
        }

        public override string name
        {
            // Same path as skillEffect.cfgfilename; the two strings must stay equal.
            get { return "Assets/Config/battle/skillEffect.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_battle.skillEffect.CreateByMeta(configName, oneLine);
        }
	}
}
