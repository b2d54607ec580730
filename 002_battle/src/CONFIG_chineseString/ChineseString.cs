/*
 * Builds a static table of ChineseString records from a CSV config, keyed by column 0, and answers
 * lookups against it. A record is filled either from a CsvReader (columns 2 and 3 become cnKey and
 * value) or from an Adapter, keyed by its "key" field. CreateByMeta gives AutoConfigMgr.UseResouce
 * a loader that wraps the text in a CsvReader and passes each record to a per-row callback through
 * CreateByLine. Each Load overload fills cfgdict only while it is null and then calls
 * OnDictionaryCreated.DoOnceNull. GetByKey, Get, Keys and Values call Load first, so the table
 * loads on first use.
 */
using System;
using System.Collections.Generic;
using Common;
using System.IO;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_chineseString
{
	public class ChineseString:MachineBase
	{
		public const string cfgfilename  = @"Assets/Config/chineseString/ChineseString.csv";
		public readonly string cnKey;
		public readonly string value;
		/// <summary>
		/// Reads fields by position, not by header name. Because the readers set
		/// MissingFieldAction.ReplaceByEmpty, a short row gives empty strings instead of an error.
		/// </summary>
		private ChineseString(CsvReader csv)
		{
		cnKey = csv[2];
		value = csv[3];
		WhenConstructed();
		}

		public ChineseString(ConfigHelper.Adapter adapter)
		{
			string[] x=Headers;
			cnKey= adapter.getFieldValue(x[2]);
			value= adapter.getFieldValue(x[3]);

			WhenConstructed();
		}

		static public string[] Headers
		{
			get
			{
				return new string[]{"id","Remarks","cnKey","value"};
			}
		}

		/// <summary>
		/// This cache is shared by all accessors, and null means not loaded. Whichever Load
		/// overload runs first fills it, and it stays until UnLoad resets it.
		/// </summary>
		private static Dictionary<string, ChineseString> cfgdict;
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if(null == cfgdict)
			{
				cfgdict = Create(sources);

				OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// Dictionary.Add throws on a repeated "key" value and nothing here catches it, so one
		/// duplicate stops the whole build.
		/// </summary>
		public static Dictionary<string, ChineseString> Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dicts = new Dictionary<string, ChineseString>();
			foreach(var v in sources)
			{
				var key= v.getFieldValue("key");
				dicts.Add(key, new ChineseString(v));

			}

			return dicts;
		}

		/// <summary>
		/// Field names match case-insensitively, and the result comes from a cast, so T must be
		/// string or object. For example, GetByFieldName&lt;int&gt;("VALUE", out v) finds the
		/// field, the cast throws, v becomes 0 and the method returns false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object theValue;
			var res = true;
			if(0 == string.Compare(fieldName, "cnKey", true)){
				theValue = this.cnKey;
			}else if(0 == string.Compare(fieldName, "value", true)){
				theValue = this.value;
			}else{
				theValue = default(T);
				res = false;
			}

			try
			{
				value = (T) theValue;
			}
			catch(Exception)
			{
				value = default(T);
				res = false;
			}

			return res;
		}

		private static ChineseString CreateFrom(CsvReader csv)
		{

			return new ChineseString(csv);
		}

		/// <summary>
		/// The reader is built with headers on, so data rows are counted from 1. If one row throws,
		/// it is logged with that count and its column 0, and reading goes on.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int cnt = 0;

			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while(csv.ReadNextRecord())
			{

				++ cnt;
				try
				{
					oneLine(headers, csv, cnt);
				}
				catch(Exception e)
				{
					GameDebug.LogException(e, "key name={1}, line = {0}", cnt, csv[0]);
				}
			}

		}

		/// <summary>
		/// A null callback returns before anything is read. Errors while opening the CSV or reading
		/// its headers are logged, not thrown.
		/// </summary>
		public static void CreateByMeta(string configName, System.Action<string[], CsvReader, int> oneLine)
		{
			if(null == oneLine)
				return;

			var loader = new Action<TextReader>(
				reader => {

					try
					{
						using(var csv = new CsvReader(reader, true))
						{
							csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;

							CreateByLine(csv, oneLine);
						}
					}
					catch(Exception e)
					{
						GameDebug.LogException(e);
					}

				});

			AutoConfigMgr.UseResouce(configName, loader);
		}

		public static void CreateByMeta(System.Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}

		public static void CustomLoader(System.IO.TextReader reader, System.Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using(var csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;

					CreateByLine(csv, oneLine);
				}
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
			}
		}

		/// <summary>
		/// 173 is only the starting capacity. A repeated column-0 key makes Add throw inside the
		/// callback. CreateByLine logs it, and the first row with that key stays in the table.
		/// </summary>
		public static Dictionary<string, ChineseString> Create(System.IO.TextReader reader)
		{
		System.Collections.Generic.Dictionary<string, ChineseString> dict = new Dictionary<string, ChineseString>(173);
		CustomLoader(reader, (headers, csv, rowCount) => 
			{
				var key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});

		return dict;
		}

		public static void Load(System.IO.TextReader reader)
		{
			if(null == cfgdict)
			{
				cfgdict = Create(reader);

				OnDictionaryCreated.DoOnceNull();
			}

		}

		/// <summary>
		/// The key predicate runs before the record is built, so rejected keys are never parsed.
		/// The line predicate sees the finished record.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, ChineseString> dict, Predicate<string> keyPred, Predicate<ChineseString> linePred = null)
		{
			var key = csv[0];

			if(null != keyPred && false == keyPred(key))
				return;

			var data= CreateFrom(csv);

			if(null != linePred && false == linePred(data))
				return;

			dict.Add(key, data);
		}

		/// <summary>
		/// Returns null when both predicates are null. Otherwise it collects the matching rows of
		/// cfgfilename through CreateByMeta.
		/// </summary>
		private static Dictionary<string, ChineseString> CreateByFilter(CsvReader csv, Dictionary<string, ChineseString> dict, Predicate<string> keyPred, Predicate<ChineseString> linePred = null)
		{
			if(null == keyPred && null == linePred)
				return null;
			
			var result = new Dictionary<string, ChineseString>();
			CreateByMeta((headers, lineCsv, rowCount) => 
				{
					CreateOneLine(lineCsv, result, keyPred, linePred);
				});

			return result;
		}

		public static Dictionary<string, ChineseString> Create()
		{
		System.Collections.Generic.Dictionary<string, ChineseString> dict = new Dictionary<string, ChineseString>(173);
		CreateByMeta((headers, csv, rowCount) => 
			{
				var key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});

		return dict;
		}

		public static void Load()
		{
			if(null == cfgdict)
			{
				cfgdict = Create();

				OnDictionaryCreated.DoOnceNull();
			}

		}

		/// <summary>
		/// Returns the old table and clears the cache, so the next accessor reloads.
		/// </summary>
		public static Dictionary<string, ChineseString> UnLoad()
		{
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}

		static Action loadAction;
		/// <summary>
		/// Runs Load through RunNonUITask with one cached delegate. The completion handler logs any
		/// exception the result carries and then calls act when it is not null.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if(loadAction == null)
				loadAction = new Action(() =>
					{
					    Load();
					});

			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => {

				result.doIfSomething(
					arg =>
				{
					GameDebug.LogException(arg);
				});
				
				
				if(null!=act)
					act();
			});
		}
		
		/// <summary>
		/// Returns null for a null key and for a missing one, because TryGetValue leaves result at
		/// its default.
		/// </summary>
		public static ChineseString GetByKey(string key)
		{
			Load();
			try
			{
				if(null == key)
					return null;
				
				ChineseString result;
				cfgdict.TryGetValue(key, out result);
				return result;
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<KeyValuePair<string, ChineseString>> Get(Predicate<KeyValuePair<string, ChineseString>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<string> Keys()
		{
			Load();

			try
			{
				return cfgdict.Keys;
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<ChineseString> Values()
		{
			Load();

			try
			{
				return cfgdict.Values;
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		/// <summary>
		/// Falls back when the record is missing or its value is empty. For example, with key "k"
		/// absent it logs an error naming "k" and the default, then returns the default.
		/// </summary>
		public static string GetWithDefault(string key , string defaultValue)
		{ 
			ChineseString cs = GetByKey(key);
			if(cs != null && !string.IsNullOrEmpty(cs.value))
			{
				return cs.value;
			}
			else
			{
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "key not found in chineseString.csv:{0},use default value:{1}", key, defaultValue);
				return defaultValue;
			}
		}
	}
}
