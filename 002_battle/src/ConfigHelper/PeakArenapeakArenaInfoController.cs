/*
 * Hooks the arena info config into the generic controller. Load, UnLoad and CreateByMeta forward
 * to its static methods, and name returns the same path as its cfgfilename.
 */
using System;

namespace ConfigHelper
{
    class PeakArenapeakArenaInfoController : ConfigHelper.ConfigController
    {
        public PeakArenapeakArenaInfoController() 
        {
        }
        public override void Load()
            
        {
            CONFIG_PeakArena.peakArenaInfo.Load();
        }
        public override void UnLoad()
        {
            CONFIG_PeakArena.peakArenaInfo.UnLoad();
        }

        public override string name
        {
            get { return @"Assets/Config/PeakArena/peakArenaInfo.csv"; }
        }
        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_PeakArena.peakArenaInfo.CreateByMeta(configName, oneLine);
        }
    }
}
