//
// @CodeGenerator from Assets/Config/TaoistMagic/TaoistCriticalPlanCfg.csv
//
using System;
using System.Linq;
using System.Collections.Generic;
using CONFIG_TaoistMagic;

namespace CONFIG_TaoistMagic
{
/// <summary>
/// Holds one row of the critical plan table and a key-to-row dictionary loaded on first use by the
/// static accessors. Its sequence column is a comma-separated list of integers, which is parsed
/// into plans as each row is constructed.
/// </summary>
public class TaoistCriticalPlanCfg : Common.MachineBase
{
	#region property

	public const string cfgfilename = "Assets/Config/TaoistMagic/TaoistCriticalPlanCfg.csv";
	public readonly int key;  // key
	public readonly string sequence;  // 逗号分隔的方案序列
	private static Dictionary<int, TaoistCriticalPlanCfg> cfgdict = null;
	/// <summary>
	/// Filled by WhenConstructed from sequence. It is never null on a row whose construction
	/// succeeded.
	/// </summary>
	private int[] plans;
	private static Action loadAction = null;
	#endregion

	#region ctor
	/// <summary>
	/// Both constructors assign sequence before calling WhenConstructed, which splits it. Calling
	/// it earlier would split a null string.
	/// </summary>
	private TaoistCriticalPlanCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
	{
		int.TryParse(csv[0], out this.key);
		this.sequence = csv[2];
WhenConstructed(); // 构造完成后调用
	}

	/// <summary>
	/// A sequence that fails to parse throws out of this constructor, and Create(sources) does not
	/// catch it, so one bad row aborts the whole adapter load.
	/// </summary>
	public TaoistCriticalPlanCfg(ConfigHelper.Adapter adapter)
	{
		string[] headers = Headers;
		adapter.tryGetFieldValue(headers[0], out this.key);
		this.sequence = adapter.getFieldValue(headers[2]);
		WhenConstructed(); // 构造完成后调用
	}
	#endregion

	public static string[] Headers
	{
		get
		{
			return new string[]{"key", "remarks", "sequence"};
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

	public static Dictionary<int, TaoistCriticalPlanCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
	{
		Dictionary<int, TaoistCriticalPlanCfg> dict = new Dictionary<int, TaoistCriticalPlanCfg>();
		foreach (var adapter in sources)
		{
			int k = adapter.getFieldValue<int>("key");
			dict.Add(k, new TaoistCriticalPlanCfg(adapter));
		}
		return dict;
	}

	// 通过属性名获取其它属性的值
	public bool GetByFieldName<T>(string fieldName, out T value)
	{
		// plans cannot be read by name; only key (int) and sequence (string) can, and T must match
		// that type exactly.
		object tmpValue;
		bool flag = true;
		if (string.Compare(fieldName, "key", true) == 0)
		{
			tmpValue = key;
		}
		else if (string.Compare(fieldName, "sequence", true) == 0)
		{
			tmpValue = sequence;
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
	static TaoistCriticalPlanCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
	{
		return new TaoistCriticalPlanCfg(csv);
	}

	static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		int line = 0;
		csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
		var headers = csv.GetFieldHeaders();
		while (csv.ReadNextRecord())
		{
			++line;
			try
			{
				// A row whose key or sequence fails to parse is logged with its line number and
				// key text, and is left out of the table.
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

	public static Dictionary<int, TaoistCriticalPlanCfg> Create(System.IO.TextReader reader)
	{
		var dict = new Dictionary<int, TaoistCriticalPlanCfg>(10);
		CustomLoader(reader, (inheaders, csv, rowCount) =>
		{
			// A non-numeric key throws here and the row is skipped, whereas the constructor alone
			// would store it under 0.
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
	static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<int, TaoistCriticalPlanCfg> dict
	                          , Predicate<int> keyPred, Predicate<TaoistCriticalPlanCfg> linePred = null)
	{
		// keyPred is checked before construction, so a rejected key never parses its sequence.
		var key = int.Parse(csv[0]);
		if (keyPred != null && !keyPred(key))
			return;
		var cfg = CreateFrom(csv);
		if (linePred != null && !linePred(cfg))
			return;
		dict.Add(key, cfg);
	}

	static Dictionary<int, TaoistCriticalPlanCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv
	                                      , Dictionary<int, TaoistCriticalPlanCfg> dict, Predicate<int> keyPred
	                         , Predicate<TaoistCriticalPlanCfg> linePred = null)
	{
		// Without predicates this returns null. Otherwise it rereads the default resource into a
		// new dictionary, separate from cfgdict.
		if (keyPred == null && linePred == null)
			return null;

		var tmpDict = new Dictionary<int, TaoistCriticalPlanCfg>();
		CreateByMeta((headers, lineCsv, rowCount) =>
		{
			CreateOneLine(lineCsv, tmpDict, keyPred, linePred);
		});
		return tmpDict;
	}
	#endregion

	public static Dictionary<int, TaoistCriticalPlanCfg> Create()
	{
		var dict = new Dictionary<int, TaoistCriticalPlanCfg>(10);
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
	public static Dictionary<int, TaoistCriticalPlanCfg> UnLoad()
	{
		// Returns the previous dictionary and clears cfgdict, so the next accessor call triggers a
		// fresh Load.
		var toDispose = cfgdict;
		cfgdict = null;
		return toDispose;
	}

	// 异步加载数据
	public static void LoadAsyn(Action act)
	{
		if (loadAction == null)
		{
			loadAction = () =>
			{
				Load();
			};
		}
		// Load runs through RunNonUITask. The callback logs through result.doIfSomething, then
		// invokes act if it is not null.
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
	public static TaoistCriticalPlanCfg GetByKey(int key)
	{
		Load();
		try
		{
			TaoistCriticalPlanCfg value;
			// An absent key yields null, not an exception.
			cfgdict.TryGetValue(key, out value);
			return value;
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
			return null;
		}
	}

	public static IEnumerable<KeyValuePair<int, TaoistCriticalPlanCfg>> Get(Predicate<KeyValuePair<int, TaoistCriticalPlanCfg>> match)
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
			return cfgdict.Keys;
		}
		catch (Exception ex)
		{
			GameDebug.LogException(ex);
			return null;
		}
	}

	// key对应的数据集合
	public static IEnumerable<TaoistCriticalPlanCfg> Values()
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
	/// <summary>
	/// Splits on commas and parses each piece, so "3,1,2" gives plans {3, 1, 2}, one entry more
	/// than the comma count. int.Parse accepts surrounding spaces, so "3, 1" works. An empty
	/// sequence gives one empty piece and "1,2," ends with an empty piece, and either one throws
	/// FormatException out of the constructor.
	/// </summary>
	protected override void WhenConstructed()
	{
		String[] strs = sequence.Split(',');
		plans = new int[strs.Length];
		for (int i = 0; i < strs.Length; i++)
		{
			plans[i] = int.Parse(strs[i]);
		}
	}
	/// <summary>
	/// Returns the stored array itself, not a copy, so writing into it changes the plans that every
	/// later caller of this row sees.
	/// </summary>
	public int[] getPlans()
	{
		return plans;
	}
}
}
namespace ConfigHelper
{
/// <summary>
/// Exposes this table's load, unload and CSV row reading to ConfigController users by name. The
/// name string repeats cfgfilename and must match it.
/// </summary>
class TaoistMagicTaoistCriticalPlanCfgController : ConfigController
{
	public override void Load()
	{
		TaoistCriticalPlanCfg.Load();
	}

	public override void UnLoad()
	{
		TaoistCriticalPlanCfg.UnLoad();
	}

	public override string name
	{
		get
		{
			return "Assets/Config/TaoistMagic/TaoistCriticalPlanCfg.csv";
		}
	}

	public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
	{
		TaoistCriticalPlanCfg.CreateByMeta(configName, oneLine);
	}
}
}
