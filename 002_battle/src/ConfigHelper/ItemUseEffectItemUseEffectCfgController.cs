/*
 * Connects the item-use-effect config to ConfigController: Load, UnLoad, name and CreateByMeta
 * each forward to the static ItemUseEffectCfg member of the same name, and name is its CSV path.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper {
	class  ItemUseEffectItemUseEffectCfgController : ConfigController {
		public override void Load ()
		{
			CONFIG_ItemUseEffect.ItemUseEffectCfg.Load ();
		}
		public override void UnLoad ()
		{
			CONFIG_ItemUseEffect.ItemUseEffectCfg.UnLoad ();
		}
		public override string name {
			get {
				return CONFIG_ItemUseEffect.ItemUseEffectCfg.cfgfilename;
			}
		}
		public override void CreateByMeta (string configName, Action<string[],CsvReader,int> oneLine)
		{
			CONFIG_ItemUseEffect.ItemUseEffectCfg.CreateByMeta (configName, oneLine);
		}
	}
}
