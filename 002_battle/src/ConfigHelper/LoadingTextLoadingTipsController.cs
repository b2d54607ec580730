/*
 * Exposes LoadingTips through ConfigController by forwarding Load, UnLoad and CreateByMeta to its
 * static methods; name repeats LoadingTips.cfgfilename.
 */
using System;

namespace ConfigHelper{
		#region LoadingTextLoadingTipsController
	
		internal class LoadingTextLoadingTipsController : ConfigController
	    {
			public LoadingTextLoadingTipsController()
			{
			}
	
			public override void Load()
			{
				CONFIG_LoadingText.LoadingTips.Load();
			}
	
			public override void UnLoad()
			{
				CONFIG_LoadingText.LoadingTips.UnLoad();
			}
	
	
			public override string name{
				get{ 
					return "Assets/Config/LoadingText/LoadingTips.csv";	
				}
	
			}

			/// <summary>
			/// configName passes through unchanged, so any named resource is parsed with
			/// LoadingTips' CSV row reader.
			/// </summary>
			public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
			{
				CONFIG_LoadingText.LoadingTips.CreateByMeta(configName, oneLine);
			}
		}
	#endregion
	
	
}
