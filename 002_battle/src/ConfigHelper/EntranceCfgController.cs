/*
 * Plugs the entrance table into the generic config controller. Loading, unloading and per-row
 * reading are forwarded to EntranceCfg's static methods, and the controller's name is the table's
 * CSV path, so the loaded state lives in EntranceCfg, not here.
 */
using System;
using UnityEngine;

using LumenWorks.Framework.IO.Csv;

using CONFIG_entranceConfig;

namespace ConfigHelper
{
    internal class entranceConfigEntranceCfgController : ConfigController
    {
        #region ConfigController members

        public override void Load()
        {
            EntranceCfg.Load();
        }

        public override void UnLoad()
        {
            EntranceCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                return EntranceCfg.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            EntranceCfg.CreateByMeta(configName, oneLine);
        }

        #endregion ConfigController members
    }//end class EntranceCfgController
}
