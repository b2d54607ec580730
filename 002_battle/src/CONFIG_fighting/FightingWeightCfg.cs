/*
 * Loads a CSV of named float weights into a static table keyed by column 0 and serves lookups from
 * it. CreateByMeta passes a per-row callback to AutoConfigMgr.UseResouce, and CreateByLine feeds
 * it each record and logs rows that fail. Load fills the shared cfgdict only while it is null, and
 * every accessor calls Load first.
 */
using System;
using System.Collections.Generic;
using Common;
using FP;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_fighting
{
	public class FightingWeightCfg:MachineBase
	{
		public const string cfgfilename  = @"Assets/Config/fighting/FightingWeightCfg.csv";
		public readonly string attrName;
		public readonly float weight;
		/// <summary>
		/// float.TryParse leaves weight at 0 when column 3 is empty or not a number: "1.5" gives
		/// 1.5 and "" gives 0. Parsing follows the current culture.
		/// </summary>
		private FightingWeightCfg(CsvReader csv)
		{
		attrName = csv[2];
		float.TryParse(csv[3], out weight);
		WhenConstructed();
		}

		static public string[] Headers
		{
			get
			{
				return new string[]{"key","remarks","attrName","weight"};
			}
		}

		/// <summary>
		/// weight is stored as a boxed float, so only a T of float or object works. For example,
		/// GetByFieldName&lt;double&gt;("weight", out w) sets w to 0 and returns false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object theValue;
			var res = true;
			if(0 == string.Compare(fieldName, "attrName", true)){
				theValue = this.attrName;
			}else if(0 == string.Compare(fieldName, "weight", true)){
				theValue = this.weight;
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

		private static FightingWeightCfg CreateFrom(CsvReader csv)
		{

			return new FightingWeightCfg(csv);
		}

		/// <summary>
		/// Data rows are counted from 1, with the header row excluded. A row that throws is logged
		/// with that count and its column 0, and the loop continues.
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
		/// Returns at once for a null callback. Errors while opening the CSV or reading its headers
		/// are logged, not thrown.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(null == oneLine)
				return;

			var loader = new Action<System.IO.TextReader>(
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

			ConfigHelper.AutoConfigMgr.UseResouce(configName, loader);
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// The key predicate runs before the row is parsed and the record predicate runs after it.
		/// A row that fails either one is skipped.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, FightingWeightCfg> dict, Predicate<string> keyPred, Predicate<FightingWeightCfg> linePred = null)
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
		/// Returns null when no predicate is given. Otherwise it collects the matching rows of
		/// cfgfilename through CreateByMeta.
		/// </summary>
		private static Dictionary<string, FightingWeightCfg> CreateByFilter(CsvReader csv, Dictionary<string, FightingWeightCfg> dict, Predicate<string> keyPred, Predicate<FightingWeightCfg> linePred = null)
		{
			if(null == keyPred && null == linePred)
				return null;
			
			var result = new Dictionary<string, FightingWeightCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => 
				{
					CreateOneLine(lineCsv, result, keyPred, linePred);
				});

			return result;
		}

		/// <summary>
		/// 20 is only the starting capacity. A repeated key throws in Add, CreateByLine logs it,
		/// and the first row with that key stays.
		/// </summary>
		public static Dictionary<string, FightingWeightCfg> Create()
		{
		System.Collections.Generic.Dictionary<string, FightingWeightCfg> dict = new Dictionary<string, FightingWeightCfg>(20);
		CreateByMeta((headers, csv, rowCount) => 
			{
				var key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});

		return dict;
		}

		/// <summary>
		/// null means not loaded, and Load fills it only from null. UnLoad returns the table and
		/// resets the cache, so the next accessor reloads.
		/// </summary>
		private static Dictionary<string, FightingWeightCfg> cfgdict;
		public static void Load()
		{
			if(null == cfgdict)
			{
				cfgdict = Create();
			}
		}

		public static Dictionary<string, FightingWeightCfg> UnLoad()
		{
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}

		static Action loadAction;
		/// <summary>
		/// Runs Load through RunNonUITask and logs any exception carried in the result. It then
		/// calls act if act is not null.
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
		/// Returns null for a null or unknown key. An unknown key gives null because TryGetValue
		/// leaves result at its default.
		/// </summary>
		public static FightingWeightCfg GetByKey(string key)
		{
			Load();
			try
			{
				if(null == key)
					return null;
				
				FightingWeightCfg result;
				cfgdict.TryGetValue(key, out result);
				return result;
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<KeyValuePair<string, FightingWeightCfg>> Get(Predicate<KeyValuePair<string, FightingWeightCfg>> match)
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

		public static IEnumerable<FightingWeightCfg> Values()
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
	}
}
