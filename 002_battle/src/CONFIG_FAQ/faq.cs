/*
 * Loads FAQ rows from a CSV table (key, remarks, id, FAQType, Ask, Answer) into a static
 * dictionary keyed by the first column, and serves lookups from that dictionary. Resource loading
 * runs CreateByMeta, which passes AutoConfigMgr's reader to CustomLoader; CustomLoader opens a
 * header-aware CsvReader, and CreateByLine then calls a callback for each row. Every accessor
 * calls Load first, so the table is read on first use. UnLoad clears it so that the next access
 * reads it again. FAQfaqController exposes these statics through ConfigController.
 */
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
using System;
using System.Collections.Generic;
using System.IO;

namespace CONFIG_FAQ
{
	public class faq : Common.MachineBase 
	{
		public const string cfgfilename = "Assets/Config/FAQ/faq.csv";

		
		public readonly string key;

		
		public readonly string id;

		
		public readonly int FAQType;

		
		public readonly string Ask;

		
		public readonly string Answer;

		
		/// <summary>
		/// Reads fields by position and skips column 1 (remarks). Missing fields become empty
		/// strings, so a short row gets empty text and a FAQType of 0. TryParse also leaves FAQType
		/// at 0 for non-numeric text.
		/// </summary>
		private faq(CsvReader csv)
		{
				key = csv[0];
				id = csv[2];
				int.TryParse(csv[3], out FAQType);
				Ask = csv[4];
				Answer = csv[5];
		 
			WhenConstructed();
		}
	
		/// <summary>
		/// Reads by header name, not by position, using the same Headers order, so headers[3] is
		/// "FAQType".
		/// </summary>
		public faq(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			key = adapter.getFieldValue(headers[0]);
			id = adapter.getFieldValue(headers[2]);
			adapter.tryGetFieldValue(headers[3], out FAQType);
			Ask = adapter.getFieldValue(headers[4]);
			Answer = adapter.getFieldValue(headers[5]);
 
			WhenConstructed();
		}
	
	
		/// <summary>
		/// Builds a new array on each call; its order matches the column indices used by the CSV
		/// constructor.
		/// </summary>
		public static	string[] Headers
		{
			get { return new[]{ "key","remarks","id","FAQType","Ask","Answer", }; }
		}

		/// <summary>
		/// Null means the table is not loaded. Each Load overload returns early once this is set,
		/// so only the first load fills it.
		/// </summary>
		private static Dictionary<string, faq> cfgdict;
		private static Action loadAction;
	
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if ( cfgdict != null) 
				return;
			cfgdict = Create(sources);
			OnDictionaryCreated.DoOnceNull();
		}

		public static Dictionary<string, faq> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var localcfgdict = new Dictionary<string, faq>();
			foreach (var adapter in sources)
			{
				var key = adapter.getFieldValue("key");
				// Nothing here catches exceptions, so a duplicate key makes Dictionary.Add throw
				// and ends the whole build. On the CSV path, CreateByLine catches errors row by
				// row instead.
				localcfgdict.Add(key, new faq(adapter));
			}
			return localcfgdict;
		}
	
		/// <summary>
		/// Matches the name case-insensitively and casts the boxed field to T. FAQType is a boxed
		/// int, so GetByFieldName&lt;int&gt;("faqtype", out v) returns true, while
		/// GetByFieldName&lt;long&gt; fails the cast and returns false with default. "remarks" is
		/// not stored, so it counts as unknown.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object v = null;
			var isExpected = true;
			if (String.Compare(fieldName, "key", StringComparison.CurrentCultureIgnoreCase) == 0)
			{
				v = key;
			}
			else if (String.Compare(fieldName, "id", StringComparison.CurrentCultureIgnoreCase) == 0)
			{
				v = id;
			}
			else if (String.Compare(fieldName, "FAQType", StringComparison.CurrentCultureIgnoreCase) == 0)
			{
				v = FAQType;
			}
			else if (String.Compare(fieldName, "Ask", StringComparison.CurrentCultureIgnoreCase) == 0)
			{
				v = Ask;
			}
			else if (String.Compare(fieldName, "Answer", StringComparison.CurrentCultureIgnoreCase) == 0)
			{
				v = Answer;
			}
			else 
			{
				v = default(T);
				isExpected = false;
			}
		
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
		
		
		
		
	
		private static  faq CreateFrom(CsvReader csv)
		{
			var ret = new faq(csv);
		 
			return ret;
		}
		
		/// <summary>
		/// rowCount numbers data records from 1, not counting the header line. A row whose callback
		/// throws is logged with its number and first field, and reading continues, so a duplicate
		/// key drops only that row.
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
			CreateByMeta(faq.cfgfilename,oneLine);
		}
		
		/// <summary>
		/// The true argument makes the first line the header row. Errors from opening or reading
		/// are logged and not rethrown, so callers keep whatever rows were added before the
		/// failure.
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
		
		public static Dictionary<string, faq> Create(TextReader reader)
		{
			var result = new Dictionary<string, faq>(9);
			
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
		/// The key filter runs before the row object is built; the row filter sees the finished
		/// object.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, faq> dict, Predicate<string> keyPred, Predicate<faq> linePred =null)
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
		
		private static Dictionary<string, faq> CreateByFilter(CsvReader csv, Dictionary<string, faq> dict, Predicate<string> keyPred, Predicate<faq> linePred =null)
		{
			if(keyPred == null && linePred == null)
				return null;
			var result = new Dictionary<string, faq>();
			CreateByMeta((headers, lineCsv, rowCount) =>
				{
					CreateOneLine(lineCsv, result, keyPred, linePred);
				});
			return result;
		}
		
		public static Dictionary<string, faq> Create()
		{
			var result = new Dictionary<string, faq>(9);
			
			CreateByMeta((headers, csv, rowCount) =>
				{
					var key = csv[0];
					result.Add(key, CreateFrom(csv));
				});
			return result;
		}

		
		public static void Load()
		{
			if ( cfgdict != null) 
				return;
			cfgdict = Create();
			OnDictionaryCreated.DoOnceNull();
		}
	
		/// <summary>
		/// Returns the old dictionary and clears the field, so the next accessor rereads the CSV.
		/// </summary>
		public static Dictionary<string, faq> UnLoad()
		{
			
			var tmp = cfgdict;
			cfgdict = null;
			return tmp;
		}
		
		/// <summary>
		/// Caches the Load delegate and runs it off the UI thread. On completion it logs any
		/// exception reported in result, then calls act whether or not loading succeeded.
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
		/// Returns null for a null key, and also for a missing key, since TryGetValue leaves ret
		/// null on a miss.
		/// </summary>
		public static faq GetByKey(string key )
		{
			Load();
			try
			{
				if (key == null )
				{
					return null;
				}
				
				faq ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		
		
		
		
		public static IEnumerable<KeyValuePair<string, faq>> Get(Predicate<KeyValuePair<string, faq>> match )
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
		/// Returns the live key view of the current dictionary; after UnLoad it still shows the old
		/// table.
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
		
		public static IEnumerable<faq> Values()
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
	/// Routes ConfigController members to faq's statics; name is the CSV path.
	/// </summary>
	class FAQfaqController : ConfigController
	{
		public override void Load()
		{
			CONFIG_FAQ.faq.Load();
		}

		public override void UnLoad()
		{
			CONFIG_FAQ.faq.UnLoad();
		}

		public override string name
		{
			get { return CONFIG_FAQ.faq.cfgfilename; }
		}

		public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_FAQ.faq.CreateByMeta(configName, oneLine);
		}
	}
}
