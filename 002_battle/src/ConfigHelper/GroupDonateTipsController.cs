/*
 * Adapter that lets the generic ConfigController lifecycle drive the static DonateTips table. Load
 * builds the table only while it is unset, UnLoad clears it so the next Load reads the CSV again,
 * and name reports the CSV path.
 */
using System;
using UnityEngine;
using System.Resources;

namespace ConfigHelper
{
    class GroupDonateTipsController : ConfigController
    {
        public override void Load()
        {
            CONFIG_Group.DonateTips.Load();
        }
        public override void UnLoad()
        {
            CONFIG_Group.DonateTips.UnLoad();
        }

        public override string name
        {
            get { return CONFIG_Group.DonateTips.cfgfilename; }
        }

        public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            // Forwards the caller's row callback unchanged; a null oneLine makes DonateTips return
            // without opening the resource.
            CONFIG_Group.DonateTips.CreateByMeta(configName, oneLine);
        }
    }
}
