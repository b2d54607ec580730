/*
 * Connects the role table to the ConfigController interface. Load, UnLoad and CreateByMeta forward
 * to RoleCfg's static methods, and name reports the table's CSV path.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;


namespace ConfigHelper
{
    class roleRoleCfgController : ConfigController
    {
        public override void Load()
        {
            CONFIG_role.RoleCfg.Load();
        }

        public override void UnLoad()
        {
            CONFIG_role.RoleCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                return "Assets/Config/role/RoleCfg.csv";
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_role.RoleCfg.CreateByMeta(configName, oneLine);
        }
    }
}
