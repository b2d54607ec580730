/*
 * Connects LoadingVersion to ConfigController: Load, UnLoad and CreateByMeta call its static
 * methods, and name returns the same path as LoadingVersion.cfgfilename.
 */
using System;

namespace ConfigHelper{
		#region LoadingVersionLoadingVersionController
	
		internal class LoadingVersionLoadingVersionController : ConfigController
	    {
			public LoadingVersionLoadingVersionController()
			{
			}
	
			public override void Load()
			{
				CONFIG_LoadingVersion.LoadingVersion.Load();
			}
	
			public override void UnLoad()
			{
				CONFIG_LoadingVersion.LoadingVersion.UnLoad();
			}
	
	
			public override string name{
				get{ 
					return "Assets/Config/LoadingVersion/LoadingVersion.csv";	
				}
	
			}

			/// <summary>
			/// configName is not checked against name, so the LoadingVersion row reader parses
			/// whatever resource it names.
			/// </summary>
			public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
			{
				CONFIG_LoadingVersion.LoadingVersion.CreateByMeta(configName, oneLine);
			}
		}
	#endregion
	
	
}
