/*
 * Turns the entrance table into a static map from ViewID to an entry holding one integer, built
 * either from CSV text or from adapter rows. CSV text flows from CreateByMeta or Create(reader)
 * into CustomLoader, which opens a CsvReader with a header row, and then into CreateByLine, which
 * hands each record to a callback. The callbacks parse column 0 as a ViewID name and column 2 as
 * the integer. Every Load overload fills the shared cfgdict only while it is null, UnLoad clears
 * it, and each lookup calls Load first, so the first lookup triggers loading.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;

using System.IO;
using UnityEngine;
using ConfigHelper;
using CONFIG_entranceConfig;

namespace CONFIG_entranceConfig
{
	public class EntranceCfg : Common.MachineBase
	{
		public const string cfgfilename = "Assets/Config/entranceConfig/EntranceCfg.csv";

		#region fields
		/// <summary>
		/// Holds column 2 of the row; stays 0 when that cell is not an integer, since TryParse
		/// writes 0 on failure.
		/// </summary>
		public readonly int entranceId;
		#endregion
		public static string[] Headers
		{
			get
			{
				string[] array = new string[]
				{
					"ViewIDField",
					"Remarks",
					"entranceId",
				};
				return array;
			}
		}

		/// <summary>
		/// Shared by every instance; null means not loaded, and each Load overload tests exactly
		/// that before building it.
		/// </summary>
		private static Dictionary<ViewID, EntranceCfg> cfgdict;

		/// <summary>
		/// Cached so that repeated LoadAsyn calls reuse one delegate.
		/// </summary>
		static Action loadAction;

		#region Constructors

		public EntranceCfg()
		{
		}

		EntranceCfg(CsvReader csv)
		{
			int.TryParse(csv[2], out entranceId);

			WhenConstructed();
		}
		
		public EntranceCfg(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			// Looks the value up by the header name entranceId rather than by column position as
			// the CSV constructor does.
			adapter.tryGetFieldValue(headers[2], out entranceId);
		
			WhenConstructed();
		}
		
		#endregion

		public static void Load(IEnumerable<Adapter> sources)
		{
			// A second Load does nothing until UnLoad clears the dictionary.
			if (cfgdict != null) return;
			cfgdict = Create(sources);
			OnDictionaryCreated.DoOnceNull();
		}

		public static Dictionary<ViewID, EntranceCfg> Create(IEnumerable<Adapter> sources)
		{
			var ret = new Dictionary<ViewID, EntranceCfg>();
			foreach(var adt in sources)
			{
				var __key = adt.getFieldValue<ViewID>("key");
				// A repeated key makes Add throw; the exception escapes Create, so Load leaves
				// cfgdict unassigned.
				ret.Add(__key, new EntranceCfg(adt));
			}

			return ret;
		}

		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object retval;
			bool ret = true;
			// The name match ignores case, so ENTRANCEID also hits.
			if(string.Compare(fieldName, "entranceId", true) == 0)
			{
				retval = this.entranceId;
			}
			
			else
			{
				retval = default(T);
				ret = false;
			}
			
			try
			{
				// retval is a boxed int, so only int or object as T succeed; for example, long as
				// T throws InvalidCastException, which is caught below and gives default and
				// false.
				value = (T)retval;
			}
			catch(System.Exception)
			{
				value = default(T);
				ret = false;
			}
			
			return ret;
		}

		static EntranceCfg CreateFrom(CsvReader csv)
		{
			return new EntranceCfg(csv);
		}

		/// <summary>
		/// Loops each line and yield it.
		/// </summary>
		/// <param name="oneLine">One line.</param>
		static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int count = 0;
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while(csv.ReadNextRecord())
			{
				// count is 1 for the first data row because GetFieldHeaders already consumed the
				// header line.
				++count;
				try
				{
					oneLine(headers, csv, count);
				}
				catch(Exception e)
				{
					// A failing row is logged with its number and first cell, then skipped; later
					// rows still load.
					GameDebug.LogException(e, "key name={1}, line = {0}", count, csv[0]);
				}
			}
		}

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(oneLine == null)return;
			// The file is opened by name through AutoConfigMgr, and its text reader is handed to
			// CustomLoader.
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => CustomLoader(reader, oneLine));
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				// true treats the first line as headers; the CSV reader is disposed when the using
				// block ends.
				using (var csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}
			catch(Exception e)
			{
				// Failures outside a single row are logged and swallowed, keeping whatever rows
				// were already delivered.
				GameDebug.LogException(e);
				return;
			}
		}

		public static Dictionary<ViewID, EntranceCfg> Create(System.IO.TextReader reader)
		{
			Dictionary<ViewID, EntranceCfg> result = new Dictionary<ViewID, EntranceCfg>(15);
			
			CustomLoader(reader, (headers, csv, rowCount) => 
			                 {
				// Enum.Parse throws on a name that is not a ViewID, and Add throws on a repeated
				// key; either way CreateByLine logs and skips that row, so the first row for a key
				// wins.
				var key = (ViewID)Enum.Parse(typeof(ViewID), csv[0]);
				result.Add(key, CreateFrom(csv));
			});

			return result;
		}

		public static void Load(System.IO.TextReader reader)
		{
			if(cfgdict != null)
				return;
			
			cfgdict = Create(reader);
			OnDictionaryCreated.DoOnceNull();
		}

		static void CreateOneLine(CsvReader csv, 
		                          Dictionary<ViewID, EntranceCfg> dict, 
		                          Predicate<ViewID> keyPred, 
		                          Predicate<EntranceCfg> linePred = null)
		{
			var key = (ViewID)Enum.Parse(typeof(ViewID), csv[0]);
			// keyPred runs before the entry is built, so rejected keys never reach the
			// constructor.
			if(keyPred != null && !keyPred(key))return;
			
			var line = CreateFrom(csv);
			if(linePred != null && !linePred(line))return;

			dict.Add(key, line);
		}

		static Dictionary<ViewID, EntranceCfg> CreateByFilter(CsvReader csv, 
		                                                      Dictionary<ViewID, EntranceCfg> dict, 
		                                                      Predicate<ViewID> keyPred, 
		                                                      Predicate<EntranceCfg> linePred = null)
		{
			// With neither predicate set, no reading pass is made and null is returned.
			if(keyPred == null && linePred == null)
				return null;

			var result = new Dictionary<ViewID, EntranceCfg>();
			// Reads rows from the file at cfgfilename and keeps only those that pass both
			// predicates.
			CreateByMeta((headers, lineCsv, rowCount) => 
			{
				CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			
			return result;
		}

		public static Dictionary<ViewID, EntranceCfg> Create()
		{
			Dictionary<ViewID, EntranceCfg> result = new Dictionary<ViewID, EntranceCfg>(15);

			CreateByMeta((headers, csv, rowCount) => 
			{
				var key = (ViewID)Enum.Parse(typeof(ViewID), csv[0]);
				result.Add(key, CreateFrom(csv));
			});

			return result;
		}

		public static void Load()
		{
			if(cfgdict != null)
				return;
			
			cfgdict = Create();
			OnDictionaryCreated.DoOnceNull();
		}

		public static Dictionary<ViewID, EntranceCfg> UnLoad()
		{
			var ret = cfgdict;
			// After this, the next Load or lookup rebuilds the dictionary from the file.
			cfgdict = null;
			return ret;
		}
	
		public static void LoadAsyn(Action act)
		{
			if(loadAction == null)
			{
				loadAction = () => {
					Load();
				};
			}

			// Load runs as a non-UI task; the completion callback passes result to LogException
			// through doIfSomething, then calls act if one was given.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => 
			                                         { 	
				result.doIfSomething(arg => GameDebug.LogException(arg));
				
				if(act != null)
					act();
			});
		}

		public static EntranceCfg GetByKey(ViewID key)
		{
			// The first lookup loads the whole table; TryGetValue leaves ret null for a missing
			// key.
			Load();

			try {
				EntranceCfg ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			} catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<KeyValuePair<ViewID, EntranceCfg>> Get(Predicate<KeyValuePair<ViewID, EntranceCfg>> match)
		{
			Load();

			try {
				// Any exception from filtering is logged, and null is returned instead of a
				// sequence.
				return cfgdict.Filter(match);
			} catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<ViewID> Keys()
		{
			Load();

			try {
				// Returns the dictionary's live key collection, not a copy.
				return cfgdict.Keys;
			} catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<EntranceCfg> Values()
		{
			Load();

			try {
				return cfgdict.Values;
			} catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}
	}//end class EntranceCfg
}
