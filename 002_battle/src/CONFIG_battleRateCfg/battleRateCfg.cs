/*
 * Reads the battleRateCfg CSV table into a static dictionary keyed by column 0, built lazily on
 * first query. It also keeps that key on each record. Unlike the battle tables, it has no adapter
 * or TextReader path and no OnDictionaryCreated call. The only source is the resource at
 * cfgfilename. UnLoad empties the cache and the next query reloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using UnityEngine;
using FP;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_battleRateCfg
{
	public class battleRateCfg : MachineBase
	{
		#region cfgdefine		
		public const string cfgfilename = @"Assets/Config/battleRateCfg/battleRateCfg.csv";
		
		/// <summary>
		/// Copied from column 0, the same value used as this record's dictionary key.
		/// </summary>
		public readonly string key;
		public readonly string id;
		public readonly float realRate;
		private static System.Collections.Generic.Dictionary<string, battleRateCfg> cfgdict;
		/// <summary>
		/// realRate is parsed with Single.TryParse and the result is ignored, so an empty or
		/// non-numeric cell gives 0f. A short row leaves id null.
		/// </summary>
		private battleRateCfg(CsvReader csv)
		{
			this.key = csv[0];
			this.id = csv[2];
			Single.TryParse(csv[3], out this.realRate);
			WhenConstructed();
		}
		public static string[] Headers
		{
			get
			{
				return new string[]{ "key","Remarks","id","realRate" };
			}
		}
		#endregion //cfgdefine
		#region cfgget
		/// <summary>
		/// Also answers "key", without regard to case. realRate is boxed as float, so asking for
		/// double fails the unboxing, is caught, and returns false with 0.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			var succeed = true;
			if(string.Compare(fieldName,"key",true) ==0)
			{
				obj = this.key;
			}
			else if(string.Compare(fieldName,"id",true) ==0)
			{
				obj = this.id;
			}
			else if(string.Compare(fieldName,"realRate",true) ==0)
			{
				obj = this.realRate;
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
		private static battleRateCfg CreateFrom(CsvReader csv)
		{
			return new battleRateCfg(csv);
		}

		/// <summary>
		/// The header line is consumed before the loop, so rowCount 1 is the first data row. A row
		/// whose handler throws, such as a duplicate key, is logged with its row number and column
		/// 0 and then skipped.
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

		/// <summary>
		/// Does the CsvReader setup inline, where the battle tables call CustomLoader. A failure to
		/// read the header or the stream is logged and leaves the caller's dictionary partly
		/// filled. A null oneLine returns before the resource is touched.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (oneLine == null) { return; }
			ConfigHelper.AutoConfigMgr.UseResouce(configName, delegate(System.IO.TextReader reader)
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
				return;
			});
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// keyPred runs on the raw column-0 string before construction, and linePred on the built
		/// object. Only rows passing both reach dict.Add.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<string, battleRateCfg> dict, Predicate<string> keyPred, Predicate<battleRateCfg> linePred = null)
		{
			var key = csv[0];
			if (keyPred != null && !keyPred(key))
			{
				return;
			}
			battleRateCfg tmpTemp = CreateFrom(csv);
			if (linePred != null && !linePred(tmpTemp))
			{
				return;
			}

			dict.Add(key, tmpTemp);
		}
		static Dictionary<string, battleRateCfg> CreateByFilter(CsvReader csv, Dictionary<string, battleRateCfg> dict, Predicate<string> keyPred, Predicate<battleRateCfg> linePred = null)
		{
			if (keyPred == null && linePred == null) { return null; }
			var dictBack = new Dictionary<string, battleRateCfg>();
			CreateByMeta(delegate(string[] headers, CsvReader lineCsv, int rowCount)
			{
				CreateOneLine(lineCsv, dictBack, keyPred, linePred);
			});
			return dictBack;
		}

		/// <summary>
		/// The capacity constant only presizes the dictionary. Duplicate keys are logged by
		/// CreateByLine and the first row is kept.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, battleRateCfg> Create()
		{
			const int DICTIONARY_NUMBER = 7;
			var dict = new Dictionary<string, battleRateCfg>(DICTIONARY_NUMBER);
			CreateByMeta(delegate(string[] headers, CsvReader csv, int rowCount)
			{
				var key = csv[0];
				dict.Add(key,CreateFrom(csv));
			});
			return dict;
		}

		/// <summary>
		/// Builds the table once while cfgdict is null. No creation callback runs afterwards.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null)
			{
				cfgdict = Create();
			}
			return;
		}
		public static Dictionary<string, battleRateCfg> UnLoad()
		{
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		#endregion  cfgdictcreate
		#region dictcfggenerate
		private static Action BackgroundLoad;
		/// <summary>
		/// One delegate is cached for Load and run off the UI thread. Afterwards any payload in the
		/// result is logged, and act runs if it was given.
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
		/// Null key, missing key and lookup exceptions all end in a null return.
		/// </summary>
		public static battleRateCfg GetByKey(string key)
		{
			Load();
			try
			{
				if (key == null) return null;
				battleRateCfg ret;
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
		/// Returns whatever Filter yields over the cached pairs, or null after a logged exception.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<KeyValuePair<string,battleRateCfg>> Get(System.Predicate<KeyValuePair<string,battleRateCfg>> match)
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
		public static System.Collections.Generic.IEnumerable<battleRateCfg> Values()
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
