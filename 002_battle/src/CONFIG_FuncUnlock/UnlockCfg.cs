using System;
using System.Collections.Generic;
using System.Linq;
using LumenWorks.Framework.IO.Csv;
using System.IO;
using System.Collections;
using ConfigHelper;


namespace CONFIG_FuncUnlock
{
	/// <summary>
	/// 功能解锁
	/// </summary>
	public class UnlockCfg :Common.MachineBase
	{
		/// <summary>
		/// cfg csv file.
		/// </summary>
		public const string cfgfilename = @"Assets/Config/FuncUnlock/UnlockCfg.csv";

		/// <summary>
		///id
		/// </summary>
		public readonly int id;

		/// <summary>
		///路径
		/// </summary>
		public readonly string iconPath;

		/// <summary>
		///功能名称（界面显示名称）
		/// </summary>
		public readonly string funcName;

		/// <summary>
		///功能介绍（界面显示）
		/// </summary>
		public readonly string intro;

		/// <summary>
		///？（界面显示）
		/// </summary>
		public readonly string tip;

		/// <summary>
		///打开目标界面（页签）
		/// </summary>
		public readonly string target;

		/// <summary>
		///开启等级
		/// </summary>
		public readonly int level;

		/// <summary>
		///开启vip等级
		/// </summary>
		public readonly int vipLevel;

		/// <summary>
		///副本ID
		/// </summary>
		public readonly string checkpoint;

		/// <summary>
		///优先级
		/// </summary>
		public readonly int priority;


	
		/// <summary>
		/// loaded instance.
		/// </summary>
		static Dictionary<int, UnlockCfg> cfgdict = null;


	/// <summary>
	/// Construct with the csv reader.
	/// </summary>
	/// <param name="reader">The csv reader.</param>
		UnlockCfg(CsvReader csv)
		{
			// Column 1 is the remarks column, so the constructor reads csv[0] and then skips to
			// csv[2]. An id that doesn't parse leaves 0.
			int.TryParse(csv[0], out id);
			iconPath = csv[2];
			funcName = csv[3];
			intro = csv[4];
			tip = csv[5];
			target = csv[6];
			// A level that doesn't parse leaves 0, so the feature's required level is 0.
			int.TryParse(csv[7], out level);
			// A vipLevel cell that is empty or doesn't parse becomes -1 rather than 0. Queries can
			// use that to tell "no VIP requirement" apart from VIP level 0.
			if( !int.TryParse(csv[8], out vipLevel))
			{
				vipLevel = -1;
			}
			// The checkpoint is kept as the raw string and is not parsed here.
			checkpoint = csv[9];
			int.TryParse(csv[10], out priority);
			
			// This runs after every field is assigned, so any hook it triggers sees a complete
			// row.
			WhenConstructed();
		}


		/// <summary>
		/// Construct with the adapter.
		/// </summary>
		/// <param name="adapter">The data adapter.</param>
		public UnlockCfg(Adapter adapter)
		{
			// The header indexes match the CSV column positions, so index 1 (Remarks) is skipped
			// here just as it is in the CSV constructor.
			string[] headers = Headers;
			adapter.tryGetFieldValue(headers[0], out id);
			iconPath = adapter.getFieldValue(headers[2]);
			funcName = adapter.getFieldValue(headers[3]);
			intro = adapter.getFieldValue(headers[4]);
			tip = adapter.getFieldValue(headers[5]);
			target = adapter.getFieldValue(headers[6]);
			adapter.tryGetFieldValue(headers[7], out level);
			// Unlike the CSV constructor, this path does not substitute -1 when vipLevel is
			// missing.
			adapter.tryGetFieldValue(headers[8], out vipLevel);
			checkpoint = adapter.getFieldValue(headers[9]);
			adapter.tryGetFieldValue(headers[10], out priority);

			WhenConstructed();
		}


		/// <summary>
		/// Headers.
		/// </summary>
		public static string[] Headers {
			get{
				// Order matters: the constructors index this array by position. A new array is
				// built on every call, so a caller that changes it never affects other callers.
				return new string[] { "id", "Remarks", "iconPath", "funcName", "intro", "tip", "target", "level", "vipLevel", "checkpoint", "priority" };
			}
		}

		/// <summary>
		/// Load (Config Manager Use Function).
		/// </summary>
		/// <param name="sources">Sources.</param>
		public static void Load(IEnumerable<Adapter> sources)
		{	

			// The table loads only once. Later calls keep the cached table until UnLoad clears it.
			if(null == cfgdict)
			{
				cfgdict = Create(sources);
				// This runs only when the dictionary is first created, not on every Load call.
				OnDictionaryCreated.DoOnceNull();
			}

		}



		/// <summary>
		/// Create Config dictionary from data Adapter sources.
		/// </summary>
		/// <param name="sources">Source.</param>
		public static Dictionary<int, UnlockCfg> Create(IEnumerable<Adapter> sources) 
		{ 
			Dictionary<int, UnlockCfg> dict = new Dictionary<int, UnlockCfg>();
			foreach (var source in sources)
			{
				int key = source.getFieldValue<int>(Headers[0]);
				// Dictionary.Add throws on a duplicate key, so every source must carry a distinct
				// "id".
				dict.Add(key, new UnlockCfg(source));
			}
			return dict;
		}

		/// <summary>
		/// 指定字段值 field to value.
		/// </summary>
		/// <param name="fieldName">fields name string.</param>
		/// <param name="value">will be given field's value.
		/// 	Default(T) if return false.
		/// </param>
		/// <typeparam name="T">value type</typeparam>
		/// <returns>True when success. When fieldName not exist or value type 
		/// 	is not T. return false.
		/// </returns>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object fieldValue;
			bool found = true;
			// Field names match case-insensitively, so "LEVEL" and "level" both return level.
			if (string.Compare(fieldName, "id", true) == 0)
				fieldValue = id;
			else if (string.Compare(fieldName, "iconPath", true) == 0)
				fieldValue = iconPath;
			else if (string.Compare(fieldName, "funcName", true) == 0)
				fieldValue = funcName;
			else if (string.Compare(fieldName, "intro", true) == 0)
				fieldValue = intro;
			else if (string.Compare(fieldName, "tip", true) == 0)
				fieldValue = tip;
			else if (string.Compare(fieldName, "target", true) == 0)
				fieldValue = target;
			else if (string.Compare(fieldName, "level", true) == 0)
				fieldValue = level;
			else if (string.Compare(fieldName, "vipLevel", true) == 0)
				fieldValue = vipLevel;
			else if (string.Compare(fieldName, "checkpoint", true) == 0)
				fieldValue = checkpoint;
			else if (string.Compare(fieldName, "priority", true) == 0)
				fieldValue = priority;
			else
			{
				// For an unknown name, value stays default(T) and the method returns false.
				fieldValue = default(T);
				found = false;
			}

			try
			{
				// The cast is an unbox, not a conversion. Asking for an int field as long fails
				// and returns false with default(T).
				value = (T)fieldValue;
			}
			catch (Exception)
			{
				value = default(T);
				found = false;
			}
			return found;
		}




		/// <summary>
		/// Creates from csv reader.
		/// </summary>
		/// <returns>The from.</returns>
		private static UnlockCfg CreateFrom(CsvReader csv)
		{
			return new UnlockCfg(csv);
		}


		/// <summary>
		/// Creates the by line.
		/// </summary>
		/// <param name="csv">Csv.</param>
		/// <param name="oneLine">One line.</param>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int rowCount = 0;
			// With ReplaceByEmpty, a short row yields empty strings for its missing cells instead
			// of throwing. This is why the TryParse fallbacks apply.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while(csv.ReadNextRecord())
			{
				++rowCount;
				try
				{
					// Each row is isolated: a row that throws, for example on a duplicate key, is
					// logged with its row number and key, and reading continues with the next row.
					oneLine(headers, csv, rowCount);
				}
				catch(Exception e)
				{
					GameDebug.LogException (e, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}

		/// <summary>
		/// Creates dictionary by meta struct from file.
		/// </summary>
		/// <param name="configName">Config name.</param>
		/// <param name="oneLine">One line.</param>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(null == oneLine)
				return;
			
			// The resource is looked up by configName, and each row goes through CustomLoader with
			// the given callback. A null callback reads nothing.
			AutoConfigMgr.UseResouce(
				configName,
				(reader)=>{CustomLoader(reader, oneLine);}
			);
		}
		/// <summary>
		/// Creates by code meta.
		/// </summary>
		/// <param name="oneLine">Each reading a line call it, execute operation..</param>
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}


		/// <summary>
		/// Custom the loader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		/// <param name="oneLine">One line.</param>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try{
				// The second argument true means the first CSV line is the header row, so rowCount
				// starts at the first data row.
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}catch(Exception e)
			{
				// A failure while opening or reading the whole file is logged and swallowed. The
				// caller then gets whatever rows were added before the failure.
				GameDebug.LogException(e);
			}
		}

		/// <summary>
		/// Create Config dictionary from file, same path as source.
		/// </summary>
		public static Dictionary<int, UnlockCfg> Create(System.IO.TextReader reader) 
		{ 
			Dictionary<int, UnlockCfg> result = new Dictionary<int, UnlockCfg>(5);
			CustomLoader(
				reader, 
				(headers, csv, rowCount)=>
				{
					// int.Parse throws on a blank or non-numeric id. That row is logged and
					// skipped by CreateByLine, and the other rows still load.
					int key = int.Parse(csv[0]);
					result.Add(key, CreateFrom(csv));
				}
			);
			return result;
		}



		/// <summary>
		/// Load the specified reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static void Load(System.IO.TextReader reader) 
		{ 

			if(null == cfgdict)
			{
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}

		}





		/// <summary>
		/// Creates constom by one line.
		/// </summary>
		/// <param name="csv">Csv.</param>
		/// <param name="dict">Dict.</param>
		/// <param name="keyPred">Key filter.</param>
		/// <param name="linePred">Line filter.</param>
		private static void CreateOneLine(CsvReader csv, 
                  Dictionary<int, UnlockCfg> dict, 
                  Predicate<int> keyPred, 
                  Predicate<UnlockCfg> linePred = null)
		{
			// The key filter runs before the row object is built, so rejected keys cost no
			// construction.
			int key = int.Parse(csv[0]);
			if(null != keyPred && !keyPred(key)) return;
			UnlockCfg unlockCfg = CreateFrom(csv);
			// The line filter sees the fully built row. A duplicate key that passes both filters
			// makes Add throw, and that row is logged.
			if(null != linePred && !linePred(unlockCfg)) return;
			dict.Add(key, unlockCfg);
		}
		/// <summary>
		/// Creates constom dictionary from source reader.
		/// </summary>
		/// <returns>The filter.</returns>
		/// <param name="csv">Csv.</param>
		/// <param name="dict">Dict.</param>
		/// <param name="keyPred">Key filter.</param>
		/// <param name="linePred">Line filter.</param>
		private static Dictionary<int, UnlockCfg> CreateByFilter(CsvReader csv, 
                 Dictionary<int, UnlockCfg> dict, 
                 Predicate<int> keyPred, 
                 Predicate<UnlockCfg> linePred = null)
		{
			// With neither filter given, this returns null rather than an unfiltered table.
			if(null == keyPred && null == linePred)
				return null;
			Dictionary<int, UnlockCfg> result = new Dictionary<int, UnlockCfg>();
			CreateByMeta(
				(headers, lineCsv, rowCount)=>
				{
					CreateOneLine(lineCsv, result, keyPred, linePred);
				}
			);
			return result;
		}



		/// <summary>
		/// Create the dictionary by internal temperate string(static transform).
		/// </summary>
		public static Dictionary<int, UnlockCfg> Create() 
		{ 
			Dictionary<int, UnlockCfg> result = new Dictionary<int, UnlockCfg>(5);
			CreateByMeta(
				(headers, csv, rowCount)=>
				{
					// This is the same parse rule as Create(reader): a bad id skips only that row.
					int key = int.Parse(csv[0]);
					result.Add(key, CreateFrom(csv));
				}
			);
			return result;
		}


		/// <summary>
		/// Load this instance.
		/// </summary>
		public static void Load() 
		{ 

			// Every getter calls this, so the first query loads the table lazily on the calling
			// thread.
			if(null == cfgdict)
			{
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}

		}

		/// <summary>
		/// Unloads the dictionary. Set it to empty.
		/// </summary>
		public static Dictionary<int, UnlockCfg> UnLoad()
		{
			// The old table is handed back to the caller. The next query reloads the table from
			// the file.
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}

		static Action asynLoader = null;
		/// <summary>
		/// Loads the asyn.
		/// </summary>
		/// <param name="act">act callback is gaming sync thread</param>
		public static void LoadAsyn(Action act)
		{
			// The loader delegate is built once and reused by every later call.
			if(null == asynLoader)
			{
				asynLoader = ()=>
				{
					Load();
				};
			}
			// Load runs off the UI thread. The callback logs any exception from that load and then
			// always invokes act, even if the load failed.
			MultiTasks.UIThreadEventMgr.RunNonUITask(asynLoader, 
           		(result)=>{
					result.doIfSomething((arg)=>
					{
						GameDebug.LogException(arg);
					});
					if(null != act) act();
    			});
		}

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <returns>The key.</returns>
		/// <param name="key">Key.</param>
		public static UnlockCfg GetByKey(Int32 key)
		{
			// Load is a no-op once the table is cached. A missing key returns null and does not
			// throw.
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				UnlockCfg data ;
				cfgdict.TryGetValue(key, out data);
				return data;
			}catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

		/// <summary>
		/// Get the specified match.
		/// </summary>
		/// <param name="match">Match.</param>
		public static IEnumerable<KeyValuePair<Int32, UnlockCfg>> Get(Predicate<KeyValuePair<Int32, UnlockCfg>> match)
		{
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				// The returned sequence comes from Filter over the live dictionary, not from a
				// copy.
				return cfgdict.Filter(match);
			}catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}
		/// <summary>
		/// Keys.
		/// </summary>
		public static IEnumerable<Int32> Keys()
		{
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				// This returns the live key collection. It changes if the table is unloaded and
				// reloaded.
				return cfgdict.Keys;
			}catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}
		/// <summary>
		/// Values.
		/// </summary>
		public static IEnumerable<UnlockCfg> Values()
		{
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				return cfgdict.Values;
			}catch (Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}

	}
}

namespace ConfigHelper {
/// <summary>
/// This adapts the static UnlockCfg API to the ConfigController interface. name is the CSV path.
/// </summary>
internal class FuncUnlockUnlockCfgController : ConfigController {
    public FuncUnlockUnlockCfgController()
            : base() {

    }


    public override void Load() {
        global::CONFIG_FuncUnlock.UnlockCfg.Load();
    }

    public override void UnLoad() {
        global::CONFIG_FuncUnlock.UnlockCfg.UnLoad();
    }

    public override string name {
        get {
            return global::CONFIG_FuncUnlock.UnlockCfg.cfgfilename;
        }
    }

    public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine) {
        global::CONFIG_FuncUnlock.UnlockCfg.CreateByMeta(configName, oneLine);
    }
}
				}//end of namespace ConfigHelper



//Extensions
public static class UnlockCfgHelper
{
    /// <summary>
    /// Returns the row with the smallest level that is at least level - 1. For example, with level
    /// 10 and rows at levels 5, 9 and 12, the threshold is 9 and the result is the level-9 row. It
    /// returns null if no row reaches the threshold.
    /// </summary>
    public static CONFIG_FuncUnlock.UnlockCfg Search(int level)
    {
        var untargetLevel = level - 1;
        var configs = CONFIG_FuncUnlock.UnlockCfg.Values();
        CONFIG_FuncUnlock.UnlockCfg targetConfig = null;
        foreach (var config in configs)
        {
            if (config.level >= untargetLevel)
            {
                if (targetConfig == null)
                {
                    targetConfig = config;
                }
                else if (config.level < targetConfig.level)
                {
                    targetConfig = config;
                }
            }
        }

        return targetConfig;
    }
}
