/*
 * Loads a CSV table of string values per model identifier into a static dictionary keyed by the
 * raw text of the first column. Loading follows the same pattern as the other generated tables. A
 * CSV, resource or adapter source builds a fresh dictionary, a Load overload caches it only while
 * nothing is cached, and every lookup calls Load first. No cell is parsed here, so a row can fail
 * only on its key, for example a duplicate.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_iOSCpuCfg
{
	public class IOSCpuCfg : Common.MachineBase
	{
		/// <summary>
		/// All three fields keep the cell text exactly as read, and a missing column is stored as
		/// an empty string.
		/// </summary>
		public readonly string modelId;
		public readonly string cpuModel;
		public readonly string cpuFreq;
		public const string cfgfilename = @"Assets/Config/iOSCpuCfg/IOSCpuCfg.csv";
		private static Dictionary<string, IOSCpuCfg> cfgdict;

		#region Constructor Init
		/// <summary>
		/// Columns 2 to 4 map to the fields. Column 0, the key, and column 1, the remarks, are not
		/// stored.
		/// </summary>
		private IOSCpuCfg(CsvReader csv)
		{
			modelId = csv[2];
			cpuModel = csv[3];
			cpuFreq = csv[4];
		    WhenConstructed();
		}

        public IOSCpuCfg(ConfigHelper.Adapter adapter)
        {
			var headers = Headers;
			modelId = adapter.getFieldValue(headers[2]);
			cpuModel = adapter.getFieldValue(headers[3]);
			cpuFreq = adapter.getFieldValue(headers[4]);
			WhenConstructed();
		}
		#endregion Constructor Init

		public static string[] Headers
		{
			get
			{
				return new string[] { "key", "Remarks", "modelId", "cpuModel", "cpuFreq" };
			}
		}

		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict != null)
				return;
			cfgdict = Create(sources);
			Common.MachineBase.OnDictionaryCreated.DoOnceNull();
		}

        public static Dictionary<string, IOSCpuCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
			var dict = new Dictionary<string, IOSCpuCfg>();
            foreach (var data in sources)
            {
                // The key is taken as the text of the "key" field. A repeated key makes Add throw,
                // which ends this whole build uncaught.
                var _key = data.getFieldValue("key");
				dict.Add(_key, new IOSCpuCfg(data));
            }
            return dict;
        }

		/// <summary>
		/// Every field is a string, so only T = string or T = object succeeds. Any other T fails
		/// the cast and returns false with default(T). Names are matched case-insensitively.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			bool result = true;
			if (String.Compare(fieldName, "modelId", true) == 0)
				obj = modelId;
			else if (String.Compare(fieldName, "cpuModel", true) == 0)
				obj = cpuModel;
			else if (String.Compare(fieldName, "cpuFreq", true) == 0)
				obj = cpuFreq;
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

		private static IOSCpuCfg CreateFrom(CsvReader csv)
		{
			return new IOSCpuCfg(csv);
		}

		/// <summary>
		/// A throwing row, such as a duplicate key, is logged with its 1-based data row number and
		/// its key and then skipped, so the first row with that key is kept.
		/// </summary>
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
		/// A null callback returns without reading. Otherwise the named resource is parsed through
		/// CustomLoader.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (null == oneLine)
				return ;
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => CustomLoader(reader, oneLine));
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(IOSCpuCfg.cfgfilename, oneLine);
		}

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

		public static Dictionary<string, IOSCpuCfg> Create(System.IO.TextReader reader)
		{
			// Keys are stored as read, and the dictionary uses the default string comparer.
			// Lookups are therefore exact and case-sensitive, so "abc" does not find a row keyed
			// "ABC", and surrounding spaces count.
			var result = new Dictionary<string, IOSCpuCfg>(73);
			CustomLoader(reader, (headers, csv, rowCount) =>
			{
				string _key = csv[0];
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

		/// <summary>
		/// keyPred runs on the raw key before the row object is built, and linePred runs on the
		/// built row. A row is added only when every given predicate returns true.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, IOSCpuCfg> dict, Predicate<string> keyPred,
			Predicate<IOSCpuCfg> linePred = null)
		{
			string _key = csv[0];
			if (keyPred != null && !keyPred(_key))
			{
				return;
			}
			IOSCpuCfg _cfg = CreateFrom(csv);
			if (linePred != null && !linePred(_cfg))
			{
				return;
			}
			dict.Add(_key, _cfg);
		}

		/// <summary>
		/// Returns null when both predicates are null. Otherwise it reads the configured file into
		/// a new filtered dictionary.
		/// </summary>
		private static Dictionary<string, IOSCpuCfg> CreateByFilter(CsvReader csv, Dictionary<string, IOSCpuCfg> dict, Predicate<string> keyPred,
			Predicate<IOSCpuCfg> linePred = null)
		{
			if (keyPred == null && linePred == null)
			{
				return null;
			}
			var result = new Dictionary<string, IOSCpuCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, result, keyPred, linePred));
			return result;
		}

		public static Dictionary<string, IOSCpuCfg> Create()
		{
			var result = new Dictionary<string, IOSCpuCfg>(73);
			CreateByMeta((headers, csv, rowCount) =>
			{
				string _key = csv[0];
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
		/// Hands back the cached table and clears the cache, so the next lookup reloads the file.
		/// </summary>
		public static Dictionary<string, IOSCpuCfg> UnLoad()
		{
			Dictionary<string, IOSCpuCfg> result = cfgdict;
			cfgdict = null;
			return result;
		}

		private static System.Action loadAction = null;

		/// <summary>
		/// The cached delegate runs Load in a background task. The completion callback logs any
		/// exception and then calls act.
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
		/// A null key returns null before TryGetValue, which would otherwise throw
		/// ArgumentNullException. A key with no row also returns null.
		/// </summary>
		public static IOSCpuCfg GetByKey(string key)
		{
			Load();
			try
			{
				if (key == null)
					return null;
				IOSCpuCfg r;
				cfgdict.TryGetValue(key, out r); 
				return r;
			}
			catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<KeyValuePair<string, IOSCpuCfg>> Get(Predicate<KeyValuePair<string, IOSCpuCfg>> match)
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

		public static IEnumerable<string> Keys()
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

		public static IEnumerable<IOSCpuCfg> Values()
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
