/*
 * Builds a static dictionary of lottery draw rows, keyed by each row's first field, and serves
 * lookups from it. Every Load overload fills cfgdict only while it is null and then calls
 * OnDictionaryCreated.DoOnceNull. UnLoad clears it, so the next GetByKey, Get, Keys or Values call
 * reads it again through the parameterless Load. Text rows go from CustomLoader to CreateByLine to
 * a per-row callback. A row that throws is logged with its line number and skipped, and the
 * remaining rows are still read. Adapter sources take a separate path that reads fields by header
 * name.
 */
namespace CONFIG_store {
using ConfigHelper;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using FP;
using LumenWorks.Framework.IO.Csv;
using System.Collections;
using Common;

public class WakenLotteryDrawCfg  : MachineBase  
{
    
    /// <summary>
    /// Resource name that the parameterless CreateByMeta passes to AutoConfigMgr.UseResouce; the
    /// controller also reports it as its name.
    /// </summary>
    public const string cfgfilename = "Assets/Config/store/WakenLotteryDrawCfg.csv";

    

    /// <summary>
    /// Each field comes from columns 2 to 15. Column 0 (Key) is only the dictionary key and column
    /// 1 (Remarks) is not stored.
    /// </summary>
    public readonly int ID;
public readonly int lotteryDrawType;
public readonly string lvPeriod;
public readonly string firstConsume;
public readonly string secondConsume;
public readonly int drawTime;
public readonly string firstFreeRewardPlan;
public readonly string firstPayRewardPlan;
public readonly string payRewardPlan;
public readonly string freeRewardPlan;
public readonly string guaranteeRewardPlan;
public readonly int guaranteeeTime;
public readonly string resetTime;
public readonly int freeTime;





	/// <summary>
	/// Reads fields by position, so the file's column order must match Headers. When a cell is
	/// empty, not a number or missing (null, because of ReplaceByNull), int.TryParse fails and the
	/// int field stays 0; for example "" or "abc" gives drawTime 0. Missing string cells stay null.
	/// </summary>
	private WakenLotteryDrawCfg(  LumenWorks.Framework.IO.Csv.CsvReader csv)
	{
		        
		int.TryParse(csv[2],out this.ID);
		int.TryParse(csv[3],out this.lotteryDrawType);
		this.lvPeriod = csv[4];
		this.firstConsume = csv[5];
		this.secondConsume = csv[6];
		int.TryParse(csv[7],out this.drawTime);
		this.firstFreeRewardPlan = csv[8];
		this.firstPayRewardPlan = csv[9];
		this.payRewardPlan = csv[10];
		this.freeRewardPlan = csv[11];
		this.guaranteeRewardPlan = csv[12];
		int.TryParse(csv[13],out this.guaranteeeTime);
		this.resetTime = csv[14];
		int.TryParse(csv[15],out this.freeTime);
		

	// Runs after every field is set, in both constructors.
	WhenConstructed();
	}

    /// <summary>
    /// Reads the same columns by header name instead of position: int fields go through
    /// tryGetFieldValue and string fields through getFieldValue.
    /// </summary>
    public  WakenLotteryDrawCfg(ConfigHelper.Adapter adapter)
	{
        var headers = Headers;
		adapter.tryGetFieldValue(headers[2],out this.ID);
adapter.tryGetFieldValue(headers[3],out this.lotteryDrawType);
this.lvPeriod = adapter.getFieldValue(headers[4]);
this.firstConsume = adapter.getFieldValue(headers[5]);
this.secondConsume = adapter.getFieldValue(headers[6]);
adapter.tryGetFieldValue(headers[7],out this.drawTime);
this.firstFreeRewardPlan = adapter.getFieldValue(headers[8]);
this.firstPayRewardPlan = adapter.getFieldValue(headers[9]);
this.payRewardPlan = adapter.getFieldValue(headers[10]);
this.freeRewardPlan = adapter.getFieldValue(headers[11]);
this.guaranteeRewardPlan = adapter.getFieldValue(headers[12]);
adapter.tryGetFieldValue(headers[13],out this.guaranteeeTime);
this.resetTime = adapter.getFieldValue(headers[14]);
adapter.tryGetFieldValue(headers[15],out this.freeTime);

		WhenConstructed();
	}

    /// <summary>
    /// Builds a new array on every get, so a caller that changes it does not affect other callers.
    /// Indices 2 to 15 line up with the positions the CSV constructor reads.
    /// </summary>
    public static string[] Headers
    {
        get
        {
            return new string[] { "Key", "Remarks", "ID", "lotteryDrawType", "lvPeriod", "firstConsume", "secondConsume", "drawTime", "firstFreeRewardPlan", "firstPayRewardPlan", "payRewardPlan", "freeRewardPlan", "guaranteeRewardPlan", "guaranteeeTime", "resetTime", "freeTime" };
        }
    }

	/// <summary>
	/// Null means not loaded. Whichever Load overload runs first fills it, and later calls change
	/// nothing until UnLoad.
	/// </summary>
	private static  Dictionary<string,WakenLotteryDrawCfg> cfgdict = null;

	
	public static void Load(IEnumerable<Adapter> sources)
	{
		if(cfgdict == null)
		{
            cfgdict = Create(sources);
			        // Reached only on the call that built the dictionary.
			        OnDictionaryCreated.DoOnceNull();
		}
	}
    /// <summary>
    /// Dictionary.Add throws on a repeated key and nothing here catches it. The whole build then
    /// fails, and Load leaves cfgdict null because the assignment never happens.
    /// </summary>
    static public Dictionary<string, WakenLotteryDrawCfg> Create(IEnumerable<Adapter> sources)
    {
		var dict = new Dictionary<string, WakenLotteryDrawCfg>();
		foreach(var item in sources)
		{
			string key = item.getFieldValue("key");
			dict.Add(key,new WakenLotteryDrawCfg(item));
			
		}
		return dict;
    }

   

	

    /// <summary>
    /// Matches fieldName case-insensitively, boxes the field, then casts it to T. The cast needs
    /// the exact type: GetByFieldName&lt;int&gt;("drawtime", out v) returns true, but asking for
    /// long or string on an int field throws, is caught, and returns false with default(T). An
    /// unknown name also returns false.
    /// </summary>
    public  bool GetByFieldName<T>(string fieldName, out T value)
    {
        object v = null;
        bool found = true;
        if (string.Compare(fieldName, "ID", true) == 0)
			v = this.ID;
		else  if (string.Compare(fieldName, "lotteryDrawType", true) == 0)
			v = this.lotteryDrawType;
		else  if (string.Compare(fieldName, "lvPeriod", true) == 0)
			v = this.lvPeriod;
		else  if (string.Compare(fieldName, "firstConsume", true) == 0)
			v = this.firstConsume;
		else  if (string.Compare(fieldName, "secondConsume", true) == 0)
			v = this.secondConsume;
		else  if (string.Compare(fieldName, "drawTime", true) == 0)
			v = this.drawTime;
		else  if (string.Compare(fieldName, "firstFreeRewardPlan", true) == 0)
			v = this.firstFreeRewardPlan;
		else  if (string.Compare(fieldName, "firstPayRewardPlan", true) == 0)
			v = this.firstPayRewardPlan;
		else  if (string.Compare(fieldName, "payRewardPlan", true) == 0)
			v = this.payRewardPlan;
		else  if (string.Compare(fieldName, "freeRewardPlan", true) == 0)
			v = this.freeRewardPlan;
		else  if (string.Compare(fieldName, "guaranteeRewardPlan", true) == 0)
			v = this.guaranteeRewardPlan;
		else  if (string.Compare(fieldName, "guaranteeeTime", true) == 0)
			v = this.guaranteeeTime;
		else  if (string.Compare(fieldName, "resetTime", true) == 0)
			v = this.resetTime;
		else  if (string.Compare(fieldName, "freeTime", true) == 0)
			v = this.freeTime;
        else
        {
            v = default(T);
            found = false;
        }

        try
        {
            value = (T)v;
        }
        catch (Exception)
        {
            value = default(T);
            found = false;
        }

        return found;
    }
	
	static private WakenLotteryDrawCfg CreateFrom( LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
        return new WakenLotteryDrawCfg(csv);
    }

    /// <summary>
    /// Counts records from 1, excluding the header line. An exception from the callback is logged
    /// with that count and the row's first field, and reading goes on with the next record.
    /// </summary>
    static private void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        int lineCount = 0;
        // Makes short rows yield null fields instead of throwing.
        csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
        var headers = csv.GetFieldHeaders();
        while (csv.ReadNextRecord())
        {
            ++lineCount;

            try
            {                

                oneLine(headers,csv,lineCount);
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex, "key name={1}, line = {0}", lineCount, csv[0]);
            }
        }
    }
    /// <summary>
    /// With a null callback it returns without opening the resource. Otherwise the resource's
    /// TextReader goes to CustomLoader.
    /// </summary>
    static public void  CreateByMeta(string configName, Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        if (oneLine == null)
        {
            return;
        }

        
                ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) =>
                {
                    CustomLoader(reader,oneLine);
                });
       
    }

   
    static public void CreateByMeta(Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        CreateByMeta(cfgfilename, oneLine);
    }

    /// <summary>
    /// The CsvReader treats the first line as headers. Errors outside a row callback, such as a bad
    /// header, are logged and swallowed, so callers keep whatever rows were collected before the
    /// error.
    /// </summary>
    static public void CustomLoader( System.IO.TextReader reader, Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {

        try
        {
            using ( var csv = new CsvReader(reader, true))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                CreateByLine( csv, oneLine);
            }
        }
        catch (Exception ex)
        {
            GameDebug.LogException(ex);
        }      
    }
    
    /// <summary>
    /// A repeated first-column key makes Add throw inside the callback. CreateByLine catches that,
    /// so the later row is logged and dropped and the first occurrence is kept.
    /// </summary>
    static public Dictionary<string, WakenLotteryDrawCfg> Create(System.IO.TextReader reader)
    {
        var result = new Dictionary<string, WakenLotteryDrawCfg>(12);
        CustomLoader(reader,(headers,csv,rowCount)=>
        {
            string key = csv[0];
            result.Add(key, CreateFrom(csv));
        });
        return result;
    }
    public static void Load(System.IO.TextReader reader)
    {
		if(cfgdict == null)
		{
        	cfgdict = Create(reader);
						OnDictionaryCreated.DoOnceNull();
		}
    }

    /// <summary>
    /// keyPred runs before the row object is built, so rejected keys cost no parsing. linePred then
    /// sees the parsed row. A null predicate accepts everything.
    /// </summary>
    static private void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv,  Dictionary<string, WakenLotteryDrawCfg> dict, Predicate<string> keyPred, Predicate<WakenLotteryDrawCfg> linePred = null)
    {
        var key = csv[0];
        if (keyPred != null && !keyPred(key))
        {
            return;
        }

        var line = CreateFrom(csv);

        if(linePred != null && !linePred(line))
        {
            return;
        }

        dict.Add(key, line);
    }

    /// <summary>
    /// Returns null when neither predicate is given. Otherwise it reads the default resource into a
    /// new dictionary that holds only the rows both predicates accept.
    /// </summary>
    static private Dictionary<string, WakenLotteryDrawCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv,  Dictionary<string, WakenLotteryDrawCfg> dict, Predicate<string> keyPred, Predicate<WakenLotteryDrawCfg> linePred = null)
    {
        if (keyPred == null && linePred == null)
        {
            return null;
        }

        var result = new Dictionary<string, WakenLotteryDrawCfg>();

        CreateByMeta(  (headers,lineCsv,rowCount) =>
        {
            
            CreateOneLine(lineCsv, result, keyPred, linePred);
        }  );
        return result;
    }
	    
    /// <summary>
    /// Same row handling as Create(TextReader), but reads the resource named by cfgfilename.
    /// </summary>
    static public Dictionary<string, WakenLotteryDrawCfg> Create()
    {
        var result = new Dictionary<string, WakenLotteryDrawCfg>(12);
        CreateByMeta(  (headers,csv,rowCount) =>
        {
            string key = csv[0];
            result.Add(key, CreateFrom(csv));
        }  );
        return result;
    }


    public  static void Load()
    {
		if(cfgdict == null)
		{
        	cfgdict = Create();
						OnDictionaryCreated.DoOnceNull();
		}
    }

    /// <summary>
    /// Returns the previous dictionary, which is null if nothing was loaded, so a caller can keep
    /// using it after the static reference is cleared.
    /// </summary>
    public  static Dictionary<string, WakenLotteryDrawCfg> UnLoad()
    {
        var old = cfgdict;
		cfgdict= null;
		return old;
    }


    /// <summary>
    /// Built once and reused by every LoadAsyn call.
    /// </summary>
    static System.Action loadAction = null;

    /// <summary>
    /// Hands Load to MultiTasks.UIThreadEventMgr.RunNonUITask. The completion callback passes
    /// result through doIfSomething to GameDebug.LogException and then calls act when it is not
    /// null.
    /// </summary>
    public static void LoadAsyn(System.Action act)
    {
        if ( loadAction == null)
        {
            
                loadAction = () => WakenLotteryDrawCfg.Load();
            
        }
        MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) => 
                {
                    result.doIfSomething(arg => GameDebug.LogException(arg));
                    if (act != null) act ();
                });

    }

    /// <summary>
    /// A null key returns null. A key that is not in the table also returns null, because
    /// TryGetValue leaves value at its default.
    /// </summary>
    public static WakenLotteryDrawCfg GetByKey(string key)
    {
        Load();
        try
        {
            if(key == null){
                return null;
            }

            WakenLotteryDrawCfg value;
            cfgdict.TryGetValue(key, out value);
            return value;
        }
        catch (Exception ex)
        {
            GameDebug.LogException(ex);
            return null;
        }
    }

	/// <summary>
	/// Any exception while building the filtered sequence is logged and null is returned in its
	/// place.
	/// </summary>
	public static IEnumerable<KeyValuePair<string, WakenLotteryDrawCfg>> Get(Predicate<KeyValuePair<string, WakenLotteryDrawCfg>> match)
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


    /// <summary>
    /// Returns the dictionary's live key view. After UnLoad it still refers to the old dictionary.
    /// </summary>
    public static IEnumerable<string> Keys()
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


    /// <summary>
    /// Returns the live value view. It is tied to the dictionary that was current when the call was
    /// made.
    /// </summary>
    public static IEnumerable<WakenLotteryDrawCfg> Values()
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
