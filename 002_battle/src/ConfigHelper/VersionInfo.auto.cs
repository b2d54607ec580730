/*
 * Adapts VersionInfo to the ConfigController interface: Load, UnLoad and CreateByMeta forward to
 * its static methods, and name reports the CSV path it reads.
 */
namespace ConfigHelper
{
	using System;
    using CONFIG_VersionInfo;

	internal class VersionInfoVersionInfoController : ConfigController
	{
        public override void Load()
        {
            VersionInfo.Load();
        }

        public override void UnLoad()
        {
            VersionInfo.UnLoad();
        }

        public override string name
        {
            get { return VersionInfo.cfgfilename; }
        }

        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            VersionInfo.CreateByMeta(configName, oneLine);
        }
	}	
}
