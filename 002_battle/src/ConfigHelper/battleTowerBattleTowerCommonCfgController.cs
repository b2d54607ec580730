/*
 * Adapts BattleTowerCommonCfg to the ConfigController base by forwarding Load, UnLoad and
 * CreateByMeta to its static methods and reporting its CSV path as name.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace ConfigHelper
{
    /// <summary>
    /// 必须按是小写拼音的格式命名
    /// </summary>
    class battleTowerBattleTowerCommonCfgController : ConfigController
    {
        public battleTowerBattleTowerCommonCfgController():base()
        {

        }

        public override void Load()
        {
            CONFIG_battleTower.BattleTowerCommonCfg.Load();
        }

        public override void UnLoad()
        {
            // The dictionary returned by UnLoad is discarded.
            CONFIG_battleTower.BattleTowerCommonCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                // Same literal as BattleTowerCommonCfg.cfgfilename, but kept separately, so
                // changing the path means changing both.
                return @"Assets/Config/battleTower/BattleTowerCommonCfg.csv";
            }
        }


        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_battleTower.BattleTowerCommonCfg.CreateByMeta(configName, oneLine);
        }
    }
}
