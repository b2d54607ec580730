/*
 * Parses a CSV table into read-only headCfg records, cached in a static dictionary keyed by column
 * 0. The first lookup through GetByKey, Get, Keys or Values triggers Load. Load calls Create,
 * which feeds each record from CreateByMeta into the constructor. UnLoad clears the cache so the
 * file is read again on the next lookup. settingheadCfgController exposes these calls to
 * ConfigController users.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace CONFIG_setting
{
  public class headCfg:
			Common.MachineBase
  {
		public const string cfgfilename = "Assets/Config/setting/headCfg.csv";
		public readonly int order;
		public readonly string spriteName;
		public readonly string spriteId;
		public readonly string atlas;
		public readonly int career;
		public readonly int rank;
		public readonly int sex;
		public readonly int type;
		/// <summary>
		/// Stays null until the first Load and returns to null after UnLoad.
		/// </summary>
		private static Dictionary<string, headCfg> cfgdict;
		private static Action loadAction = null;
		static headCfg()
		{
		}
		headCfg(CsvReader csv)
		{
			// Fields start at column 2, after the key and remark columns; for example an empty
			// career cell leaves career at 0, since TryParse sets its output to 0 on failure.
			int.TryParse(csv[2], out order);
			spriteName = csv[3];
			spriteId = csv[4];
			atlas = csv[5];
			int.TryParse(csv[6], out career);
			int.TryParse(csv[7], out rank);
			int.TryParse(csv[8], out sex);
			int.TryParse(csv[9], out type);
			WhenConstructed();
		}
		public static string[] Headers
		{
			get
			{
				// Built anew on every get; its order matches the csv indexes used by the
				// constructor.
				string[] s = {"key","remarks","order","spriteName","spriteId","atlas","career","rank","sex","type"}; return s;
			}
		}
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
      object tempValue = null; bool ret = true;
			// Comparison ignores case, so "Sex" and "sex" select the same field.
			if (string.Compare(fieldName, "order", true) == 0)
			{
				tempValue = order;
			} else
			if (string.Compare(fieldName, "spriteName", true) == 0)
			{
				tempValue = spriteName;
			} else
			if (string.Compare(fieldName, "spriteId", true) == 0)
			{
				tempValue = spriteId;
			} else
			if (string.Compare(fieldName, "atlas", true) == 0)
			{
				tempValue = atlas;
			} else
			if (string.Compare(fieldName, "career", true) == 0)
			{
				tempValue = career;
			} else
			if (string.Compare(fieldName, "rank", true) == 0)
			{
				tempValue = rank;
			} else
			if (string.Compare(fieldName, "sex", true) == 0)
			{
				tempValue = sex;
			} else
			if (string.Compare(fieldName, "type", true) == 0)
			{
				tempValue = type;
			} else
 {
      // An unrecognised name gives false and default(T).
      tempValue = default(T);
				ret = false;
			}
      try
      {
        // Unboxing needs the exact type: reading rank as long, or a null spriteName as int,
        // throws, and the catch returns false with default(T).
        value = (T)tempValue;
      }
      catch (Exception e)
      {
        value = default(T);
        ret = false;
      }
      return ret;
		}
		
		static headCfg CreateFrom(CsvReader csv)
		{
			return new headCfg(csv);
		}
		static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
      int rowCount = 0;
      // Missing cells become null rather than raising an error, which the constructor then reads
      // as 0 or null.
      csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
      var headers = csv.GetFieldHeaders();
      while (csv.ReadNextRecord())
 {
        // rowCount numbers data records from 1, excluding the header, and goes into the error log
        // with the key.
        ++rowCount;

        try
 {


          oneLine(headers, csv, rowCount);
        }
        catch (Exception ex)
 {
          // Logging here instead of rethrowing lets one bad row, such as a duplicate key, be
          // skipped while the loop goes on.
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
					// The second argument marks the first record as headers; the reader is
					// disposed when parsing finishes or fails.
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
		static void CreateOneLine(CsvReader csv, Dictionary<string, headCfg> dict,Predicate<string> keyPred, Predicate<headCfg> linePred = null)
		{
      string v = csv[0];
      // Testing the key first avoids building a headCfg for a row that would be rejected anyway.
      if (keyPred != null && !keyPred(v))
      {
        return;
      }
       
			headCfg cfg = CreateFrom(csv);
			if (linePred != null && !linePred(cfg))
			{
				return;
			}
      dict.Add(v, cfg);
		}
		static Dictionary<string, headCfg> CreateByFilter(CsvReader csv, Dictionary<string, headCfg> dict, Predicate<string> keyPred, Predicate<headCfg> linePred = null)
		{
			// Without either predicate nothing is filtered, and the method gives null rather than
			// an empty dictionary.
			if (null == keyPred && null == linePred)
			{
				return null;
			}
			Dictionary<string, headCfg> ret = new Dictionary<string, headCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv,ret,keyPred, linePred);
			});
			return ret;
		}
		public static Dictionary<string, headCfg> Create()
		{
     Dictionary<string, headCfg> cfg = new Dictionary<string, headCfg>(19);
			CreateByMeta((headers,csv,rowCount)=>{
				var pk = csv[0];
				// A repeated key makes Add throw; the row is logged and skipped, so the earliest
				// row keeps the key.
				cfg.Add(pk, CreateFrom(csv));
			});
			// Rows appear in the dictionary only after UseResouce has invoked the callback.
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
    public static Dictionary<string, headCfg> UnLoad()
    {
      // The caller gets the released dictionary; the cache is empty until the next Load.
      Dictionary<string, headCfg> __tempCfg = cfgdict;
			cfgdict = null;
			return __tempCfg;
    }
    public static void LoadAsyn(Action act)
    {
      // The load delegate is made on the first call and reused afterwards.
      if(loadAction == null)
	  {
	    loadAction = () => {
          Load();
        };
      }
      MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
  	  {
        // Any outcome reported by the task is logged, and then act runs either way.
        result.doIfSomething((arg) =>
   		{
          GameDebug.LogException(arg);
        });
        if (act != null)
        {
          act();
        }
      });
    }
    public static headCfg GetByKey(string key)
    {
      Load();
      try
      {
        // A null key would make TryGetValue throw, so it returns null early; unknown keys also
        // give null.
        if (key == null)return null;
	var dict = cfgdict;
	headCfg v = null;dict.TryGetValue(key, out v);
        return v;
      }
      catch (Exception e)
      {
        GameDebug.LogException(e);
      }
      return null;
    }
		public static IEnumerable<KeyValuePair<string, headCfg>> Get(Predicate<KeyValuePair<string, headCfg>> match)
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
		// These collections are views over the dictionary current at the call, not copies, and
		// stay tied to it after UnLoad.
		return cfgdict.Keys;
	}
	catch (Exception e)
	{
		GameDebug.LogException(e);
	}
	return null;
  }
    public static IEnumerable<headCfg> Values()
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
  class settingheadCfgController : ConfigController
  {
    public settingheadCfgController()
    {
      
    }
    public override void Load()
    {
      // Each override just forwards to the static member of the same name.
      CONFIG_setting.headCfg.Load();
    }
    public override void UnLoad()
    {
      CONFIG_setting.headCfg.UnLoad();
    }
    public override string name
    {
      get
      {
        return CONFIG_setting.headCfg.cfgfilename;
      }
    }
    public override void CreateByMeta(string configName,Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CONFIG_setting.headCfg.CreateByMeta(configName,oneLine);
    }
  }
}
