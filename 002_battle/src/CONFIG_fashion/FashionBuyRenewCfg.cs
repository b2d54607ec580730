/*
 * Loads rows of a purchase and renewal CSV (key, Remarks, id, payType, Day, CoinType, Num) into a
 * static dictionary keyed by the first column. The table is read on first access and cleared by
 * UnLoad. Rows flow from AutoConfigMgr's reader through CustomLoader and CreateByLine to a per-row
 * callback, which Create uses to fill the dictionary. fashionFashionBuyRenewCfgController forwards
 * ConfigController calls to these statics.
 */
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
using System;
using System.Collections.Generic;
using System.IO;

namespace CONFIG_fashion
{
	public class FashionBuyRenewCfg : Common.MachineBase 
	{
		public const string cfgfilename = "Assets/Config/fashion/FashionBuyRenewCfg.csv";

		
		private FashionBuyRenewCfg(CsvReader csv)
		{
				 
			WhenConstructed();
		}
	
		public FashionBuyRenewCfg(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
 
			WhenConstructed();
		}
	
	
		public static	string[] Headers
		{
			get { return new[]{ "key","Remarks","id","payType","Day","CoinType","Num", }; }
		}

		/// <summary>
		/// Null means the table is not loaded. Every Load overload returns early once this is set,
		/// and UnLoad is the only member that sets it back to null.
		/// </summary>
		private static Dictionary<string, FashionBuyRenewCfg> cfgdict;
		private static Action loadAction;
	
		/// <summary>
		/// OnDictionaryCreated.DoOnceNull runs only after the field is assigned, and only on the
		/// call that actually loaded.
		/// </summary>
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if ( cfgdict != null) 
				return;
			cfgdict = Create(sources);
			OnDictionaryCreated.DoOnceNull();
		}

		public static Dictionary<string, FashionBuyRenewCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var localcfgdict = new Dictionary<string, FashionBuyRenewCfg>();
			foreach (var adapter in sources)
			{
				var key = adapter.getFieldValue("key");
				// A duplicate key makes Dictionary.Add throw, and nothing here catches it, so the
				// whole build ends.
				localcfgdict.Add(key, new FashionBuyRenewCfg(adapter));
			}
			return localcfgdict;
		}
	
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object v = null;
			var isExpected = true;
				v = default(T);
				isExpected = false;
		
			try
			{
				value = (T)v;
			}
			catch(Exception ) 
			{
				value = default(T);
				isExpected = false;
			}
			 return isExpected;
		}
		
		
		
		
	
		private static  FashionBuyRenewCfg CreateFrom(CsvReader csv)
		{
			var ret = new FashionBuyRenewCfg(csv);
		 
			return ret;
		}
		
		/// <summary>
		/// Numbers records from 1 after the header line. If the callback throws, the exception is
		/// logged with that number and the row's first field, and the loop moves on.
		/// </summary>
		private static	void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine) 
		{
			
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			string[] headers = csv.GetFieldHeaders();
			
			while (csv.ReadNextRecord())
			{
				rowCount++;
				try
				{
					 oneLine(headers, csv, rowCount);
				}
				catch(Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
				}
				
			}
		}
		
		
		
		
	
		
		/// <summary>
		/// With no callback, returns without requesting the resource. Otherwise the reader from
		/// UseResouce goes to CustomLoader.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(oneLine == null)
				return;
			ConfigHelper.AutoConfigMgr.UseResouce(
				configName                                                                                                                                
				, reader =>                                                                                                                                                    
					{
						CustomLoader(reader, oneLine);
					});
		}
		
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(FashionBuyRenewCfg.cfgfilename,oneLine);
		}
		
		/// <summary>
		/// Treats the first line as headers. Any exception outside the per-row handler is logged
		/// and not rethrown, so the result can be a partial dictionary.
		/// </summary>
		public static void CustomLoader(TextReader reader,Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (var csv = new CsvReader(reader, true)) 
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					
					CreateByLine(csv, oneLine);
				}
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}
		
		public static Dictionary<string, FashionBuyRenewCfg> Create(TextReader reader)
		{
			// 16 is an initial capacity, not a row limit.
			var result = new Dictionary<string, FashionBuyRenewCfg>(16);
			
			CustomLoader(reader,(headers, csv, rowCount) =>
				{
					var key = csv[0];
					result.Add(key, CreateFrom(csv));
				});
			return result;
		}
		
		public static void Load(TextReader reader)
		{
			if ( cfgdict != null) 
				return;
			cfgdict = Create(reader);
			OnDictionaryCreated.DoOnceNull();
		}
		
		
		
		
	
		/// <summary>
		/// Skips the row before it is built if the key filter rejects it, and after it is built if
		/// the row filter does. A duplicate key makes Add throw, and CreateByLine catches that.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, FashionBuyRenewCfg> dict, Predicate<string> keyPred, Predicate<FashionBuyRenewCfg> linePred =null)
		{
			var key = csv[0];
			if(keyPred != null && !keyPred(key))
			{
				return;
			}
			var line = CreateFrom(csv);
			if(linePred != null && !linePred(line))
			{
				return ;
			}
			dict.Add(key, line);
		}
		
		private static Dictionary<string, FashionBuyRenewCfg> CreateByFilter(CsvReader csv, Dictionary<string, FashionBuyRenewCfg> dict, Predicate<string> keyPred, Predicate<FashionBuyRenewCfg> linePred =null)
		{
			if(keyPred == null && linePred == null)
				return null;
			var result = new Dictionary<string, FashionBuyRenewCfg>();
			CreateByMeta((headers, lineCsv, rowCount) =>
				{
					CreateOneLine(lineCsv, result, keyPred, linePred);
				});
			return result;
		}
		
		public static Dictionary<string, FashionBuyRenewCfg> Create()
		{
			var result = new Dictionary<string, FashionBuyRenewCfg>(16);
			
			CreateByMeta((headers, csv, rowCount) =>
				{
					var key = csv[0];
					result.Add(key, CreateFrom(csv));
				});
			return result;
		}

		
		/// <summary>
		/// Create() returns a non-null dictionary, so once this assignment completes, later calls
		/// return at once.
		/// </summary>
		public static void Load()
		{
			if ( cfgdict != null) 
				return;
			cfgdict = Create();
			OnDictionaryCreated.DoOnceNull();
		}
	
		/// <summary>
		/// Returns the old dictionary to the caller; the next accessor calls Load and rereads the
		/// CSV.
		/// </summary>
		public static Dictionary<string, FashionBuyRenewCfg> UnLoad()
		{
			
			var tmp = cfgdict;
			cfgdict = null;
			return tmp;
		}
		
		/// <summary>
		/// Creates the Load delegate once and reuses it. act runs on completion even if the
		/// background load reported an exception.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if ( loadAction == null) 
			{
				loadAction = () => Load();
			}
			UIThreadEventMgr.RunNonUITask(loadAction, 
			(result) =>
				{
					result.doIfSomething(arg => GameDebug.LogException(arg));
					if (null != act)
					{
						act();
					}
				});
		}
		
		/// <summary>
		/// Loads on demand, then returns null both for a null key and for a key that is absent.
		/// </summary>
		public static FashionBuyRenewCfg GetByKey(string key )
		{
			Load();
			try
			{
				if (key == null )
				{
					return null;
				}
				
				FashionBuyRenewCfg ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		
		
		
		
		/// <summary>
		/// Any exception thrown by Filter is logged and turned into a null result.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, FashionBuyRenewCfg>> Get(Predicate<KeyValuePair<string, FashionBuyRenewCfg>> match )
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		
		
		
		
		
		
		/// <summary>
		/// Returns the dictionary's live key collection, which keeps showing the old table after
		/// UnLoad.
		/// </summary>
		public static IEnumerable<string> Keys()
		{
			Load();
			try
			{
				return cfgdict.Keys;
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		
		/// <summary>
		/// Same pattern as Keys, but returns the live value collection.
		/// </summary>
		public static IEnumerable<FashionBuyRenewCfg> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		
		
	}
}




namespace ConfigHelper
{
	/// <summary>
	/// Lets a ConfigController load, unload and stream this table; name is the CSV path.
	/// </summary>
	class fashionFashionBuyRenewCfgController : ConfigController
	{
		public override void Load()
		{
			CONFIG_fashion.FashionBuyRenewCfg.Load();
		}

		public override void UnLoad()
		{
			CONFIG_fashion.FashionBuyRenewCfg.UnLoad();
		}

		public override string name
		{
			get { return CONFIG_fashion.FashionBuyRenewCfg.cfgfilename; }
		}

		public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_fashion.FashionBuyRenewCfg.CreateByMeta(configName, oneLine);
		}
	}
}
