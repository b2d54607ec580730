/*
 * Reads the ListenerCfg CSV table into a static dictionary keyed by column 0. Each row becomes an
 * immutable record holding string, int and float fields. The table is built lazily the first time
 * any reader method calls Load, from the resource named by cfgfilename, a TextReader or
 * ConfigHelper adapters. UnLoad clears it so the next access reloads. Rows that throw while
 * loading are logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using UnityEngine;
using FP;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_battle
{
	public class ListenerCfg : MachineBase
	{
		#region cfgdefine		
		public const string cfgfilename = @"Assets/Config/battle/ListenerCfg.csv";
		
		public readonly string id;
		public readonly int type;
		public readonly int lifeCycle;
		public readonly float lifeCycleTime;
		public readonly string triggerType;
		public readonly int targetType;
		public readonly int selectTargetType;
		public readonly string selectTargetParam;
		public readonly string arguments;
		/// <summary>
		/// Null until one of the Load overloads builds it; every query method reads from it.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, ListenerCfg> cfgdict;
		/// <summary>
		/// Numbers go through TryParse and the return value is ignored. A missing cell (null) or a
		/// bad cell therefore silently becomes 0: "abc" in the type column gives type = 0, and an
		/// empty lifeCycleTime gives 0f. String fields keep null for missing cells.
		/// </summary>
		private ListenerCfg(CsvReader csv)
		{
			this.id = csv[2];
			Int32.TryParse(csv[3], out this.type);
			Int32.TryParse(csv[4], out this.lifeCycle);
			Single.TryParse(csv[5], out this.lifeCycleTime);
			this.triggerType = csv[6];
			Int32.TryParse(csv[7], out this.targetType);
			Int32.TryParse(csv[8], out this.selectTargetType);
			this.selectTargetParam = csv[9];
			this.arguments = csv[10];
			WhenConstructed();
		}
		
		/// <summary>
		/// Numeric fields go through the adapter's tryGetFieldValue and string fields through
		/// getFieldValue. Each field is looked up by its name in Headers rather than by position.
		/// </summary>
		public ListenerCfg(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			id = adapter.getFieldValue(headers[2]);
			adapter.tryGetFieldValue(headers[3], out type);
			adapter.tryGetFieldValue(headers[4], out lifeCycle);
			adapter.tryGetFieldValue(headers[5], out lifeCycleTime);
			triggerType = adapter.getFieldValue(headers[6]);
			adapter.tryGetFieldValue(headers[7], out targetType);
			adapter.tryGetFieldValue(headers[8], out selectTargetType);
			selectTargetParam = adapter.getFieldValue(headers[9]);
			arguments = adapter.getFieldValue(headers[10]);
			WhenConstructed();
		}
		/// <summary>
		/// Returns a new array on every call, so a caller that edits the result cannot change later
		/// lookups. The indices 2 to 10 used by the adapter constructor depend on this order.
		/// </summary>
		public static string[] Headers
		{
			get
			{
				return new string[]{ "key","Remarks","id","type","lifeCycle","lifeCycleTime","triggerType","targetType","selectTargetType","selectTargetParam","arguments" };
			}
		}
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
			return;
		}
		
		/// <summary>
		/// Keys come from the adapter's "key" field. A duplicate key throws out of this loop,
		/// because dict.Add is not guarded here.
		/// </summary>
		public static Dictionary<string, ListenerCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary<string, ListenerCfg> dict = new Dictionary<string, ListenerCfg>();
			foreach (var source in sources)
			{
				var key = source.getFieldValue("key");
				dict.Add(key, new ListenerCfg(source));
			}
			return dict;
		}
		#endregion //cfgdefine
		#region cfgget
		/// <summary>
		/// The cast from object must match the stored type exactly.
		/// GetByFieldName&lt;int&gt;("type") works, but GetByFieldName&lt;long&gt;("type") fails
		/// the unboxing, is caught, and returns false with 0. GetByFieldName&lt;object&gt; succeeds
		/// for any known field.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			var succeed = true;
			if(string.Compare(fieldName,"id",true) ==0)
			{
				obj = this.id;
			}
			else if(string.Compare(fieldName,"type",true) ==0)
			{
				obj = this.type;
			}
			else if(string.Compare(fieldName,"lifeCycle",true) ==0)
			{
				obj = this.lifeCycle;
			}
			else if(string.Compare(fieldName,"lifeCycleTime",true) ==0)
			{
				obj = this.lifeCycleTime;
			}
			else if(string.Compare(fieldName,"triggerType",true) ==0)
			{
				obj = this.triggerType;
			}
			else if(string.Compare(fieldName,"targetType",true) ==0)
			{
				obj = this.targetType;
			}
			else if(string.Compare(fieldName,"selectTargetType",true) ==0)
			{
				obj = this.selectTargetType;
			}
			else if(string.Compare(fieldName,"selectTargetParam",true) ==0)
			{
				obj = this.selectTargetParam;
			}
			else if(string.Compare(fieldName,"arguments",true) ==0)
			{
				obj = this.arguments;
			}
			else
			{
				obj = default(T);
				succeed = false;
			}

			try
			{
				value = (T)obj;
			}
			catch (Exception)
			{
				T defaultValue;
				defaultValue = default(T);
				value = defaultValue;
				succeed = false;
			}
			return succeed;
		}
		#endregion //cfgget
		#region cfgdictcreate
		private static ListenerCfg CreateFrom(CsvReader csv)
		{
			return new ListenerCfg(csv);
		}

		/// <summary>
		/// Sets MissingFieldAction itself, so short rows read as null whichever reader is passed
		/// in. Row numbers start at 1 for the first data record and appear in the log next to
		/// column 0 when oneLine throws.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			var rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				++rowCount;
				try
				{
					oneLine(headers, csv, rowCount);
				}
				catch (System.Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
					continue;
				}
			}
		}

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (oneLine == null) { return; }
			ConfigHelper.AutoConfigMgr.UseResouce(configName, delegate(System.IO.TextReader reader)
			{
				CustomLoader(reader, oneLine);
			});
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// The CsvReader is created with headers on, so the first line is taken as column names.
		/// Reader-level exceptions are logged and swallowed, and the CsvReader is disposed either
		/// way.
		/// </summary>
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}

		public static System.Collections.Generic.Dictionary<string, ListenerCfg> Create(TextReader reader)
		{
			// Starting capacity only; the table can hold more rows.
			const int DICTIONARY_NUMBER = 31;
			var dict = new Dictionary<string, ListenerCfg>(DICTIONARY_NUMBER);
			CustomLoader(reader, delegate(string[] headers, CsvReader csv, int rowCount)
			{
				var key = csv[0];
				dict.Add(key,CreateFrom(csv));
			});
			return dict;
		}

		public static void Load(TextReader reader)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
			return;
		}
		/// <summary>
		/// Skips the row when keyPred rejects the key, before any object is built. Otherwise it
		/// builds the object and skips it if linePred rejects it. A duplicate key among the kept
		/// rows throws, and CreateByLine logs and skips it.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<string, ListenerCfg> dict, Predicate<string> keyPred, Predicate<ListenerCfg> linePred = null)
		{
			var key = csv[0];
			if (keyPred != null && !keyPred(key))
			{
				return;
			}
			ListenerCfg tmpTemp = CreateFrom(csv);
			if (linePred != null && !linePred(tmpTemp))
			{
				return;
			}

			dict.Add(key, tmpTemp);
		}
		/// <summary>
		/// Returns null when both filters are null. Otherwise it reads cfgfilename again into a
		/// separate dictionary and leaves cfgdict untouched.
		/// </summary>
		static Dictionary<string, ListenerCfg> CreateByFilter(CsvReader csv, Dictionary<string, ListenerCfg> dict, Predicate<string> keyPred, Predicate<ListenerCfg> linePred = null)
		{
			if (keyPred == null && linePred == null) { return null; }
			var dictBack = new Dictionary<string, ListenerCfg>();
			CreateByMeta(delegate(string[] headers, CsvReader lineCsv, int rowCount)
			{
				CreateOneLine(lineCsv, dictBack, keyPred, linePred);
			});
			return dictBack;
		}

		public static System.Collections.Generic.Dictionary<string, ListenerCfg> Create()
		{
			const int DICTIONARY_NUMBER = 31;
			var dict = new Dictionary<string, ListenerCfg>(DICTIONARY_NUMBER);
			CreateByMeta(delegate(string[] headers, CsvReader csv, int rowCount)
			{
				var key = csv[0];
				dict.Add(key,CreateFrom(csv));
			});
			return dict;
		}

		/// <summary>
		/// Builds the table only when cfgdict is null, so repeated calls are cheap.
		/// OnDictionaryCreated.DoOnceNull runs only right after a build.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null)
			{
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
			return;
		}
		/// <summary>
		/// Hands back the old dictionary, which may be null, so the caller can keep using it. The
		/// next query rebuilds from the resource.
		/// </summary>
		public static Dictionary<string, ListenerCfg> UnLoad()
		{
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		#endregion  cfgdictcreate
		#region dictcfggenerate
		private static Action BackgroundLoad;
		/// <summary>
		/// Reuses one cached delegate that calls Load off the UI thread. On completion it passes
		/// the result's payload to the exception log and then calls act when it is not null.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			BackgroundLoad = BackgroundLoad ?? (() => { Load(); });
			MultiTasks.UIThreadEventMgr.RunNonUITask(BackgroundLoad, result =>
			{
				result.doIfSomething(arg => { GameDebug.LogException(arg); });
				act ?.Invoke();
			});
		}
		/// <summary>
		/// A null key and a key not in the table both return null, so callers cannot tell the two
		/// apart.
		/// </summary>
		public static ListenerCfg GetByKey(string key)
		{
			Load();
			try
			{
				if (key == null) return null;
				ListenerCfg ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
			}
			return null;
		}

		/// <summary>
		/// Loads first, then applies match through Filter. An exception is logged and the method
		/// returns null, not an empty sequence.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<KeyValuePair<string,ListenerCfg>> Get(System.Predicate<KeyValuePair<string,ListenerCfg>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch(System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static System.Collections.Generic.IEnumerable<string> Keys()
		{
			Load();
			try
			{
				return  cfgdict.Keys;
			}
			catch(System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		/// <summary>
		/// Returns the dictionary's live value collection. Callers iterate it as-is and get null
		/// only if an exception was logged.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<ListenerCfg> Values()
		{
			Load();
			try
			{
				return  cfgdict.Values;
			}
			catch(System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		#endregion
	}
}
