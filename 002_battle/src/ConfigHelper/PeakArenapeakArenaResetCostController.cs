/*
 * Exposes the peakArenaResetCost table through ConfigController; each override forwards load,
 * unload and per-row reading to that class's static members.
 */
using System;
using ConfigHelper;
using CONFIG_PeakArena;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    class PeakArenapeakArenaResetCostController : ConfigController
    {
        public PeakArenapeakArenaResetCostController()
        {
        }


        public override void Load()
        {
            CONFIG_PeakArena.peakArenaResetCost.Load ();
        }


        public override void UnLoad()
        {
            CONFIG_PeakArena.peakArenaResetCost.UnLoad ();
        }


        public override string name{
            get{
                // Duplicates peakArenaResetCost.cfgfilename; a change to one must be made in the
                // other.
                return "Assets/Config/PeakArena/peakArenaResetCost.csv";
            }
        }


        public override void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
        {
            peakArenaResetCost.CreateByMeta(configName, oneLine);
        }


    }
}
