/*
 * Connects the loading-background config to ConfigController: Load, UnLoad, name and CreateByMeta
 * forward to the static LoadingBg members, and name is its CSV path.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper {
	class  LoadingTextLoadingBgController : ConfigController {
		public override void Load ()
		{
			CONFIG_LoadingText.LoadingBg.Load ();
		}
		public override void UnLoad ()
		{
			CONFIG_LoadingText.LoadingBg.UnLoad ();
		}
		public override string name {
			get {
				return CONFIG_LoadingText.LoadingBg.cfgfilename;
			}
		}
		public override void CreateByMeta (string configName, Action<string[],CsvReader,int> oneLine)
		{
			CONFIG_LoadingText.LoadingBg.CreateByMeta (configName, oneLine);
		}
	}
}
