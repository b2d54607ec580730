namespace CONFIG_Group
{
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigHelper;
using FP;
using GameFramework;
using Common;
using MultiTasks;
public class DonateTips : Common.MachineBase
{
public const string cfgfilename = "Assets/Config/Group/DonateTips.csv";
public enum key
{
	GroupLevel = 0,
	GroupExp = 1,
	GroupSupply = 2,
	DayGroupExpLimit = 3,
	DayGroupSupplyLimit = 4,
	DonateTimes = 5,
	MyContribution = 6,
	DayContribution = 7,
	GroupToken = 8,
	MyToken = 9,
	GroupExpOrSupplyLimit = 10,
	ContributionGetFromTokenLimit = 11,
}
// members
/** 无备注列*/
public readonly key keyField;
/** desc*/
public readonly string desc;

static Dictionary<key, DonateTips> cfgdict = null;

static Action loadAction = null;   //Finished in update instance

private DonateTips(LumenWorks.Framework.IO.Csv.CsvReader csv)
{
	this.keyField = (CONFIG_Group.DonateTips.key)Enum.Parse(typeof(CONFIG_Group.DonateTips.key), csv[0]);
	this.desc = (csv[2]);
	WhenConstructed();
}

public DonateTips(ConfigHelper.Adapter adapter)
{
	string[] fields = DonateTips.Headers;
	this.keyField = adapter.getFieldValue<CONFIG_Group.DonateTips.key>(fields[0]);
	this.desc = adapter.getFieldValue(fields[2]);
	WhenConstructed();
}



public static string[] Headers
{
	get
	{
		string[] headers = new string[]
		{
			"keyField",//无备注列
			"Remarks",
			"desc"
		};
		return headers;
	}
}

public static void Load(IEnumerable<Adapter> sources)
{
	if(cfgdict == null)
	{
		cfgdict = Create(sources);
		OnDictionaryCreated.DoOnceNull();   //ChildTableSet生成
	}
}

/* if use this, usually for instance object*/
public static Dictionary<key, DonateTips> Create(IEnumerable<Adapter> sources)
{
	Dictionary<key,DonateTips> dict = new Dictionary<key,DonateTips>();
	foreach(var source in sources)
	{
		var key = source.getFieldValue<key>("key");
		dict.Add(key, new DonateTips(source));
	}
	return dict;
}

//ugly code for fast return  inner use only
public bool GetByFieldName<T>(string fieldName, out T value)
{
	object rawValue = default(T);
	bool ok = true;

	if (string.Compare(fieldName, "keyField", true) == 0)
			rawValue = this.keyField;
	else if (string.Compare(fieldName, "desc", true) == 0)
			rawValue =  (this.desc);
	else
	{
			rawValue = default(T);
			ok = false;	//find field failed
	}

	try
	{
			value = (T)rawValue;
	}
	catch(Exception)
	{
			value = default(T);
			ok = false;
	}
	return ok;
}

private static DonateTips CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
{
	return new DonateTips(csv);
}

private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
{
	int rowCount =0;
    csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
    string[] headers = csv.GetFieldHeaders();
    while(csv.ReadNextRecord())
    {
        ++rowCount;
        try
        {
            oneLine(headers, csv, rowCount);
        }
        catch(Exception ex)
        {
            GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
        }
    }
}

public static void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
{
	if (oneLine == null)
		return;

	AutoConfigMgr.UseResouce(configName, (reader) => { CustomLoader(reader, oneLine); });
}

public static void CreateByMeta(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
{
	CreateByMeta(cfgfilename, oneLine);
}

public static void CustomLoader(System.IO.TextReader reader, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
{
    LumenWorks.Framework.IO.Csv.CsvReader csv = null;
    try
    {
        csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true);
        csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;

        CreateByLine(csv, oneLine);
    }
    catch (Exception e)
    {
        GameDebug.LogException(e);
    }
    finally
    {
        if (csv != null)
            csv.Dispose();
    }
}

public static Dictionary<key, DonateTips> Create(System.IO.TextReader reader)
{
    Dictionary<key, DonateTips> result = new Dictionary<key, DonateTips>(16);

    DonateTips.CustomLoader(reader, (headers, csv, rowCount) =>
    {
       key keyValue = (key)Enum.Parse(typeof(key), csv[0]);
       result.Add(keyValue, (DonateTips.CreateFrom(csv)));
   });

    return result;
}

public static void Load(System.IO.TextReader reader)
{
   if (cfgdict == null)
   {
       cfgdict = Create(reader);
       OnDictionaryCreated.DoOnceNull();   //ChildTableSet生成
   }
}

private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<key, DonateTips> dict
, Predicate<key> keyPred, Predicate<DonateTips> linePred = null)
{
	key keyValue = (key)Enum.Parse(typeof(key), csv[0]);
    if (keyPred != null && !keyPred(keyValue))  return;     // key is filtered out

	DonateTips donateTips_ = CreateFrom(csv);
	if(linePred != null && !linePred(donateTips_))  return;

	dict.Add(keyValue, donateTips_);
}

private static Dictionary<key, DonateTips> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<key, DonateTips> dict
, Predicate<key> keyPred, Predicate<DonateTips> linePred = null)
{
	if (keyPred == null && linePred == null)  return null;

	Dictionary<key, DonateTips> result = new Dictionary<key, DonateTips>();
	CreateByMeta((headers, lineCsv, rowCount) =>
	{
		CreateOneLine(lineCsv, result, keyPred, linePred);
	});
	return result;
}

// create a collection from the configured csv file
public static Dictionary<key, DonateTips> Create()
{
	Dictionary<key, DonateTips> result = new Dictionary<key, DonateTips>(16);

	CreateByMeta((headers, csv, rowCount) =>
	{
		key keyValue = (key)Enum.Parse(typeof(key), csv[0]);
		result.Add(keyValue, (CreateFrom(csv)));
	});

	return result;
}

public static void Load()
{
	if (cfgdict == null)
	{
		cfgdict = Create();
		OnDictionaryCreated.DoOnceNull();   //ChildTableSet生成
	}
}

public static Dictionary<key, DonateTips> UnLoad()
{
	Dictionary<key, DonateTips> retValue = cfgdict;
	cfgdict = null;
	return retValue;
}

public static void LoadAsyn(Action act)
{
	if (loadAction == null)
		loadAction = () => { Load(); };

	UIThreadEventMgr.RunNonUITask(loadAction, result =>
	{
			 result.doIfSomething(arg => GameDebug.LogException(arg));
			 if(act != null)  act();
	});
}

public static DonateTips GetByKey(key key)
{
	Load();
	DonateTips result = null;
	try
	{
		cfgdict.TryGetValue(key, out result);
		return result;
	}
	catch(Exception ex)
	{
		GameDebug.LogException(ex);
		return null;
	}
}

public static IEnumerable<KeyValuePair<key, DonateTips>> Get(Predicate<KeyValuePair<key, DonateTips>> match)
{
	Load();
    try
    {
	    return cfgdict.Filter(match);
    }
    catch(Exception ex)
    {
	    GameDebug.LogException(ex);
	    return null;
    }
}

public static IEnumerable<key> Keys()
{
	Load();
	try
	{
		return cfgdict.Keys;
	}
	catch(Exception ex)
	{
		GameDebug.LogException(ex);
		return null;
	}
}

public static IEnumerable<DonateTips> Values()
{
	Load();
	try
	{
		return cfgdict.Values;
	}
	catch(Exception ex)
	{
		GameDebug.LogException(ex);
		return null;
	}
}

}

}
