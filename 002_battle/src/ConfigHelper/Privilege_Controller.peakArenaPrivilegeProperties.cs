/*
 * Wraps the static peak arena privilege config as a ConfigController. Every override forwards to
 * CONFIG_Privilege.peakArenaPrivilegeProperties: Load, UnLoad and CreateByMeta call its methods,
 * and name gives its cfgfilename, so all state lives in that class.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using ConfigHelper;
namespace ConfigHelper
{
	internal class PrivilegepeakArenaPrivilegePropertiesController : ConfigController
	{
		public PrivilegepeakArenaPrivilegePropertiesController ()
		{}
				
		public override void Load ()
		{
			CONFIG_Privilege.peakArenaPrivilegeProperties.Load ();
		}

		public override void UnLoad ()
		{
			CONFIG_Privilege.peakArenaPrivilegeProperties.UnLoad ();
		}
		
		public override string name {
			get {
				return	CONFIG_Privilege.peakArenaPrivilegeProperties.cfgfilename ;
			}
		}
		
		public override void CreateByMeta (string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_Privilege.peakArenaPrivilegeProperties.CreateByMeta ( configName,oneLine);
		}
	}
}
