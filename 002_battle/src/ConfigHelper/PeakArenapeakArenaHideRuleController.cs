/*
 * Hooks the hide-rule config into the generic controller. Load and UnLoad forward to the static
 * methods, name repeats that class's file path, and CreateByMeta passes row reading for a given
 * resource name to it.
 */
using System;

namespace ConfigHelper
{
    class PeakArenapeakArenaHideRuleController : ConfigHelper.ConfigController
    {
        public PeakArenapeakArenaHideRuleController() 
        {
        }
        public override void Load()
            
        {
            CONFIG_PeakArena.peakArenaHideRule.Load();
        }
        public override void UnLoad()
        {
            CONFIG_PeakArena.peakArenaHideRule.UnLoad();
        }

        public override string name
        {
            get { return @"Assets/Config/PeakArena/peakArenaHideRule.csv"; }
        }
        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_PeakArena.peakArenaHideRule.CreateByMeta(configName, oneLine);
        }
    }
}
