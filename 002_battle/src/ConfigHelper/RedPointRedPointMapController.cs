/*
 * Fits RedPointMap's static loading to the ConfigController interface. Load, UnLoad and
 * CreateByMeta forward to the matching RedPointMap statics, and name reports the CSV path that
 * RedPointMap reads by default.
 */
using System;
using System.Timers;
using UnityEngine;
using CONFIG_RedPoint;
using LumenWorks.Framework.IO.Csv;


namespace ConfigHelper
{
	class RedPointRedPointMapController : ConfigController
		{
		public RedPointRedPointMapController()
			{
			
			}
		 
		public override void Load()
			{
			RedPointMap.Load();
			}

		public override void UnLoad()
			{
			RedPointMap.UnLoad();
			}

		public override string name
			{
			get
				{
				return RedPointMap.cfgfilename;
				}
			}

		public override void CreateByMeta(string configName, System.Action<string[], CsvReader, int> oneLine)
			{
			RedPointMap.CreateByMeta(configName, oneLine);
			}
		}
}
