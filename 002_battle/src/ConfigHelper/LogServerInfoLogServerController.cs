/*
 * Adapts the static LogServer config to ConfigController by forwarding Load, UnLoad and
 * CreateByMeta to it. Its name reports the same CSV path that LogServer.cfgfilename holds.
 */
namespace ConfigHelper
{
	using System;
	using LumenWorks.Framework.IO.Csv;
	
	internal class LogServerInfoLogServerController : ConfigController {

		public LogServerInfoLogServerController() : base() { }

		public override void Load()
		{
			CONFIG_LogServerInfo.LogServer.Load();
		}

		public override void UnLoad()
		{
			CONFIG_LogServerInfo.LogServer.UnLoad();
		}

		public override string name {
			get {
				return "Assets/Config/LogServerInfo/LogServer.csv";
			}
		}

		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_LogServerInfo.LogServer.CreateByMeta(configName, oneLine);
		}
	}

}
