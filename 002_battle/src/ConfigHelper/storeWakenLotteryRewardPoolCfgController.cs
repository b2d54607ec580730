/*
 * Connects one CSV table to the ConfigController interface: Load, UnLoad and CreateByMeta forward
 * to the static members of WakenLotteryRewardPoolCfg, and name reports the same path that class
 * holds as cfgfilename.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using CONFIG_store;

namespace ConfigHelper
{
    class storeWakenLotteryRewardPoolCfgController : ConfigController
    {
        public storeWakenLotteryRewardPoolCfgController() { }

        public override void Load()
        {
            WakenLotteryRewardPoolCfg.Load();
        }

        public override void UnLoad()
        {
            // The dictionary UnLoad returns is dropped here.
            WakenLotteryRewardPoolCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                return "Assets/Config/store/WakenLotteryRewardPoolCfg.csv";
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        { 
            WakenLotteryRewardPoolCfg.CreateByMeta(configName, oneLine);
        }
    }

}
