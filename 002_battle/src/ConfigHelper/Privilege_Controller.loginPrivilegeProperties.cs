/*
 * Exposes the static login privilege config as a ConfigController. Load, UnLoad and CreateByMeta
 * forward straight to CONFIG_Privilege.loginPrivilegeProperties, and name returns that class's
 * cfgfilename, so the controller holds no state of its own.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using ConfigHelper;
namespace ConfigHelper
{
	internal class PrivilegeloginPrivilegePropertiesController : ConfigController
	{
		public PrivilegeloginPrivilegePropertiesController ()
		{}
				
		public override void Load ()
		{
			CONFIG_Privilege.loginPrivilegeProperties.Load ();
		}

		public override void UnLoad ()
		{
			CONFIG_Privilege.loginPrivilegeProperties.UnLoad ();
		}
		
		public override string name {
			get {
				return	CONFIG_Privilege.loginPrivilegeProperties.cfgfilename ;
			}
		}
		
		public override void CreateByMeta (string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_Privilege.loginPrivilegeProperties.CreateByMeta ( configName,oneLine);
		}
	}
}
