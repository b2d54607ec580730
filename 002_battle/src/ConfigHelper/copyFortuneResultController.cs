using System;

using LumenWorks.Framework.IO.Csv;
using FP;
namespace ConfigHelper{
    /// <summary>
    /// Adapts the FortuneResult config to ConfigController, forwarding load, unload and per-line
    /// reading to its static methods under the same CSV path.
    /// </summary>
    class copyFortuneResultController : ConfigController{
		public override void Load(){
CONFIG_copy.FortuneResult.Load();
		    
}
		public override void UnLoad(){
CONFIG_copy.FortuneResult.UnLoad();
		}
        public override string name { get { return "Assets/Config/copy/FortuneResult.csv"; } }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_copy.FortuneResult.CreateByMeta(configName, oneLine);
        }
	}
}
