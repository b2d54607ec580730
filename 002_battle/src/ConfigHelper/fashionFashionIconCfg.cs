/*
 * Loads the fashion icon table from a CSV asset into a static dictionary keyed by the key column,
 * and builds a second index keyed by the (Gender, fashionID) pair for icon lookup. The controller
 * class forwards the config system's Load, UnLoad and CreateByMeta calls to the static members of
 * FashionIconCfg. Loading is lazy: every lookup calls Load, which fills cfgdict only while it is
 * null and then passes OnDictionaryCreated, which builds the pair index, to DoOnceNull. Rows are
 * read through AutoConfigMgr.UseResouce and CustomLoader. A row that throws is logged with its row
 * number and skipped, and the load goes on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CONFIG_fashion;
using FP;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;

namespace ConfigHelper
{
    /// <summary>
    /// Registers the table with the config system under its asset path; each override just
    /// delegates to the static loader of FashionIconCfg.
    /// </summary>
    internal class fashionFashionIconCfgController : ConfigController
    {
        public fashionFashionIconCfgController() { }

        public override void Load()
        {
			FashionIconCfg.Load();
        }

        public override void UnLoad()
        {
			FashionIconCfg.UnLoad();
        }

        public override string name { get { return "Assets/Config/fashion/FashionIconCfg.csv"; } }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            FashionIconCfg.CreateByMeta(configName, oneLine);
        }
    }
} // namespace ConfigHelper

namespace CONFIG_fashion
{
	/// <summary>
	/// One immutable row of the table; the Remarks column (index 1) appears in Headers but is never
	/// stored.
	/// </summary>
	public class FashionIconCfg : Common.MachineBase
	{
		public readonly int key;
		public readonly eSex Gender;
		public readonly int fashionID;
		public readonly string icon;
		/// <summary>
		/// Null means not loaded; every Load overload fills it only while it is null, and UnLoad
		/// sets it back to null so the next lookup reloads.
		/// </summary>
		private static Dictionary<int, FashionIconCfg> cfgdict = null;
	
		public const string cfgfilename = "Assets/Config/fashion/FashionIconCfg.csv";
		/// <summary>
		/// Reads columns by position: 0 key, 2 Gender, 3 fashionID, 4 icon. A cell that fails
		/// int.TryParse, including a null cell from ReplaceByNull, leaves that field at 0.
		/// </summary>
		private FashionIconCfg(CsvReader csv)
		{
			int.TryParse(csv[0], out key);
			Gender = EnumerationHelper.EnumParserHelper.TryParse<eSex>(csv[2]);
			int.TryParse(csv[3], out fashionID);
			icon = csv[4];
			WhenConstructed();
		}

		/// <summary>
		/// Reads by header name instead of position; the indices into Headers follow the CSV column
		/// order.
		/// </summary>
		public FashionIconCfg(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			adapter.tryGetFieldValue(headers[0], out key);
			Gender = adapter.getFieldValue<eSex>(headers[2]);
			adapter.tryGetFieldValue(headers[3], out fashionID);
			icon = adapter.getFieldValue(headers[4]);
			WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				return new []{"key","Remarks","Gender","fashionID","icon",};
			}
		}

		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		public static System.Collections.Generic.Dictionary<int, FashionIconCfg> Create(
			System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dict =
				new System.Collections.Generic.Dictionary<int, FashionIconCfg>();
			foreach (var adapterMap in sources)
			{
				// A repeated key makes Add throw, and nothing in this method catches it, so the
				// whole Create call fails.
				var key = adapterMap.getFieldValue<int>("key");
				dict.Add(key, new FashionIconCfg(adapterMap));
			}
			return dict;
		}

        /// <summary>
        /// Matches fieldName case-insensitively, so "ICON" also works. The boxed value must unbox
        /// to exactly T: GetByFieldName&lt;long&gt;("key", out v) fails the cast, is caught, and
        /// returns false with v = 0. An unknown name also returns false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
			object obj;
			var ret = true;
			if (string.Compare(fieldName, "key", true) == 0)
            {
            	obj = key;
			}
			else if (string.Compare(fieldName, "Gender", true) == 0)
            {
            	obj = Gender;
			}
			else if (string.Compare(fieldName, "fashionID", true) == 0)
            {
            	obj = fashionID;
			}
			else if (string.Compare(fieldName, "icon", true) == 0)
            {
            	obj = icon;
			}
			else
			{
				obj = default(T);
				ret = false;
			}
			try
			{
				value = (T)obj;
			}
			catch (Exception e)
			{
				value = default(T);
				ret = false;
			}
			return ret;
    	}

		private static FashionIconCfg CreateFrom(CsvReader csv)
		{
        	return new FashionIconCfg(csv);
    	}

		private static void CreateByLine(CsvReader csv, Action<String [], CsvReader, int> oneLine)
		{
			int rowCount = 0;
            // Missing trailing cells are read as null instead of throwing.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				rowCount += 1;
				try
				{
					// A throw in the row callback, such as a bad key or a duplicate Add, is logged
					// with the row number and first cell, and the loop moves on, so that row is
					// simply absent from the result.
					oneLine(headers, csv, rowCount);
				}
				catch (Exception e)
				{
					GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		public static void CreateByMeta(string configName, Action<String [], CsvReader, int> oneLine)
		{
			if (oneLine == null)
			{
				return;
			}
			// UseResouce supplies a TextReader for the named asset. The callback gets the header
			// array, the reader positioned on the current row, and the 1-based row count.
			ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
		}
        public static void CreateByMeta(Action<String [], CsvReader, int> oneLine)
        {
			CreateByMeta(cfgfilename, oneLine);
		}
		
		public static void CustomLoader(TextReader reader, Action<String [], CsvReader, int> oneLine)
		{
			try
			{
				// The second argument marks the first CSV line as a header row, so it is not
				// parsed as data.
				using (var csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
			}
		}

        public static Dictionary<int, FashionIconCfg> Create(TextReader reader)
		{
			var result = new Dictionary<int, FashionIconCfg>(12);
			CustomLoader(reader, (headers, csv, rowCount) =>
			{
				// Unlike the constructor's TryParse, Int32.Parse throws on a blank or non-numeric
				// key, and CreateByLine's handler then drops the row.
				var key = Int32.Parse(csv[0]);

				result.Add(key, CreateFrom(csv));
			});
			return result;
		}
		public static void Load(TextReader reader)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		private static void CreateOneLine(CsvReader csv, Dictionary<int, FashionIconCfg> dict
		                                  , Predicate<int> keyPred, Predicate<FashionIconCfg> linePred = null)
		{
			var key = Int32.Parse(csv[0]);
			if (keyPred != null && !keyPred(key))
			{
				return;
			}
			var settingCfg = CreateFrom(csv);
			if (linePred != null && !linePred(settingCfg))
			{
				return;
			}
			dict.Add(key,settingCfg );
		}

		private static Dictionary<int, FashionIconCfg> CreateByFilter(
			CsvReader csv, Dictionary<int, FashionIconCfg> dict
            , Predicate<int> keyPred, Predicate<FashionIconCfg> linePred = null)
		{
			if (keyPred == null && linePred == null)
			{
				return null;
			}
			var result = new Dictionary<int, FashionIconCfg>();
			CreateByMeta((headers,lineCsv, rowCount)=>
			{
				CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			return result;
		}

		public static Dictionary<int, FashionIconCfg> Create()
		{
			var result = new Dictionary<int, FashionIconCfg>(12);
			CreateByMeta((headers, csv, rowCount) =>
			{
				var key = Int32.Parse(csv[0]);

				result.Add(key, CreateFrom(csv));
			});
			return result;
		}

		public static void Load()
        {
			if (cfgdict == null)
			{
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
    	}

		/// <summary>
		/// Returns the dictionary that was loaded, or null if none was, and clears the static
		/// field.
		/// </summary>
		public static Dictionary<int, FashionIconCfg> UnLoad()
        {
			var cfg_dict = cfgdict;
			cfgdict = null;
        	return cfg_dict;
    	}

		/// <summary>
		/// Runs Load through RunNonUITask. The completion callback then logs any exception the
		/// result carries and calls act whether or not loading failed.
		/// </summary>
		public static void LoadAsyn(System.Action act)
		{
			MultiTasks.UIThreadEventMgr.RunNonUITask(() => Load(),
				result =>
				{
					result.doIfSomething(e =>
					{
						GameDebug.LogException(e);
					});
					if (act != null)
					{
						act();
					}
				});
		}
        /// <summary>
        /// Triggers a lazy load; an absent key leaves result null, so null is returned.
        /// </summary>
        public static FashionIconCfg GetByKey(int key)
		{
			Load();
			FashionIconCfg result;
			try
			{
				cfgdict.TryGetValue(key, out result);
				return result;
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
			}
			return null;
		}

		public static IEnumerable<KeyValuePair<int,FashionIconCfg>> Get(Predicate<KeyValuePair<int, FashionIconCfg>> match)
        {
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
			}
			return null;
    	}

		public static IEnumerable<int> Keys()
		{
			Load();
			try
			{
				return cfgdict.Keys;
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
			}
			return null;
		}

		public static IEnumerable<FashionIconCfg> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
			}
			return null;
		}
		/// <summary>
		/// Index by (Gender, fashionID), filled from cfgdict by OnDictionaryCreated. It keeps the
		/// first row seen for each pair.
		/// </summary>
		private static Dictionary<FP.Tuple<eSex, int>, FashionIconCfg> mapping;
		
		static FashionIconCfg()
		{
			OnDictionaryCreated = () =>
			{
				mapping = new Dictionary<FP.Tuple<eSex, int>, FashionIconCfg>(cfgdict.Count);
				foreach (var v in cfgdict.Values)
				{
					var tuple = FP.Tuple.Create(v.Gender, v.fashionID);
					// On a repeated pair, for example two rows with the same gender and fashionID
					// 5, the later row is logged as an error and skipped, so Get returns the
					// earlier one.
					if (mapping.ContainsKey(tuple))
					{
						GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR
							,"Duplicate gender fashionId pair,key={0},gender={1},fashionId={2}"
							,v.key
							,v.Gender
							,v.fashionID
							);
						continue;
					}
					mapping.Add(tuple, v);
				}
			};
		}

		/// <summary>
		/// Looks up the pair index after making sure the table is loaded; a missing pair logs a
		/// warning and returns null.
		/// </summary>
		public static FashionIconCfg Get(eSex gender, int fashionID)
		{
			Load();
			var key = FP.Tuple.Create(gender,fashionID);
			FashionIconCfg result = null;
			if (!mapping.TryGetValue(key,out result))
			{
				GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING
					,"FashionIconCfg not found,gender={0},fashionId={1}"
					,gender
					,fashionID
					);
			}
			return result;
		}
	}
}
