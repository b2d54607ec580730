/*
 * Loads TaoistConsumeCfg rows into an int-keyed dictionary through the same CSV pipeline as the
 * other config classes; each row ties a consumeId and skillLevel to a coin cost and a
 * '|'-separated list of critical plan ids. The static constructor stores an index builder in
 * OnDictionaryCreated. Each Load calls DoOnceNull on that hook only after cfgdict is assigned,
 * which buildIndex needs because it reads cfgdict. getCfg, getMaxLevel, getConsumeCoin and
 * getCriticalPlanIdList read only the maps buildIndex fills and don't call Load themselves, so a
 * Load must come first. TaoistMagicTaoistConsumeCfgController exposes loading to ConfigController
 * under the CSV path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CONFIG_TaoistMagic;
using LumenWorks.Framework.IO.Csv;
using FP;
using Common;
using System.IO;
using ConfigHelper;
namespace CONFIG_TaoistMagic
{

    public class TaoistConsumeCfg : MachineBase
  {
    public const string cfgfilename = "Assets/Config/TaoistMagic/TaoistConsumeCfg.csv";
    public const int initLevel = 1;
    public readonly int key;
    public readonly int consumeId;
    public readonly int skillLevel;
    public readonly int coinCount;
    public readonly string criticalPlans;
    

    /// <summary>
    /// Column 0 is the integer key and column 1 (Remarks) is skipped. A failed TryParse leaves that
    /// field at 0.
    /// </summary>
    private TaoistConsumeCfg(CsvReader csv) {
        int.TryParse( csv[0], out key);
        int.TryParse( csv[2], out consumeId);
        int.TryParse( csv[3], out skillLevel);
        int.TryParse( csv[4],out coinCount);
        criticalPlans =csv[5];
        WhenConstructed();
    }

    public TaoistConsumeCfg(ConfigHelper.Adapter adapter){
        var fieldNames = Headers;
        adapter.tryGetFieldValue<int>(fieldNames[0], out key);
        adapter.tryGetFieldValue<int>(fieldNames[2], out consumeId);
        adapter.tryGetFieldValue<int>(fieldNames[3], out skillLevel);
        adapter.tryGetFieldValue<int>(fieldNames[4], out coinCount);
        criticalPlans = adapter.getFieldValue(fieldNames[5]);

        WhenConstructed();
    }
    private static Dictionary<int, TaoistConsumeCfg> cfgdict;
    /// <summary>
    /// Plan ids parsed from criticalPlans by WhenConstructed.
    /// </summary>
    private int[] seqList;

    /// <summary>
    /// Keyed by (consumeId, skillLevel). buildIndex builds it, and it is null until then.
    /// </summary>
    private static Dictionary<FP.Tuple<int, int>, TaoistConsumeCfg> consumeLevelMap;
    /// <summary>
    /// Maps each consumeId to the highest skillLevel among its rows.
    /// </summary>
    private static Dictionary<int, int> consumeMaxLevelMap;
    static Action buildIndex;
    static Action deb;
  	
    static TaoistConsumeCfg()
    {
        if(buildIndex == null){
        // Iterates over all of cfgdict, so cfgdict must already be assigned. Each run allocates
        // new maps that replace the earlier indexes. Two rows with the same consumeId and
        // skillLevel make Add throw.
        buildIndex = () =>
        {
            consumeLevelMap = new Dictionary<FP.Tuple<int, int>, TaoistConsumeCfg>(cfgdict.Count);
            consumeMaxLevelMap = new Dictionary<int, int>();
            foreach (var item in cfgdict)
            {
                var cfg = item.Value;
                var iTuple = FP.Tuple.Create(cfg.consumeId, cfg.skillLevel);
                consumeLevelMap.Add(iTuple, cfg);

                int value;
                // Keeps the maximum: rows (5,1), (5,3) and (5,2) for consumeId 5 leave 3. Remove
                // followed by Add replaces the stored value.
                if (consumeMaxLevelMap.TryGetValue(cfg.consumeId, out value))
                {
                    if (value < cfg.skillLevel)
                    {
                        consumeMaxLevelMap.Remove(cfg.consumeId);
                        consumeMaxLevelMap.Add(cfg.consumeId, cfg.skillLevel);
                    }
                }
                else
                {
                    consumeMaxLevelMap.Add(cfg.consumeId, cfg.skillLevel);
                }
            }
        };
        }
        OnDictionaryCreated = buildIndex; 
      }
  	
  	public static string[] Headers
    {
        get { 
			var fieldNames = new[] {
				"key",
				"Remarks",
				"consumeId",
				"skillLevel",
				"coinCount",
				"criticalPlans"
			};
			return fieldNames;
        }
    }
  	public static void Load(IEnumerable<ConfigHelper.Adapter> sources) {
  	  if (cfgdict == null) {
  	  cfgdict = Create(sources);
  	  MachineBase.OnDictionaryCreated.DoOnceNull();
  	  }
  	}
  	
  	/// <summary>
  	/// The key is read as an int from the "key" column. A repeated key makes Add throw, and nothing
  	/// here catches it.
  	/// </summary>
  	public static Dictionary<int, TaoistConsumeCfg> Create(IEnumerable<ConfigHelper.Adapter> sources) {
      var result = new Dictionary<int, TaoistConsumeCfg>();
      foreach(var adapter in sources)
      {
        int key = adapter.getFieldValue<int>("key");
        result.Add(key, new TaoistConsumeCfg( adapter));
      
      }
      return result;
  	}
    
    /// <summary>
    /// The (T) cast unboxes, so T must be exactly int for the numeric fields or string for
    /// criticalPlans; any other type returns false with default(T). An unknown name also returns
    /// false.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value) {
      var bRes = true;
      object val;
      if (String.Compare(fieldName, "key", true) == 0) {
        val = this.key;
      } else 
      if (String.Compare(fieldName, "consumeId", true) == 0) {
        val = this.consumeId;
      } else 
      if (String.Compare(fieldName, "skillLevel", true) == 0) {
        val = this.skillLevel;
      } else 
      if (String.Compare(fieldName, "coinCount", true) == 0) {
        val = this.coinCount;
      } else 
      if (String.Compare(fieldName, "criticalPlans", true) == 0) {
        val = this.criticalPlans;
      } else {
        val = default(T);
        bRes = false;
      }
      try {
        value = (T) val;
      } catch (Exception e) {
        value = default(T);
        bRes = false;
      }
      return bRes;
    }
  	
  	static TaoistConsumeCfg CreateFrom(CsvReader csv) {
      return new TaoistConsumeCfg(csv);
  	}
  	
  	/// <summary>
  	/// A failure in one row is logged with its line number and raw key and does not stop the loop.
  	/// </summary>
  	static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine) {
	  var lineCount = 0;
	  csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
	  var header = csv.GetFieldHeaders();
	  while (csv.ReadNextRecord()) {
		lineCount++;
		try {
		  oneLine( header, csv, lineCount);
		} catch (Exception e) {
		  GameDebug.LogException(e,  "key name={1}, line = {0}",lineCount,csv[0]);
		}
	  }
	}
  	
  	public static void CreateByMeta(string configName, Action<string[],CsvReader, int> oneLine) {
      if (oneLine == null) {
        return;
      }
      ConfigHelper.AutoConfigMgr.UseResouce(configName, (TextReader reader) => {
        CustomLoader(reader, oneLine);
      });
  	}

  	public static void CreateByMeta(Action<string[],CsvReader, int> oneLine) {
      CreateByMeta(cfgfilename, oneLine);
  	}
  	/// <summary>
  	/// Errors outside a single row are logged here and end the read, leaving only the rows already
  	/// added.
  	/// </summary>
  	public static void CustomLoader(TextReader reader, Action<string[],CsvReader, int> oneLine) {
  		try {
  		   using (var csv = new CsvReader(reader, true)) {
             csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
             CreateByLine(csv, oneLine);
           }
  		} catch (System.Exception e)  {
  	    	GameDebug.LogException(e);
  		}
  	}

  	/// <summary>
  	/// Int32.Parse on column 0 throws on an empty or non-numeric key, so that row is logged and
  	/// dropped. A duplicate key is dropped the same way.
  	/// </summary>
  	public static Dictionary<int, TaoistConsumeCfg> Create(TextReader reader) {
  		var dict = new Dictionary<int, TaoistConsumeCfg>(184);
  		CustomLoader(reader, (headers, csv, rowCount) => {
            int key = Int32.Parse(csv[0]);
  			dict.Add(key, CreateFrom(csv));
  		});
  		return dict;
  	}
  	public static void Load(TextReader reader) {
  		if (cfgdict == null) {
  			cfgdict = Create(reader);
                MachineBase.OnDictionaryCreated.DoOnceNull();
  		}
  	}

 
  	/// <summary>
  	/// keyPred tests the parsed int before the object is built; linePred tests the built object.
  	/// </summary>
  	static void CreateOneLine(CsvReader csv, Dictionary<int, TaoistConsumeCfg> dict, Predicate<int> keyPred, Predicate<TaoistConsumeCfg> linePred = null){
  	  int key = Int32.Parse(csv[0]);
  	  if (keyPred != null && !keyPred(key)) {
  	    return;
      }
      var cfg = CreateFrom(csv);
      if (linePred != null && !linePred(cfg)) {
        return;
  	  }
  	  dict.Add(key,cfg);
  	}
  	
  	/// <summary>
  	/// Returns null when no filter is given; otherwise reads the default CSV into a new dictionary.
  	/// </summary>
  	static Dictionary<int, TaoistConsumeCfg> CreateByFilter(CsvReader csv, Dictionary<int, TaoistConsumeCfg> dict, Predicate<int> keyPred, Predicate<TaoistConsumeCfg> linePred = null) {
  	  if (keyPred == null && linePred == null) {
  	    return null;
      }
      Dictionary<int, TaoistConsumeCfg> result = new Dictionary<int, TaoistConsumeCfg>();
      CreateByMeta( (headers,lineCsv,rowCount) => {
      	CreateOneLine(lineCsv, result, keyPred, linePred); 
      });
      
      return result;
  	}
    
    public static Dictionary<int, TaoistConsumeCfg> Create() {
        Dictionary<int, TaoistConsumeCfg> result = new Dictionary<int, TaoistConsumeCfg>(184);
        CreateByMeta( (headers,csv,rowCount) => {
          int key = Int32.Parse(csv[0]);
          result.Add(key, CreateFrom(csv));
        });
        
        return result;
    }
    
    /// <summary>
    /// Only the first call, or the first after UnLoad, reads the CSV and runs the index hook.
    /// </summary>
    public static void Load() {
        if (cfgdict == null) {
            cfgdict = Create();
            MachineBase.OnDictionaryCreated.DoOnceNull();
        }
    }

    /// <summary>
    /// consumeLevelMap and consumeMaxLevelMap are not cleared here, so getCfg and getMaxLevel keep
    /// answering from them until the next Load rebuilds them.
    /// </summary>
    public static Dictionary<int,TaoistConsumeCfg> UnLoad()
    {
        Dictionary<int, TaoistConsumeCfg> preDict = cfgdict;
        cfgdict = null;
        return preDict;
    }
    /// <summary>
    /// Builds a new lambda on each call. The completion callback logs any exception carried in
    /// result, then runs act if one was given.
    /// </summary>
    public static void LoadAsyn(Action act)
    {
        MultiTasks.UIThreadEventMgr.RunNonUITask(() =>
        {
            Load();
        }
        , result =>
            {
                result.doIfSomething(arg =>
                {
                    GameDebug.LogException(arg);
                });
                if(act != null){
                  act();
                }
            });
    }
  	/// <summary>
  	/// Returns null for a key with no row.
  	/// </summary>
  	public static TaoistConsumeCfg GetByKey(int key) {
      Load();
      try {
  		TaoistConsumeCfg cfg;
		cfgdict.TryGetValue(key, out cfg);
		return cfg;
      } catch (System.Exception e) {
 		GameDebug.LogException(e);
         return null;
      }
  	}
  	
  	public static IEnumerable<KeyValuePair<int,TaoistConsumeCfg>> Get(Predicate<KeyValuePair<int, TaoistConsumeCfg>> match) {
  	  	  Load();
      try {
  	    return cfgdict.Filter(match);
  	  } catch (System.Exception e) {
 		GameDebug.LogException(e);
  	    return null;
      }
  	}
  	
  	public static IEnumerable<int> Keys() {
  	   Load();
      try {
  	    return cfgdict.Keys;
  	    } catch (System.Exception e) {
 		GameDebug.LogException(e);
     	 return null;
      }
  	}
  	
  	public static IEnumerable<TaoistConsumeCfg> Values() {
      Load();
      try {
  	    return cfgdict.Values;
  	      } catch (System.Exception e) {
 		GameDebug.LogException(e);
    	  return null;
      }
  	}

        protected override void WhenConstructed()
        {
            // criticalPlans must be a '|'-separated list of integers: "3|7|2" gives [3, 7, 2]. An
            // empty or non-numeric part makes int.Parse throw, and a null value makes Split throw,
            // so the row is not created.
            string[] tempcriticalPlans = criticalPlans.Split('|');
            seqList = new int[tempcriticalPlans.Length];
            for(int i = 0; i < tempcriticalPlans.Length; i++)
            {
                seqList[i] = int.Parse(tempcriticalPlans[i]);
            }
        }
        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public int[] getSeqList()
        {
            return seqList;
        }
        /// <summary>
        /// Returns 0 for a consumeId that has no rows.
        /// </summary>
        public static int getMaxLevel(int consumeId)
        {
            int maxLevel;
            if (consumeMaxLevelMap.TryGetValue(consumeId, out maxLevel))
            {
                return maxLevel;
            }
            return 0;
        }
        /// <summary>
        /// Returns null when no row has that exact (consumeId, level) pair. consumeLevelMap must
        /// already have been built.
        /// </summary>
        public static TaoistConsumeCfg getCfg(int consumeId, int level)
        {
            var key = FP.Tuple.Create(consumeId, level);
            TaoistConsumeCfg cfg;
            if (consumeLevelMap.TryGetValue(key, out cfg))
            {
                return cfg;
            }
            return null;
        }
        /// <summary>
        /// Returns -1 when no row matches, which keeps it distinct from a configured cost of 0.
        /// </summary>
        public static int getConsumeCoin(int consumeId, int level)
        {
            var cfg = getCfg(consumeId, level);
            if (cfg == null)
            {
                return -1;
            }
            return cfg.coinCount;
        }
        /// <summary>
        /// Returns null when no row matches; otherwise returns that row's shared seqList array.
        /// </summary>
        public static int[] getCriticalPlanIdList(int consumeId, int level)
        {
            var cfg = getCfg(consumeId, level);
            if (cfg == null)
            {
                return null;
            }
            return cfg.getSeqList();
        }
    }
}

namespace ConfigHelper {
  using CONFIG_TaoistMagic;
  using Common;
  /// <summary>
  /// Forwards each ConfigController call to TaoistConsumeCfg's static methods.
  /// </summary>
  internal class TaoistMagicTaoistConsumeCfgController: ConfigController {
    public override string name{get{return TaoistConsumeCfg.cfgfilename;}}
    public override void Load(){
       TaoistConsumeCfg.Load();
    }
    public override void UnLoad(){
       TaoistConsumeCfg.UnLoad();
    }
    public override void CreateByMeta(string configName,Action<string[],CsvReader, int> oneLine){
      TaoistConsumeCfg.CreateByMeta(configName,oneLine);
    }
  }
}
