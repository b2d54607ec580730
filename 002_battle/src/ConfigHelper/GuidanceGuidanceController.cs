using System;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;
namespace ConfigHelper {
	/// <summary>
	/// Connects the guide table to the shared config controller by forwarding load, unload
	/// and reading by config name.
	/// </summary>
	internal class GuidanceGuidanceController : ConfigController {
		public GuidanceGuidanceController() {

		}//GuidanceGuidanceController

		public override void Load() {
			CONFIG_Guidance.Guidance.Load();
		}
		public override void UnLoad() {
			CONFIG_Guidance.Guidance.UnLoad();
		}
		public override string name {
			get {
				return CONFIG_Guidance.Guidance.cfgfilename;
			}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			CONFIG_Guidance.Guidance.CreateByMeta(configName, oneLine);
		}//CreateByMeta
	}//GuidanceGuidanceController
}
