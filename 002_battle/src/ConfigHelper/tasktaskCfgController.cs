/*
 * Exposes taskCfg through ConfigController; each override forwards to the matching static member,
 * and name repeats the path taskCfg uses as cfgfilename.
 */
using System;
using LumenWorks.Framework.IO.Csv;
using CONFIG_task;

namespace ConfigHelper
{
    class tasktaskCfgController : ConfigController
    {
        public tasktaskCfgController() { }

        public override void Load()
        {
            taskCfg.Load();
        }

        public override void UnLoad()
        {
            // The returned dictionary is discarded; the next Load rereads the table.
            taskCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                return "Assets/Config/task/taskCfg.csv";
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        { 
            taskCfg.CreateByMeta(configName, oneLine);
        }
    }

}
