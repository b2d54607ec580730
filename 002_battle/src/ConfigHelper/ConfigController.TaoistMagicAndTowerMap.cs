/*
 * Two ConfigController adapters expose the Taoist magic table and the tower map table to the
 * config helper. Each reports its CSV path as name and forwards Load, UnLoad and CreateByMeta to
 * the table's static methods, so the helper can manage both tables without knowing their row
 * types.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    using TaoistMagicData = CONFIG_TaoistMagic.TaoistMagicCfg;

    class TaoistMagicTaoistMagicCfgController : ConfigController
    {
        public override string name
        {
            get
            {
              return  TaoistMagicData.cfgfilename;
            }
        }

      

        // "Assets/Config/TaoistMagic/TaoistMagicCfg.csv"
        public override void Load()
        {
                TaoistMagicData.Load();
        }

        /// <summary>
        /// The dictionary returned by UnLoad is discarded; only the table's cached reference is
        /// cleared.
        /// </summary>
        public override void UnLoad()
        {
                TaoistMagicData.UnLoad();
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
                TaoistMagicData.CreateByMeta(configName, oneLine);
        }
    }
}

namespace ConfigHelper
{
    using CONFIG_tower;
    using towerTowerMapData = CONFIG_tower.TowerMap;

    class towerTowerMapController : ConfigController
    {
        public override string name
        {
            get
            {
              return  towerTowerMapData.cfgfilename;
            }
        }

      

        // "Assets/Config/tower/TowerMap.csv"
        public override void Load()
        {
                towerTowerMapData.Load();
        }

        /// <summary>
        /// Same forwarding as the Taoist magic controller, for the tower map table.
        /// </summary>
        public override void UnLoad()
        {
                towerTowerMapData.UnLoad();
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
                towerTowerMapData.CreateByMeta(configName, oneLine);
        }
    }
}
