/*
 * Reads the FortuneDrop CSV table into one static dictionary keyed by each row's first column. The
 * table is built lazily and then serves every lookup. Rows can come from the resource named by
 * cfgfilename, from a caller's TextReader, or from ConfigHelper adapters, and each path fills the
 * private cfgdict field. Every reader method calls Load first, so callers need no setup step.
 * UnLoad clears the field, so the next read rebuilds it. A row that fails is logged and skipped,
 * and the rest of the load goes on.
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
	public class FortuneDrop : MachineBase
	{
		#region cfgdefine		
		public const string cfgfilename = @"Assets/Config/battle/FortuneDrop.csv";
		
		public readonly string id;
		public readonly string drop;
		/// <summary>
		/// Shared by all lookups. Null means the table is not loaded, which is the only case in
		/// which a Load overload builds it.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, FortuneDrop> cfgdict;
		/// <summary>
		/// Column 0 is the dictionary key and column 1 is Remarks, so the data starts at column 2.
		/// A row with too few columns gives null here, because the reader replaces missing fields
		/// with null.
		/// </summary>
		private FortuneDrop(CsvReader csv)
		{
			this.id = csv[2];
			this.drop = csv[3];
			WhenConstructed();
		}
		
		/// <summary>
		/// Values are read by header name (headers[2] is "id", headers[3] is "drop"), so the
		/// adapter's column order does not matter.
		/// </summary>
		public FortuneDrop(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			id = adapter.getFieldValue(headers[2]);
			drop = adapter.getFieldValue(headers[3]);
			WhenConstructed();
		}
		public static string[] Headers
		{
			get
			{
				return new string[]{ "Key","Remarks","id","drop" };
			}
		}
		/// <summary>
		/// Has no effect once a dictionary is cached, so new sources are ignored until UnLoad is
		/// called.
		/// </summary>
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
		/// Nothing here catches errors per entry, so a duplicate key makes dict.Add throw and the
		/// whole call fails.
		/// </summary>
		public static Dictionary<string, FortuneDrop> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary<string, FortuneDrop> dict = new Dictionary<string, FortuneDrop>();
			foreach (var source in sources)
			{
				var key = source.getFieldValue("key");
				dict.Add(key, new FortuneDrop(source));
			}
			return dict;
		}
		#endregion //cfgdefine
		#region cfgget
		/// <summary>
		/// Field names match without regard to case, so "ID" finds id. An unknown name returns
		/// false with default(T). A failed cast, such as asking for int from the string drop field,
		/// is caught and also returns false with default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			var succeed = true;
			if(string.Compare(fieldName,"id",true) ==0)
			{
				obj = this.id;
			}
			else if(string.Compare(fieldName,"drop",true) ==0)
			{
				obj = this.drop;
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
		private static FortuneDrop CreateFrom(CsvReader csv)
		{
			return new FortuneDrop(csv);
		}

		/// <summary>
		/// rowCount counts data rows only, since GetFieldHeaders has already consumed the header
		/// line, so the first record is row 1. If oneLine throws, for example when dict.Add meets a
		/// second row keyed "a", the exception is logged with that row number and column 0, and the
		/// loop moves on. The first "a" row stays in the dictionary.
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
		/// A failure outside the per-row handler, such as reading the header line, is logged and
		/// swallowed here. The caller's dictionary keeps any rows already added.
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

		public static System.Collections.Generic.Dictionary<string, FortuneDrop> Create(TextReader reader)
		{
			// Sets only the starting capacity; more rows simply make the dictionary grow.
			const int DICTIONARY_NUMBER = 94;
			var dict = new Dictionary<string, FortuneDrop>(DICTIONARY_NUMBER);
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
		static void CreateOneLine(CsvReader csv, Dictionary<string, FortuneDrop> dict, Predicate<string> keyPred, Predicate<FortuneDrop> linePred = null)
		{
			var key = csv[0];
			if (keyPred != null && !keyPred(key))
			{
				return;
			}
			FortuneDrop tmpTemp = CreateFrom(csv);
			if (linePred != null && !linePred(tmpTemp))
			{
				return;
			}

			dict.Add(key, tmpTemp);
		}
		/// <summary>
		/// Rereads cfgfilename into a new dictionary that keeps only the rows passing both filters,
		/// and returns null when both filters are null. keyPred runs before the row object is built
		/// and linePred runs after.
		/// </summary>
		static Dictionary<string, FortuneDrop> CreateByFilter(CsvReader csv, Dictionary<string, FortuneDrop> dict, Predicate<string> keyPred, Predicate<FortuneDrop> linePred = null)
		{
			if (keyPred == null && linePred == null) { return null; }
			var dictBack = new Dictionary<string, FortuneDrop>();
			CreateByMeta(delegate(string[] headers, CsvReader lineCsv, int rowCount)
			{
				CreateOneLine(lineCsv, dictBack, keyPred, linePred);
			});
			return dictBack;
		}

		public static System.Collections.Generic.Dictionary<string, FortuneDrop> Create()
		{
			const int DICTIONARY_NUMBER = 94;
			var dict = new Dictionary<string, FortuneDrop>(DICTIONARY_NUMBER);
			CreateByMeta(delegate(string[] headers, CsvReader csv, int rowCount)
			{
				var key = csv[0];
				dict.Add(key,CreateFrom(csv));
			});
			return dict;
		}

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
		/// Returns the cached dictionary, or null if there was none, and clears the field.
		/// </summary>
		public static Dictionary<string, FortuneDrop> UnLoad()
		{
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		#endregion  cfgdictcreate
		#region dictcfggenerate
		private static Action BackgroundLoad;
		/// <summary>
		/// The Load delegate is created once and reused. Load runs on a non-UI task. When it
		/// finishes, the callback hands whatever the result carries to GameDebug.LogException and
		/// then calls act if it is not null.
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
		/// Loads the table first if needed. A null key or an absent key returns null, and an
		/// exception during the lookup is logged and also returns null.
		/// </summary>
		public static FortuneDrop GetByKey(string key)
		{
			Load();
			try
			{
				if (key == null) return null;
				FortuneDrop ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
			}
			return null;
		}

		public static System.Collections.Generic.IEnumerable<KeyValuePair<string,FortuneDrop>> Get(System.Predicate<KeyValuePair<string,FortuneDrop>> match)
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

		/// <summary>
		/// Returns a live view of the cached dictionary's keys, not a copy. After UnLoad the view
		/// still points at the old dictionary.
		/// </summary>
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
		public static System.Collections.Generic.IEnumerable<FortuneDrop> Values()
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
