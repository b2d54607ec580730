/*
 * Adapts the Actions config to ConfigController. Load, UnLoad and per-line reads are forwarded to
 * its static methods, and Actions.cfgfilename serves as this controller's name.
 */
using System;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;
namespace ConfigHelper {
	internal class GuidanceActionsController : ConfigController {
		public GuidanceActionsController() {

		}//GuidanceActionsController

		public override void Load() {
			CONFIG_Guidance.Actions.Load();
		}
		public override void UnLoad() {
			CONFIG_Guidance.Actions.UnLoad();
		}
		public override string name {
			get {
				return CONFIG_Guidance.Actions.cfgfilename;
			}
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			CONFIG_Guidance.Actions.CreateByMeta(configName, oneLine);
		}//CreateByMeta
	}//GuidanceActionsController
}
