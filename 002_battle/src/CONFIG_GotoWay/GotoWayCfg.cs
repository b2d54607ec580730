using System;
using System.Collections.Generic;
using System.Linq;
using LumenWorks.Framework.IO.Csv;
using System.IO;
using System.Collections;
using ConfigHelper;


namespace CONFIG_GotoWay
{
	/// <summary>
	/// 前往途径配置表
	/// </summary>
	public class GotoWayCfg :Common.MachineBase
	{
		/// <summary>
		/// cfg csv file.
		/// </summary>
		public const string cfgfilename = @"Assets/Config/GotoWay/GotoWayCfg.csv";

		/// <summary>
		///类型
		/// </summary>
		public readonly GoToType key;

		/// <summary>
		///途径对应id
		/// </summary>
		public readonly int typdId;

		/// <summary>
		///图标
		/// </summary>
		public readonly string icon;

		/// <summary>
		///界面显示途径名称
		/// </summary>
		public readonly string showName;

		/// <summary>
		///获得途径的名字
		/// </summary>
		public readonly string getName;


	
		/// <summary>
		/// loaded instance.
		/// </summary>
		static Dictionary<GoToType, GotoWayCfg> cfgdict = null;


	/// <summary>
	/// Construct with the csv reader.
	/// </summary>
	/// <param name="reader">The csv reader.</param>
		GotoWayCfg(CsvReader csv)
		{
			// The key is the enum parsed from the text in column 0. Column 1 is a comment and is
			// skipped.
			key = EnumerationHelper.EnumParserHelper.TryParse<GoToType>(csv[0]);
			// A typdId that doesn't parse leaves 0.
			int.TryParse(csv[2], out typdId);
			icon = csv[3];
			showName = csv[4];
			getName = csv[5];
			
			// This runs after all fields are set, so any hook it triggers sees a complete row.
			WhenConstructed();
		}


		/// <summary>
		/// Construct with the adapter.
		/// </summary>
		/// <param name="adapter">The data adapter.</param>
		public GotoWayCfg(Adapter adapter)
		{
			string[] headers = Headers;
			// The header indexes follow the CSV columns, so index 1 (comment) is skipped.
			key = adapter.getFieldValue<GoToType>(headers[0]);
			adapter.tryGetFieldValue(headers[2], out typdId);
			icon = adapter.getFieldValue(headers[3]);
			showName = adapter.getFieldValue(headers[4]);
			getName = adapter.getFieldValue(headers[5]);

			WhenConstructed();
		}


		/// <summary>
		/// Headers.
		/// </summary>
		public static string[] Headers {
			get{
				// Order matters: the constructors index this array by position. A new array is
				// built on every call.
				return new string[] { "key", "comment", "typdId", "icon", "showName", "getName" };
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
				OnDictionaryCreated.DoOnceNull();
			}

		}



		/// <summary>
		/// Create Config dictionary from data Adapter sources.
		/// </summary>
		/// <param name="sources">Source.</param>
		public static Dictionary<GoToType, GotoWayCfg> Create(IEnumerable<Adapter> sources) 
		{ 
			Dictionary<GoToType, GotoWayCfg> dict = new Dictionary<GoToType, GotoWayCfg>();
			foreach (var source in sources)
			{
				GoToType key = source.getFieldValue<GoToType>("key");
				// Dictionary.Add throws if two sources share the same key.
				dict.Add(key, new GotoWayCfg(source));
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
			// Field names match case-insensitively.
			if (string.Compare(fieldName, "key", true) == 0)
				fieldValue = key;
			else if (string.Compare(fieldName, "typdId", true) == 0)
				fieldValue = typdId;
			else if (string.Compare(fieldName, "icon", true) == 0)
				fieldValue = icon;
			else if (string.Compare(fieldName, "showName", true) == 0)
				fieldValue = showName;
			else if (string.Compare(fieldName, "getName", true) == 0)
				fieldValue = getName;
			else
			{
				// For an unknown name, value stays default(T) and the method returns false.
				fieldValue = default(T);
				found = false;
			}

			try
			{
				// This is an unbox or reference cast, so the key only comes back as GoToType, not
				// as int.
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
		private static GotoWayCfg CreateFrom(CsvReader csv)
		{
			return new GotoWayCfg(csv);
		}


		/// <summary>
		/// Creates the by line.
		/// </summary>
		/// <param name="csv">Csv.</param>
		/// <param name="oneLine">One line.</param>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int rowCount = 0;
			// With ReplaceByEmpty, missing trailing cells read as empty strings instead of
			// throwing.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while(csv.ReadNextRecord())
			{
				++rowCount;
				try
				{
					// A row that throws is logged with its row number and key, and reading
					// continues.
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
			
			// The resource is found by configName, and each row goes through CustomLoader. A null
			// callback reads nothing.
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
				// The first line is taken as headers, not data.
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}catch(Exception e)
			{
				// A whole-file failure is logged and swallowed. The rows already added remain.
				GameDebug.LogException(e);
			}
		}

		/// <summary>
		/// Create Config dictionary from file, same path as source.
		/// </summary>
		public static Dictionary<GoToType, GotoWayCfg> Create(System.IO.TextReader reader) 
		{ 
			Dictionary<GoToType, GotoWayCfg> result = new Dictionary<GoToType, GotoWayCfg>(33);
			CustomLoader(
				reader, 
				(headers, csv, rowCount)=>
				{
					// Two rows that parse to the same enum value make Add throw, and the later row
					// is logged and skipped.
					GoToType key = EnumerationHelper.EnumParserHelper.TryParse<GoToType>(csv[0]);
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
                  Dictionary<GoToType, GotoWayCfg> dict, 
                  Predicate<GoToType> keyPred, 
                  Predicate<GotoWayCfg> linePred = null)
		{
			// The key filter runs before the row object is built.
			GoToType key = EnumerationHelper.EnumParserHelper.TryParse<GoToType>(csv[0]);
			if(null != keyPred && !keyPred(key)) return;
			GotoWayCfg gotoWayCfg = CreateFrom(csv);
			// The line filter sees the fully built row before it is added.
			if(null != linePred && !linePred(gotoWayCfg)) return;
			dict.Add(key, gotoWayCfg);
		}
		/// <summary>
		/// Creates constom dictionary from source reader.
		/// </summary>
		/// <returns>The filter.</returns>
		/// <param name="csv">Csv.</param>
		/// <param name="dict">Dict.</param>
		/// <param name="keyPred">Key filter.</param>
		/// <param name="linePred">Line filter.</param>
		private static Dictionary<GoToType, GotoWayCfg> CreateByFilter(CsvReader csv, 
                 Dictionary<GoToType, GotoWayCfg> dict, 
                 Predicate<GoToType> keyPred, 
                 Predicate<GotoWayCfg> linePred = null)
		{
			// With neither filter given, this returns null rather than an unfiltered table.
			if(null == keyPred && null == linePred)
				return null;
			Dictionary<GoToType, GotoWayCfg> result = new Dictionary<GoToType, GotoWayCfg>();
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
		public static Dictionary<GoToType, GotoWayCfg> Create() 
		{ 
			Dictionary<GoToType, GotoWayCfg> result = new Dictionary<GoToType, GotoWayCfg>(33);
			CreateByMeta(
				(headers, csv, rowCount)=>
				{
					// This uses the same parse rule as Create(reader).
					GoToType key = EnumerationHelper.EnumParserHelper.TryParse<GoToType>(csv[0]);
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
		public static Dictionary<GoToType, GotoWayCfg> UnLoad()
		{
			// The old table goes back to the caller. The next query reloads the table.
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
			// The loader delegate is built once and reused.
			if(null == asynLoader)
			{
				asynLoader = ()=>
				{
					Load();
				};
			}
			// Load runs off the UI thread. The callback logs any exception and then always invokes
			// act.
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
		public static GotoWayCfg GetByKey(GoToType key)
		{
			// A missing key returns null and does not throw.
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				GotoWayCfg data ;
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
		public static IEnumerable<KeyValuePair<GoToType, GotoWayCfg>> Get(Predicate<KeyValuePair<GoToType, GotoWayCfg>> match)
		{
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				// The sequence is filtered over the live dictionary, not a copy.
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
		public static IEnumerable<GoToType> Keys()
		{
			Load(); //make sure it has excuted LOAD function!!!!!!!!!
			try{
				// This returns the live key collection of the current table.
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
		public static IEnumerable<GotoWayCfg> Values()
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
/// This adapts the static GotoWayCfg API to ConfigController. name is the CSV path.
/// </summary>
internal class GotoWayGotoWayCfgController : ConfigController {
    public GotoWayGotoWayCfgController()
            : base() {

    }


    public override void Load() {
        global::CONFIG_GotoWay.GotoWayCfg.Load();
    }

    public override void UnLoad() {
        global::CONFIG_GotoWay.GotoWayCfg.UnLoad();
    }

    public override string name {
        get {
            return global::CONFIG_GotoWay.GotoWayCfg.cfgfilename;
        }
    }

    public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine) {
        global::CONFIG_GotoWay.GotoWayCfg.CreateByMeta(configName, oneLine);
    }
}
				}//end of namespace ConfigHelper
