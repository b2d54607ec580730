/*
 * Routes the ConfigController hooks to the static IOSCpuCfg loader, so Load, UnLoad and
 * CreateByMeta act on that class's cache.
 */
namespace ConfigHelper
{
	internal class iOSCpuCfgIOSCpuCfgController : ConfigController
	{
		public iOSCpuCfgIOSCpuCfgController()
		{
		}

		public override void Load()
		{
			CONFIG_iOSCpuCfg.IOSCpuCfg.Load();
		}

		public override void UnLoad()
		{
			CONFIG_iOSCpuCfg.IOSCpuCfg.UnLoad();
		}

		public override string name
		{
			// Same path as IOSCpuCfg.cfgfilename.
			get { return "Assets/Config/iOSCpuCfg/IOSCpuCfg.csv"; }
		}

		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_iOSCpuCfg.IOSCpuCfg.CreateByMeta(configName, oneLine);
		}
	}
}
