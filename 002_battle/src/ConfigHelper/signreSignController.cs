/*
 * Connects the re-sign table to the ConfigController interface. Load, UnLoad and CreateByMeta
 * forward to reSign's static methods, and name returns the same path as reSign.cfgfilename.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;


namespace ConfigHelper
{
    class signreSignController : ConfigController
    {
        public override void Load()
        {
            CONFIG_sign.reSign.Load();
        }

        public override void UnLoad()
        {
            CONFIG_sign.reSign.UnLoad();
        }

        public override string name
        {
            get
            {
                return "Assets/Config/sign/reSign.csv";
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_sign.reSign.CreateByMeta(configName, oneLine);
        }
    }
}
