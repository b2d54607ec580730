/*
 * Adapts BattleTowerConfigCfg to the ConfigController base by forwarding Load, UnLoad and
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
    class battleTowerBattleTowerConfigCfgController : ConfigController
    {
        public battleTowerBattleTowerConfigCfgController():base()
        {

        }

        public override void Load()
        {
            CONFIG_battleTower.BattleTowerConfigCfg.Load();
        }

        public override void UnLoad()
        {
            // The dictionary returned by UnLoad is dropped, which only clears the cache.
            CONFIG_battleTower.BattleTowerConfigCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                // Repeats BattleTowerConfigCfg.cfgfilename as its own literal, so both must change
                // together.
                return @"Assets/Config/battleTower/BattleTowerConfigCfg.csv";
            }
        }


        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_battleTower.BattleTowerConfigCfg.CreateByMeta(configName, oneLine);
        }
    }
}
