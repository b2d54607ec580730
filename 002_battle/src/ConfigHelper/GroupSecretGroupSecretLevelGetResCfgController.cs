/*
 * Connects the static GroupSecretLevelGetResCfg table to the ConfigController interface. Load,
 * UnLoad and CreateByMeta are forwarded to it, and its CSV path is reported as the name.
 */
using System;
using UnityEngine;
namespace ConfigHelper
{
    internal class GroupSecretGroupSecretLevelGetResCfgController : ConfigController
    {
        public GroupSecretGroupSecretLevelGetResCfgController(){
        }

        public override void Load(){
            CONFIG_GroupSecret.GroupSecretLevelGetResCfg.Load();
        }

        public override void UnLoad(){
            // The dictionary returned by UnLoad is discarded here.
            CONFIG_GroupSecret.GroupSecretLevelGetResCfg.UnLoad();
        }
        public override string name{
            get{
                return CONFIG_GroupSecret.GroupSecretLevelGetResCfg.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine){
            CONFIG_GroupSecret.GroupSecretLevelGetResCfg.CreateByMeta(configName, oneLine);
        }
    }
}
