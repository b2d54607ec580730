/*
 * Reads a CSV table into read-only headBoxCfg records, kept in a static dictionary keyed by the
 * first column. Load builds that dictionary once: Create asks CreateByMeta to stream each record
 * into the constructor. GetByKey, Get, Keys and Values all call Load first, so the first lookup
 * pays the parsing cost. UnLoad drops the cache, and the next lookup parses again. The controller
 * at the end exposes the same calls through ConfigController.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace CONFIG_setting
{
  public class headBoxCfg:
			Common.MachineBase
  {
		public const string cfgfilename = "Assets/Config/setting/headBoxCfg.csv";
		public readonly int order;
		public readonly string atlas;
		public readonly string spriteName;
		public readonly string spriteId;
		public readonly string tips;
		public readonly string littleThing;
		public readonly int type;
		/// <summary>
		/// Null until Load runs and again after UnLoad; Load fills it only while it is null.
		/// </summary>
		private static Dictionary<string, headBoxCfg> cfgdict;
		private static Action loadAction = null;
		static headBoxCfg()
		{
		}
		headBoxCfg(CsvReader csv)
		{
			// Column 0 is the key and column 1 a remark, so fields start at index 2; a blank,
			// missing or non-numeric cell leaves the int at 0, because TryParse writes 0 when it
			// fails.
			int.TryParse(csv[2], out order);
			atlas = csv[3];
			spriteName = csv[4];
			spriteId = csv[5];
			tips = csv[6];
			littleThing = csv[7];
			int.TryParse(csv[8], out type);
			WhenConstructed();
		}
		public static string[] Headers
		{
			get
			{
				// A fresh array on each call, in the same order as the column indexes the
				// constructor reads.
				string[] s = {"key","remarks","order","atlas","spriteName","spriteId","tips","littleThing","type"}; return s;
			}
		}
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
      object tempValue = null; bool ret = true;
			// Names match ignoring case, so "ORDER" finds the order field too.
			if (string.Compare(fieldName, "order", true) == 0)
			{
				tempValue = order;
			} else
			if (string.Compare(fieldName, "atlas", true) == 0)
			{
				tempValue = atlas;
			} else
			if (string.Compare(fieldName, "spriteName", true) == 0)
			{
				tempValue = spriteName;
			} else
			if (string.Compare(fieldName, "spriteId", true) == 0)
			{
				tempValue = spriteId;
			} else
			if (string.Compare(fieldName, "tips", true) == 0)
			{
				tempValue = tips;
			} else
			if (string.Compare(fieldName, "littleThing", true) == 0)
			{
				tempValue = littleThing;
			} else
			if (string.Compare(fieldName, "type", true) == 0)
			{
				tempValue = type;
			} else
 {
      tempValue = default(T);
				ret = false;
			}
      try
      {
        // The cast must match the stored type: asking for order as long throws
        // InvalidCastException, which the catch turns into false with default(T).
        value = (T)tempValue;
      }
      catch (Exception e)
      {
        value = default(T);
        ret = false;
      }
      return ret;
		}
		
		static headBoxCfg CreateFrom(CsvReader csv)
		{
			return new headBoxCfg(csv);
		}
		static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
      int rowCount = 0;
      // Short rows then yield null cells instead of throwing, and the constructor reads those as 0
      // or null.
      csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
      var headers = csv.GetFieldHeaders();
      while (csv.ReadNextRecord())
 {
        // rowCount counts data records from 1 after the header line; it is the number the log
        // reports.
        ++rowCount;

        try
 {


          oneLine(headers, csv, rowCount);
        }
        catch (Exception ex)
 {
          // A failing row, such as a repeated key rejected by Dictionary.Add, is logged and
          // skipped, so later rows still load.
          GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
        }
      }
		}
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(null == oneLine)
			{
				return;
			}
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				try
				{
					// true tells CsvReader that the first record holds the headers; using disposes
					// the reader once the rows are walked.
					using (CsvReader csv = new CsvReader(reader, true)) {
					  csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					  CreateByLine(csv, oneLine);
					}
				}
				catch (Exception ex)
				{
					GameDebug.LogException(ex);
				}
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
      CreateByMeta(cfgfilename,oneLine);
		}
		static void CreateOneLine(CsvReader csv, Dictionary<string, headBoxCfg> dict,Predicate<string> keyPred, Predicate<headBoxCfg> linePred = null)
		{
      string v = csv[0];
      // The key test runs before the row is built, so a rejected key costs no construction.
      if (keyPred != null && !keyPred(v))
      {
        return;
      }
       
			headBoxCfg cfg = CreateFrom(csv);
			if (linePred != null && !linePred(cfg))
			{
				return;
			}
      dict.Add(v, cfg);
		}
		static Dictionary<string, headBoxCfg> CreateByFilter(CsvReader csv, Dictionary<string, headBoxCfg> dict, Predicate<string> keyPred, Predicate<headBoxCfg> linePred = null)
		{
			if (null == keyPred && null == linePred)
			{
				// With neither filter there is nothing to select, so null comes back instead of an
				// empty dictionary.
				return null;
			}
			Dictionary<string, headBoxCfg> ret = new Dictionary<string, headBoxCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv,ret,keyPred, linePred);
			});
			return ret;
		}
		public static Dictionary<string, headBoxCfg> Create()
		{
     Dictionary<string, headBoxCfg> cfg = new Dictionary<string, headBoxCfg>(7);
			CreateByMeta((headers,csv,rowCount)=>{
				var pk = csv[0];
				// Add throws on a repeated key; CreateByLine catches it, so the first row with
				// that key is the one kept.
				cfg.Add(pk, CreateFrom(csv));
			});
			// The dictionary holds rows only once UseResouce has run the callback.
			return cfg;
		}
		#region core function
    public static void Load()
    {
      if (null == cfgdict)
      {
        cfgdict = Create();
      }
    }
    public static Dictionary<string, headBoxCfg> UnLoad()
    {
      // The old dictionary goes back to the caller; the next Load parses the file again.
      Dictionary<string, headBoxCfg> __tempCfg = cfgdict;
			cfgdict = null;
			return __tempCfg;
    }
    public static void LoadAsyn(Action act)
    {
      if(loadAction == null)
	  {
	    loadAction = () => {
          Load();
        };
      }
      MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
  	  {
        result.doIfSomething((arg) =>
   		{
          GameDebug.LogException(arg);
        });
        // act runs after any failure has been logged, whether or not the load succeeded.
        if (act != null)
        {
          act();
        }
      });
    }
    public static headBoxCfg GetByKey(string key)
    {
      Load();
      try
      {
        // TryGetValue throws on a null key, so a null key is turned away first; a missing key also
        // gives null.
        if (key == null)return null;
	var dict = cfgdict;
	headBoxCfg v = null;dict.TryGetValue(key, out v);
        return v;
      }
      catch (Exception e)
      {
        GameDebug.LogException(e);
      }
      return null;
    }
		public static IEnumerable<KeyValuePair<string, headBoxCfg>> Get(Predicate<KeyValuePair<string, headBoxCfg>> match)
  {
      Load();
      try
      {
        return cfgdict.Filter(match);
      }
      catch (Exception e)
      {
        GameDebug.LogException(e);
      }
      return null;  
  }
    public static IEnumerable<string> Keys()
  {
	Load();
	try
	{
		// Keys and Values are live views of the dictionary current at the call; after UnLoad they
		// still show the old one.
		return cfgdict.Keys;
	}
	catch (Exception e)
	{
		GameDebug.LogException(e);
	}
	return null;
  }
    public static IEnumerable<headBoxCfg> Values()
  {
	Load();
	try
	{
		return cfgdict.Values;
	}
	catch (Exception e)
	{
		GameDebug.LogException(e);
	}
	return null;
  }
		#endregion
  }
}
namespace ConfigHelper
{
  class settingheadBoxCfgController : ConfigController
  {
    public settingheadBoxCfgController()
    {
      
    }
    public override void Load()
    {
      // Each override forwards to the matching static member; the dictionary that UnLoad returns
      // is dropped.
      CONFIG_setting.headBoxCfg.Load();
    }
    public override void UnLoad()
    {
      CONFIG_setting.headBoxCfg.UnLoad();
    }
    public override string name
    {
      get
      {
        return CONFIG_setting.headBoxCfg.cfgfilename;
      }
    }
    public override void CreateByMeta(string configName,Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CONFIG_setting.headBoxCfg.CreateByMeta(configName,oneLine);
    }
  }
}
