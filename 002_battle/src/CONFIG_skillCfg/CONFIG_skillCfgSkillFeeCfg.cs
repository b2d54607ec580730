/*
 * Loads skill fee rows from a CSV table into read-only SkillFeeCfg objects, stored in a static
 * dictionary keyed by column 0. Lookups call Load, which builds the dictionary on first use
 * through Create and CreateByMeta. UnLoad empties the cache so the next lookup re-reads the file.
 * skillCfgSkillFeeCfgController forwards ConfigController calls to these static members.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace CONFIG_skillCfg
{
  public class SkillFeeCfg:
			Common.MachineBase
  {
		public const string cfgfilename = "Assets/Config/skillCfg/SkillFeeCfg.csv";
		public readonly string id;
		public readonly int isPlayer;
		public readonly int order;
		public readonly int level;
		public readonly int coin;
		public readonly int potential;
		/// <summary>
		/// Filled lazily by Load and reset to null by UnLoad.
		/// </summary>
		private static Dictionary<string, SkillFeeCfg> cfgdict;
		private static Action loadAction = null;
		/// <summary>
		/// Leaves every field at its default: id null and every int 0.
		/// </summary>
		public SkillFeeCfg()
		{
		}
		SkillFeeCfg(CsvReader csv)
		{
			// Column 0 is the dictionary key and column 1 a remark, so id comes from column 2 and
			// is kept apart from the key; unparsable numbers become 0.
			id = csv[2];
			int.TryParse(csv[3], out isPlayer);
			int.TryParse(csv[4], out order);
			int.TryParse(csv[5], out level);
			int.TryParse(csv[6], out coin);
			int.TryParse(csv[7], out potential);
			WhenConstructed();
		}
		static SkillFeeCfg()
		{
		}
		public static string[] Headers
		{
			get
			{
				// A new array per call, listing the columns in the order the constructor reads
				// them.
				string[] s = {"key","Remarks","id","isPlayer","order","level","coin","potential"}; return s;
			}
		}
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
      object tempValue = null; bool ret = true;
			// Matches field names without regard to case.
			if (string.Compare(fieldName, "id", true) == 0)
			{
				tempValue = id;
			} else
			if (string.Compare(fieldName, "isPlayer", true) == 0)
			{
				tempValue = isPlayer;
			} else
			if (string.Compare(fieldName, "order", true) == 0)
			{
				tempValue = order;
			} else
			if (string.Compare(fieldName, "level", true) == 0)
			{
				tempValue = level;
			} else
			if (string.Compare(fieldName, "coin", true) == 0)
			{
				tempValue = coin;
			} else
			if (string.Compare(fieldName, "potential", true) == 0)
			{
				tempValue = potential;
			} else
 {
      tempValue = default(T);
				ret = false;
			}
      try
      {
        // The requested type must equal the stored one: coin as int succeeds, coin as long throws
        // and ends in false with default(T).
        value = (T)tempValue;
      }
      catch (Exception e)
      {
        value = default(T);
        ret = false;
      }
      return ret;
		}
		
		static SkillFeeCfg CreateFrom(CsvReader csv)
		{
			return new SkillFeeCfg(csv);
		}
		static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
      int rowCount = 0;
      // Rows with too few cells then give null fields instead of an exception.
      csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
      var headers = csv.GetFieldHeaders();
      while (csv.ReadNextRecord())
 {
        // Counts data rows from 1 after the header; the log reports this number with the row key.
        ++rowCount;

        try
 {


          oneLine(headers, csv, rowCount);
        }
        catch (Exception ex)
 {
          // A bad row, including a duplicate key, is logged and skipped so the remaining rows
          // still load.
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
					// true marks the first record as headers; using releases the reader
					// afterwards.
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
		static void CreateOneLine(CsvReader csv, Dictionary<string, SkillFeeCfg> dict,Predicate<string> keyPred, Predicate<SkillFeeCfg> linePred = null)
		{
      string v = csv[0];
      // The key predicate is checked before a SkillFeeCfg is constructed, so rejected rows cost
      // nothing.
      if (keyPred != null && !keyPred(v))
      {
        return;
      }
       
			SkillFeeCfg cfg = CreateFrom(csv);
			if (linePred != null && !linePred(cfg))
			{
				return;
			}
      dict.Add(v, cfg);
		}
		static Dictionary<string, SkillFeeCfg> CreateByFilter(CsvReader csv, Dictionary<string, SkillFeeCfg> dict, Predicate<string> keyPred, Predicate<SkillFeeCfg> linePred = null)
		{
			// With no predicate the method gives null, not a full or empty dictionary.
			if (null == keyPred && null == linePred)
			{
				return null;
			}
			Dictionary<string, SkillFeeCfg> ret = new Dictionary<string, SkillFeeCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv,ret,keyPred, linePred);
			});
			return ret;
		}
		public static Dictionary<string, SkillFeeCfg> Create()
		{
     // The capacity only presizes the dictionary; more or fewer rows work the same.
     Dictionary<string, SkillFeeCfg> cfg = new Dictionary<string, SkillFeeCfg>(1084);
			CreateByMeta((headers,csv,rowCount)=>{
				var pk = csv[0];
				// A repeated key throws in Add; the exception is logged per row and the first
				// entry stays.
				cfg.Add(pk, CreateFrom(csv));
			});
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
    public static Dictionary<string, SkillFeeCfg> UnLoad()
    {
      // The released dictionary is handed back; the following Load parses the file again.
      Dictionary<string, SkillFeeCfg> __tempCfg = cfgdict;
			cfgdict = null;
			return __tempCfg;
    }
    public static void LoadAsyn(Action act)
    {
      if(loadAction == null)
	  {
	    // Created on the first call and reused by later calls.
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
        // act runs once any failure has been logged, whether or not loading worked.
        if (act != null)
        {
          act();
        }
      });
    }
    public static SkillFeeCfg GetByKey(string key)
    {
      Load();
      try
      {
        // TryGetValue rejects null keys, so a null key returns null early; missing keys also give
        // null.
        if (key == null)return null;
	var dict = cfgdict;
	SkillFeeCfg v = null;dict.TryGetValue(key, out v);
        return v;
      }
      catch (Exception e)
      {
        GameDebug.LogException(e);
      }
      return null;
    }
		public static IEnumerable<KeyValuePair<string, SkillFeeCfg>> Get(Predicate<KeyValuePair<string, SkillFeeCfg>> match)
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
		// Keys and Values are live views of the dictionary current at the call, not snapshots.
		return cfgdict.Keys;
	}
	catch (Exception e)
	{
		GameDebug.LogException(e);
	}
	return null;
  }
    public static IEnumerable<SkillFeeCfg> Values()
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
  class skillCfgSkillFeeCfgController : ConfigController
  {
    public skillCfgSkillFeeCfgController()
    {
      
    }
    public override void Load()
    {
      // Each override calls the same-named static member; UnLoad's returned dictionary is
      // discarded.
      CONFIG_skillCfg.SkillFeeCfg.Load();
    }
    public override void UnLoad()
    {
      CONFIG_skillCfg.SkillFeeCfg.UnLoad();
    }
    public override string name
    {
      get
      {
        return CONFIG_skillCfg.SkillFeeCfg.cfgfilename;
      }
    }
    public override void CreateByMeta(string configName,Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CONFIG_skillCfg.SkillFeeCfg.CreateByMeta(configName,oneLine);
    }
  }
}
