/*
 * Loads a CSV table of per-model position, rotation and preview-camera values into a static
 * dictionary keyed by the integer in the first column. Rows come from a TextReader, from the
 * configured resource through ConfigHelper.AutoConfigMgr, or from ConfigHelper.Adapter records.
 * Each of these paths builds a fresh dictionary, and a Load overload stores it in cfgdict only
 * while cfgdict is null. GetByKey, Get, Keys and Values call Load first, so the table is read on
 * first use and stays cached until UnLoad clears it.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_Hero
{
	public class HeroTransformCfg : Common.MachineBase
	{
		public readonly int modelId;
		public readonly float posX;
		public readonly float posY;
		public readonly float rotation;
		public readonly float gainHeroRotation;
		public readonly float preX;
		public readonly float preY;
		public readonly float preRotation;
		public readonly string preViewCamera;
		public readonly float preViewSpeed;
		public const string cfgfilename = @"Assets/Config/Hero/heroTransformCfg.csv";
		/// <summary>
		/// A null value means no table is loaded, and the lookups then trigger Load. It is assigned
		/// only while null, and only UnLoad sets it back to null.
		/// </summary>
		private static Dictionary<int, HeroTransformCfg> cfgdict;

		#region Constructor Init
		/// <summary>
		/// Reads cells by position in Headers order. Column 0 holds the key and column 1 the
		/// remarks, and neither is stored here, so the fields start at column 2.
		/// </summary>
		private HeroTransformCfg(CsvReader csv)
		{
			// TryParse writes 0 when a cell does not parse. An empty cell, which ReplaceByEmpty
			// also supplies for a missing column, therefore loads as 0 rather than throwing.
			int.TryParse(csv[2], out modelId);
			float.TryParse(csv[3], out posX);
			float.TryParse(csv[4], out posY);
			float.TryParse(csv[5], out rotation);
			float.TryParse(csv[6], out gainHeroRotation);
			float.TryParse(csv[7], out preX);
			float.TryParse(csv[8], out preY);
			float.TryParse(csv[9], out preRotation);
			preViewCamera = csv[10];
			float.TryParse(csv[11], out preViewSpeed);
		    WhenConstructed();
		}

        public HeroTransformCfg(ConfigHelper.Adapter adapter)
        {
			var headers = Headers;
			adapter.tryGetFieldValue(headers[2], out modelId);
			adapter.tryGetFieldValue(headers[3], out posX);
			adapter.tryGetFieldValue(headers[4], out posY);
			adapter.tryGetFieldValue(headers[5], out rotation);
			adapter.tryGetFieldValue(headers[6], out gainHeroRotation);
			adapter.tryGetFieldValue(headers[7], out preX);
			adapter.tryGetFieldValue(headers[8], out preY);
			adapter.tryGetFieldValue(headers[9], out preRotation);
			preViewCamera = adapter.getFieldValue(headers[10]);
			adapter.tryGetFieldValue(headers[11], out preViewSpeed);
			WhenConstructed();
		}
		#endregion Constructor Init

		public static string[] Headers
		{
			get
			{
				return new string[] { "key", "Remarks", "modelId", "posX", "posY", "rotation", "gainHeroRotation", "preX", "preY", "preRotation", "preViewCamera", "preViewSpeed" };
			}
		}

		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict != null)
				return;
			cfgdict = Create(sources);
			Common.MachineBase.OnDictionaryCreated.DoOnceNull();
		}

        /// <summary>
        /// Dictionary.Add throws on a repeated key and nothing here catches it, so one duplicate
        /// key aborts this whole build. The CSV path instead skips only that row.
        /// </summary>
        public static Dictionary<int, HeroTransformCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
			var dict = new Dictionary<int, HeroTransformCfg>();
            foreach (var data in sources)
            {
                var _key = data.getFieldValue<int>("key");
				dict.Add(_key, new HeroTransformCfg(data));
            }
            return dict;
        }

		/// <summary>
		/// fieldName is matched case-insensitively, so "POSX" finds posX. The cast unboxes, so T
		/// must be the field's exact type or object. GetByFieldName&lt;float&gt;("posX", out v)
		/// succeeds, while GetByFieldName&lt;double&gt;("posX", out v) fails the cast and gives v =
		/// 0 and false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			bool result = true;
			if (String.Compare(fieldName, "modelId", true) == 0)
				obj = modelId;
			else if (String.Compare(fieldName, "posX", true) == 0)
				obj = posX;
			else if (String.Compare(fieldName, "posY", true) == 0)
				obj = posY;
			else if (String.Compare(fieldName, "rotation", true) == 0)
				obj = rotation;
			else if (String.Compare(fieldName, "gainHeroRotation", true) == 0)
				obj = gainHeroRotation;
			else if (String.Compare(fieldName, "preX", true) == 0)
				obj = preX;
			else if (String.Compare(fieldName, "preY", true) == 0)
				obj = preY;
			else if (String.Compare(fieldName, "preRotation", true) == 0)
				obj = preRotation;
			else if (String.Compare(fieldName, "preViewCamera", true) == 0)
				obj = preViewCamera;
			else if (String.Compare(fieldName, "preViewSpeed", true) == 0)
				obj = preViewSpeed;
			else
			{
				obj = default(T);
				result = false;
			}
			try
			{
				value = (T)obj;
			}
			catch (Exception)
			{
				value = default(T);
				result = false;
			}
			return result;
		}

		private static HeroTransformCfg CreateFrom(CsvReader csv)
		{
			return new HeroTransformCfg(csv);
		}

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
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
				catch (Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}

		/// <summary>
		/// A null callback returns at once, without opening the resource. Otherwise the resource
		/// named configName is read through CustomLoader.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (null == oneLine)
				return ;
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => CustomLoader(reader, oneLine));
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(HeroTransformCfg.cfgfilename, oneLine);
		}

		/// <summary>
		/// The CsvReader is built with headers enabled, so the first line becomes the header list
		/// and not a record. A failure outside a single row's callback, such as malformed CSV,
		/// stops reading and is logged, and the rows added so far are kept.
		/// </summary>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
			}
		}

		public static Dictionary<int, HeroTransformCfg> Create(System.IO.TextReader reader)
		{
			var result = new Dictionary<int, HeroTransformCfg>(59);
			CustomLoader(reader, (headers, csv, rowCount) =>
			{
				int _key = int.Parse(csv[0]);
				result.Add(_key, CreateFrom(csv));
			});
			return result;
		}

		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(reader);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}

		private static void CreateOneLine(CsvReader csv, Dictionary<int, HeroTransformCfg> dict, Predicate<int> keyPred,
			Predicate<HeroTransformCfg> linePred = null)
		{
			int _key = int.Parse(csv[0]);
			if (keyPred != null && !keyPred(_key))
			{
				return;
			}
			HeroTransformCfg _cfg = CreateFrom(csv);
			if (linePred != null && !linePred(_cfg))
			{
				return;
			}
			dict.Add(_key, _cfg);
		}

		/// <summary>
		/// With neither predicate given it returns null instead of the full table. Otherwise it
		/// reads the configured file and keeps the rows that pass both predicates, so keyPred k
		/// =&gt; k &gt; 100 yields only keys above 100.
		/// </summary>
		private static Dictionary<int, HeroTransformCfg> CreateByFilter(CsvReader csv, Dictionary<int, HeroTransformCfg> dict, Predicate<int> keyPred,
			Predicate<HeroTransformCfg> linePred = null)
		{
			if (keyPred == null && linePred == null)
			{
				return null;
			}
			var result = new Dictionary<int, HeroTransformCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, result, keyPred, linePred));
			return result;
		}

		public static Dictionary<int, HeroTransformCfg> Create()
		{
			var result = new Dictionary<int, HeroTransformCfg>(59);
			CreateByMeta((headers, csv, rowCount) =>
			{
				int _key = int.Parse(csv[0]);
				result.Add(_key, CreateFrom(csv));
			});
			return result;
		}

		public static void Load()
		{
			if (cfgdict == null)
			{
				cfgdict = Create();
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// Returns the cached table, or null if none is loaded, and clears the cache. The next
		/// lookup or Load then reads the file again.
		/// </summary>
		public static Dictionary<int, HeroTransformCfg> UnLoad()
		{
			Dictionary<int, HeroTransformCfg> result = cfgdict;
			cfgdict = null;
			return result;
		}

		private static System.Action loadAction = null;

		/// <summary>
		/// The load delegate is created once and then reused. The completion callback logs any
		/// exception it receives and then calls act without checking for that exception.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if (loadAction == null)
				loadAction = () => Load();
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, e =>
			{
				e.doIfSomething(arg => GameDebug.LogException(arg));
				if (act != null)
					act();
			});
		}

		/// <summary>
		/// A key with no row returns null. Because Load runs first, the first lookup can read the
		/// whole file.
		/// </summary>
		public static HeroTransformCfg GetByKey(int key)
		{
			Load();
			try
			{
				HeroTransformCfg r;
				cfgdict.TryGetValue(key, out r);
				return r;
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
				return default(HeroTransformCfg);
			}
		}

		public static IEnumerable<KeyValuePair<int, HeroTransformCfg>> Get(Predicate<KeyValuePair<int, HeroTransformCfg>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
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
				return null;
			}
		}

		public static IEnumerable<HeroTransformCfg> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}
	}
}
