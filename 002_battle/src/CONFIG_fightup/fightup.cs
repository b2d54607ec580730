/*
 * Loads a CSV holding a fightingmin, a fightingmax and a speed per key into a static table, and
 * serves lookups from it. A record is filled from columns 2 to 4 of a CsvReader or from an Adapter
 * by the names in Headers. CSV rows are keyed by column 0 and adapter rows by their "key" field.
 * CreateByMeta sends a per-row callback through AutoConfigMgr.UseResouce, CustomLoader does the
 * same for a TextReader the caller supplies, and CreateByLine logs and skips rows that fail. Each
 * Load overload fills cfgdict only while it is null, then calls OnDictionaryCreated.DoOnceNull,
 * and the accessors call Load first.
 */
using System;
using System.Collections.Generic;
using Common;
using System.IO;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_fightup
{
	public class fightup:MachineBase
	{
		public const string cfgfilename  = @"Assets/Config/fightup/fightup.csv";
		public readonly int fightingmin;
		public readonly int fightingmax;
		public readonly int speed;
		/// <summary>
		/// int.TryParse leaves a field at 0 when its column is empty, fractional or out of range:
		/// "12" gives 12, while "1.5" and "" give 0.
		/// </summary>
		private fightup(CsvReader csv)
		{
		int.TryParse(csv[2], out fightingmin);
		int.TryParse(csv[3], out fightingmax);
		int.TryParse(csv[4], out speed);
		WhenConstructed();
		}
		/// <summary>
		/// Reads by the names in Headers: x[2], x[3] and x[4] are fightingmin, fightingmax and
		/// speed.
		/// </summary>
		public fightup(ConfigHelper.Adapter adapter)
		{
			string[] x=Headers;
			adapter.tryGetFieldValue<int>(x[2], out fightingmin);
			adapter.tryGetFieldValue<int>(x[3], out fightingmax);
			adapter.tryGetFieldValue<int>(x[4], out speed);
		
			WhenConstructed();
		}

		static public string[] Headers
		{
			get
			{
				return new string[]{"key","remarks","fightingmin","fightingmax","speed"};
			}
		}

		/// <summary>
		/// null means not loaded. Whichever Load overload runs first fills it, and UnLoad resets
		/// it.
		/// </summary>
		private static Dictionary<string, fightup> cfgdict;
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if(null == cfgdict)
			{
				cfgdict = Create(sources);

				OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// Add throws on a repeated "key" value and nothing here catches it, so the whole build
		/// fails.
		/// </summary>
		public static Dictionary<string, fightup> Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dicts = new Dictionary<string, fightup>();
			foreach(var v in sources)
			{
				var key= v.getFieldValue("key");
				dicts.Add(key, new fightup(v));

			}

			return dicts;
		}

		/// <summary>
		/// Fields are boxed ints, so T must be int or object. For example,
		/// GetByFieldName&lt;long&gt;("SPEED", out s) matches case-insensitively, but the cast
		/// throws, so s becomes 0 and the result is false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object theValue;
			var res = true;
			if(0 == string.Compare(fieldName, "fightingmin", true)){
				theValue = this.fightingmin;
			}else if(0 == string.Compare(fieldName, "fightingmax", true)){
				theValue = this.fightingmax;
			}else if(0 == string.Compare(fieldName, "speed", true)){
				theValue = this.speed;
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

		private static fightup CreateFrom(CsvReader csv)
		{

			return new fightup(csv);
		}

		/// <summary>
		/// The row count starts at 1 after the header row. A row that throws is logged with its
		/// count and column 0, and reading continues.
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

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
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

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}

		/// <summary>
		/// Uses the same pipeline as the CreateByMeta loader, but on a reader the caller supplies.
		/// Errors raised before the first row are logged.
		/// </summary>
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
		/// 67 is only a starting capacity. A repeated column-0 key throws in Add, CreateByLine logs
		/// it, and the first row with that key stays.
		/// </summary>
		public static Dictionary<string, fightup> Create(System.IO.TextReader reader)
		{
		System.Collections.Generic.Dictionary<string, fightup> dict = new Dictionary<string, fightup>(67);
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
		/// The key predicate runs before parsing, so rejected rows are never parsed. The record
		/// predicate runs on the parsed record.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, fightup> dict, Predicate<string> keyPred, Predicate<fightup> linePred = null)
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
		/// Returns null when no predicate is given. Otherwise it returns the matching rows of
		/// cfgfilename.
		/// </summary>
		private static Dictionary<string, fightup> CreateByFilter(CsvReader csv, Dictionary<string, fightup> dict, Predicate<string> keyPred, Predicate<fightup> linePred = null)
		{
			if(null == keyPred && null == linePred)
				return null;
			
			var result = new Dictionary<string, fightup>();
			CreateByMeta((headers, lineCsv, rowCount) => 
				{
					CreateOneLine(lineCsv, result, keyPred, linePred);
				});

			return result;
		}

		public static Dictionary<string, fightup> Create()
		{
		System.Collections.Generic.Dictionary<string, fightup> dict = new Dictionary<string, fightup>(67);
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
		/// Returns the old table and clears the cache, so the next accessor reloads from the config
		/// path.
		/// </summary>
		public static Dictionary<string, fightup> UnLoad()
		{
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}

		static Action loadAction;
		/// <summary>
		/// loadAction is built once and reused. After RunNonUITask finishes, any exception it
		/// carries is logged before act is called.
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
		public static fightup GetByKey(string key)
		{
			Load();
			try
			{
				if(null == key)
					return null;
				
				fightup result;
				cfgdict.TryGetValue(key, out result);
				return result;
			}
			catch(Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		public static IEnumerable<KeyValuePair<string, fightup>> Get(Predicate<KeyValuePair<string, fightup>> match)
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

		public static IEnumerable<fightup> Values()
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
