/*
 * Adapts RewardInfoCfg to the generic ConfigController interface, forwarding load, unload and
 * per-line CSV reading to its static methods, and uses the config file path as its name.
 */
using GameFramework;
using System;

namespace ConfigHelper
{
    class RewardInfoCfgRewardInfoCfgController : ConfigController
    {
        public RewardInfoCfgRewardInfoCfgController() { } 
        public override void Load()
        {
            CONFIG_RewardInfoCfg.RewardInfoCfg.Load();
        }
        /// <summary>
        /// The dictionary that UnLoad returns is discarded here.
        /// </summary>
        public override void UnLoad()
        {
            CONFIG_RewardInfoCfg.RewardInfoCfg.UnLoad();
        }
        public override string name
        {
            get { return CONFIG_RewardInfoCfg.RewardInfoCfg.cfgfilename; }
        }
        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {

            CONFIG_RewardInfoCfg.RewardInfoCfg.CreateByMeta(configName,oneLine);
        }
    }
}
