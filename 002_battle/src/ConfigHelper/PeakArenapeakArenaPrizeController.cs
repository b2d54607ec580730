/*
 * Lets generic config code load, unload and read rows of the peakArenaPrize table through
 * ConfigController; each override forwards to the matching static member of that class.
 */
using System;
using ConfigHelper;
using CONFIG_PeakArena;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    class PeakArenapeakArenaPrizeController : ConfigController
    {
        public PeakArenapeakArenaPrizeController()
        {
        }


        public override void Load()
        {
            CONFIG_PeakArena.peakArenaPrize.Load ();
        }


        public override void UnLoad()
        {
            CONFIG_PeakArena.peakArenaPrize.UnLoad ();
        }


        /// <summary>
        /// Same literal as peakArenaPrize.cfgfilename; keep them equal.
        /// </summary>
        public override string name{
            get{
                return "Assets/Config/PeakArena/peakArenaPrize.csv";
            }
        }


        public override void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
        {
            peakArenaPrize.CreateByMeta(configName, oneLine);
        }


    }
}
