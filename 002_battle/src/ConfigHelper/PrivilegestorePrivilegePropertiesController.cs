/*
 * Connects the generic ConfigController hooks to the static load, unload and CreateByMeta members
 * of storePrivilegeProperties.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
	class PrivilegestorePrivilegePropertiesController : ConfigController
	{
		public override void Load()
		{
			CONFIG_Privilege.storePrivilegeProperties.Load();
		}

		public override void UnLoad()
		{
			// Discards the returned table.
			CONFIG_Privilege.storePrivilegeProperties.UnLoad();
		}

		public override string name
		{
			// Same path as storePrivilegeProperties.cfgfilename.
			get { return "Assets/Config/Privilege/storePrivilegeProperties.csv"; }
		}

		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_Privilege.storePrivilegeProperties.CreateByMeta(configName, oneLine);
		}
	}
}
