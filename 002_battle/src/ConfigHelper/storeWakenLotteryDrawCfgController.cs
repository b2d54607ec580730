/*
 * Adapts the static load, unload and per-row entry points of WakenLotteryDrawCfg to the
 * ConfigController base, so generic config code can drive this table through instance calls.
 */
using System;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    internal class storeWakenLotteryDrawCfgController : ConfigController 
    {
        public storeWakenLotteryDrawCfgController()
            : base()
        {
        }

        public override void Load()
        {
            CONFIG_store.WakenLotteryDrawCfg.Load();
        }

        public override void UnLoad()
        {
            CONFIG_store.WakenLotteryDrawCfg.UnLoad();
        }

        /// <summary>
        /// Uses the table's resource path as the name, the same string the parameterless
        /// CreateByMeta reads.
        /// </summary>
        public override string name
        {
            get { return CONFIG_store.WakenLotteryDrawCfg.cfgfilename; }
        }

        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_store.WakenLotteryDrawCfg.CreateByMeta(configName, oneLine);
        }
    }
}
