//
// 暴击召唤表
// @CodeGenerator from Assets/Config/TaoistMagic/TaoistCriticalCfg.csv
//
using System;
using System.Linq;
using System.Collections.Generic;
using CONFIG_TaoistMagic;

namespace CONFIG_TaoistMagic
{
/// <summary>
/// Holds one row of the TaoistCriticalCfg table and, through its static members, a key-to-row
/// dictionary shared by every caller. Each static accessor calls Load first, so the table is read
/// on first use and read again only after UnLoad clears it.
/// </summary>
public class TaoistCriticalCfg : Common.MachineBase
{
	#region property

	public const string cfgfilename = "Assets/Config/TaoistMagic/TaoistCriticalCfg.csv";
	public readonly int key;  // key
	public readonly string spriteName;  // 皮肤
	/// <summary>
	/// Null means the table is not loaded. Each Load overload fills it only while it is null, and
	/// UnLoad sets it back to null.
	/// </summary>
	private static Dictionary<int, TaoistCriticalCfg> cfgdict = null;
	private static Action loadAction = null;
	#endregion

	#region ctor
	/// <summary>
	/// Columns are read by position: column 1 (remarks) is skipped and column 2 is taken as
	/// spriteName, so reordering the CSV columns changes which value lands here. An unparseable key
	/// leaves key at 0.
	/// </summary>
	private TaoistCriticalCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
	{
		int.TryParse(csv[0], out this.key);
		this.spriteName = csv[2];
WhenConstructed(); // 构造完成后调用
	}

	public TaoistCriticalCfg(ConfigHelper.Adapter adapter)
	{
		string[] headers = Headers;
		adapter.tryGetFieldValue(headers[0], out this.key);
		this.spriteName = adapter.getFieldValue(headers[2]);
		WhenConstructed(); // 构造完成后调用
	}
	#endregion

	/// <summary>
	/// A new array is built on each access. Index 0 and index 2 line up with the column positions
	/// the CSV constructor reads.
	/// </summary>
	public static string[] Headers
	{
		get
		{
			return new string[]{"key", "remarks", "spriteName"};
		}
	}
	public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
	{
		if (cfgdict == null)
		{
			// Create(sources) catches nothing, so a duplicate key (Dictionary.Add throws) escapes
			// from this call and leaves cfgdict null.
			cfgdict = Create(sources);
			OnDictionaryCreated.DoOnceNull();
		}
	}

	public static Dictionary<int, TaoistCriticalCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
	{
		Dictionary<int, TaoistCriticalCfg> dict = new Dictionary<int, TaoistCriticalCfg>();
		foreach (var adapter in sources)
		{
			int k = adapter.getFieldValue<int>("key");
			dict.Add(k, new TaoistCriticalCfg(adapter));
		}
		return dict;
	}

	// 通过属性名获取其它属性的值
	public bool GetByFieldName<T>(string fieldName, out T value)
	{
		// Names match case-insensitively, so "SPRITENAME" works. The cast must match the stored
		// type exactly: key is a boxed int, so GetByFieldName<long>("key", out v) throws
		// InvalidCastException inside, returns false and sets v to 0, while <int> or <object>
		// succeeds.
		object tmpValue;
		bool flag = true;
		if (string.Compare(fieldName, "key", true) == 0)
		{
			tmpValue = key;
		}
		else if (string.Compare(fieldName, "spriteName", true) == 0)
		{
			tmpValue = spriteName;
		}
		else
		{
			tmpValue = default(T);
			flag = false;
		}
		try
		{
			value = (T)tmpValue;
		}
		catch(Exception)
		{
			value = default(T);
			flag = false;
		}
		return flag;
	}

	#region Unit by csv
	static TaoistCriticalCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
	{
		return new TaoistCriticalCfg(csv);
	}

	static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		int line = 0;
		// A row with too few fields yields empty strings instead of throwing, so a short row gets
		// an empty spriteName.
		csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
		var headers = csv.GetFieldHeaders();
		while (csv.ReadNextRecord())
		{
			// Data records are counted from 1, with the header row not counted. The count goes
			// into the log message when a row fails.
			++line;
			try
			{
				// An exception from one row is logged and the loop goes on, so a duplicate or
				// non-numeric key drops only that row.
				oneLine(headers, csv, line);
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex, "key name={1}, line = {0}", line, csv[0]);
			}
		}
	}

	public static void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		// A null callback returns before the resource is opened.
		if (oneLine == null)
			return;

		ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) =>
		{
			CustomLoader(reader, oneLine);
		});
	}

	public static void CreateByMeta(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		CreateByMeta(cfgfilename, oneLine);
	}

	public static void CustomLoader(System.IO.TextReader reader, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		try
		{
			// The second argument tells the reader that the first line is a header row. Failures
			// outside per-row handling are logged here, and rows already added stay in the
			// caller's dictionary.
			using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true))
			{
				csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
				CreateByLine(csv, oneLine);
			}
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
		}
	}

	public static Dictionary<int, TaoistCriticalCfg> Create(System.IO.TextReader reader)
	{
		var dict = new Dictionary<int, TaoistCriticalCfg>(8);
		CustomLoader(reader, (inheaders, csv, rowCount) =>
		{
			// int.Parse throws on an empty or non-numeric key, and CreateByLine catches that. The
			// row is then skipped instead of being stored under key 0, which is what the
			// constructor's TryParse alone would give.
			var k = int.Parse(csv[0]);
			dict.Add(k, CreateFrom(csv));
		});
		return dict;	
	}
	public static void Load(System.IO.TextReader reader)
	{
		if (cfgdict == null)
		{
			cfgdict = Create(reader);
			OnDictionaryCreated.DoOnceNull();
		}
	}
	/// <summary>
	/// keyPred runs before the row object is built, so a rejected key never constructs an instance.
	/// linePred receives the built object.
	/// </summary>
	static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<int, TaoistCriticalCfg> dict
	                          , Predicate<int> keyPred, Predicate<TaoistCriticalCfg> linePred = null)
	{
		var key = int.Parse(csv[0]);
		if (keyPred != null && !keyPred(key))
			return;
		var cfg = CreateFrom(csv);
		if (linePred != null && !linePred(cfg))
			return;
		dict.Add(key, cfg);
	}

	static Dictionary<int, TaoistCriticalCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv
	                                      , Dictionary<int, TaoistCriticalCfg> dict, Predicate<int> keyPred
	                         , Predicate<TaoistCriticalCfg> linePred = null)
	{
		// With no predicate, null is returned instead of the full table. Otherwise the default
		// resource is read again into a new dictionary, separate from cfgdict.
		if (keyPred == null && linePred == null)
			return null;

		var tmpDict = new Dictionary<int, TaoistCriticalCfg>();
		CreateByMeta((headers, lineCsv, rowCount) =>
		{
			CreateOneLine(lineCsv, tmpDict, keyPred, linePred);
		});
		return tmpDict;
	}
	#endregion

	public static Dictionary<int, TaoistCriticalCfg> Create()
	{
		var dict = new Dictionary<int, TaoistCriticalCfg>(8);
		CreateByMeta((headers, csv, rowCount) =>
		{
			var k = int.Parse(csv[0]);
			dict.Add(k, CreateFrom(csv));
		});
		return dict;
	}

	// 数据加载函数
	public static void Load()
	{
		if (cfgdict == null)
		{
			cfgdict = Create();
			OnDictionaryCreated.DoOnceNull();
		}
	}

	// 卸载数据
	public static Dictionary<int, TaoistCriticalCfg> UnLoad()
	{
		// The old dictionary is handed back and cfgdict is cleared, so the next accessor call
		// reloads from the resource.
		var toDispose = cfgdict;
		cfgdict = null;
		return toDispose;
	}

	// 异步加载数据
	public static void LoadAsyn(Action act)
	{
		// The delegate is created once and reused on later calls.
		if (loadAction == null)
		{
			loadAction = () =>
			{
				Load();
			};
		}
		// Load runs through RunNonUITask. Its completion callback logs through
		// result.doIfSomething, then runs act when act is not null.
		MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
		{
			result.doIfSomething(arg =>
			{
				GameDebug.LogException(arg);
			});
			if (act != null)
				act();
		});
	}

	// 获取指定key的数据行
	public static TaoistCriticalCfg GetByKey(int key)
	{
		Load();
		try
		{
			TaoistCriticalCfg value;
			// A missing key leaves value null, so callers get null rather than an exception.
			cfgdict.TryGetValue(key, out value);
			return value;
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
			return null;
		}
	}

	public static IEnumerable<KeyValuePair<int, TaoistCriticalCfg>> Get(Predicate<KeyValuePair<int, TaoistCriticalCfg>> match)
	{
		Load();
		try
		{
			return cfgdict.Filter(match);
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
			return null;
		}
	}

	// key数据集合
	public static IEnumerable<int> Keys()
	{
		Load();
		try
		{
			// This is the dictionary's own key view, not a copy. After UnLoad it still refers to
			// the old dictionary, not to a reloaded one.
			return cfgdict.Keys;
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
			return null;
		}
	}

	// key对应的数据集合
	public static IEnumerable<TaoistCriticalCfg> Values()
	{
		Load();
		try
		{
			return cfgdict.Values;
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
			return null;
		}
	}
}
}
namespace ConfigHelper
{
/// <summary>
/// Exposes this table's load, unload and CSV row reading to ConfigController users by name. The
/// name string repeats cfgfilename, so the two must stay equal.
/// </summary>
class TaoistMagicTaoistCriticalCfgController : ConfigController
{
	public override void Load()
	{
		TaoistCriticalCfg.Load();
	}

	public override void UnLoad()
	{
		TaoistCriticalCfg.UnLoad();
	}

	public override string name
	{
		get
		{
			return "Assets/Config/TaoistMagic/TaoistCriticalCfg.csv";
		}
	}

	public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		TaoistCriticalCfg.CreateByMeta(configName, oneLine);
	}
}
}
