/*
 * Exposes FightingGrowthTitle's static Load, UnLoad and CreateByMeta through ConfigController
 * overrides, so code holding only a ConfigController can drive this table.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using CONFIG_FightingGrowth;

namespace ConfigHelper
{
    class FightingGrowthFightingGrowthTitleController : ConfigController
    {
        public FightingGrowthFightingGrowthTitleController()
        {
        }

        public override void Load()
        {
            FightingGrowthTitle.Load();
        }

        public override void UnLoad()
        {
            FightingGrowthTitle.UnLoad();
        }

        /// <summary>
        /// This literal repeats FightingGrowthTitle.cfgfilename, so the two paths must be changed
        /// together.
        /// </summary>
        public override string name { get { return "Assets/Config/FightingGrowth/FightingGrowthTitle.csv"; } }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            FightingGrowthTitle.CreateByMeta(configName, oneLine);
        }
    }
}
