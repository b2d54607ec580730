/*
 * Exposes cityPostion through ConfigController. Load, UnLoad and CreateByMeta forward to the
 * static class, and name returns the path that matches cityPostion.cfgfilename. UnLoad drops the
 * old table that cityPostion.UnLoad returns.
 */
namespace ConfigHelper
{
	using System;
	using LumenWorks.Framework.IO.Csv;
	
	internal class mainCitycityPostionController : ConfigController {

		public mainCitycityPostionController() : base() { }

		public override void Load()
		{
			CONFIG_mainCity.cityPostion.Load();
		}

		public override void UnLoad()
		{
			CONFIG_mainCity.cityPostion.UnLoad();
		}

		public override string name {
			get {
				return "Assets/Config/mainCity/cityPostion.csv";
			}
		}

		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_mainCity.cityPostion.CreateByMeta(configName, oneLine);
		}
	}

}
