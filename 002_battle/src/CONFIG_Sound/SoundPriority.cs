/*
 * Loads sound priority rows from a CSV, or from ConfigHelper adapters, into a string-keyed
 * dictionary of read-only SoundPriority objects, and does so lazily the first time any static
 * lookup runs. Each object's construction ends in WhenConstructed, which parses the two comma
 * lists and registers the object in two static indexes, one by sound type and one by priority
 * number, that the GetSoundPriotity lookups read. Reading goes CreateByMeta → CustomLoader →
 * CreateByLine, which hands every record to a per-row callback and logs and skips any row that
 * throws. SoundSoundPriorityController exposes Load, UnLoad and CreateByMeta to ConfigController,
 * with the CSV path as its name.
 */
using System;
using System.Collections.Generic;
using CONFIG_Sound;
using LumenWorks.Framework.IO.Csv;
using FP;
using Common;
using System.IO;
using ConfigHelper;
namespace CONFIG_Sound {
  public class SoundPriority: MachineBase  {
  	public 	enum SoundType{
      BG_SOUND = 0,//背景音乐
      EFFECT_SOUND = 1,//特效音效
      ROLE_SHOW_SOUND = 2,//角色语音
      MM_OR_PLOT_SOUND = 3,//主界面和剧情音效
      PLOT_SOUND_MUTLI = 4,//剧情音效 多音效
      TWEEN_OUT_SOUND = 5,    //淡出播放的音效 (临时优先级) see reduceVolume 属性
      VOICE_NO_LOST = 6,      // voice that must not be cut, ranked with MM_OR_PLOT_SOUND
    };
  	public const string cfgfilename = "Assets/Config/Sound/SoundPriority.csv";
  	public readonly SoundPriority.SoundType SoundTypeField;
  	public readonly int priority;
  	/// <summary>
  	/// Comma-separated integers that WhenConstructed parses into checkPriorityList.
  	/// </summary>
  	public readonly string checkPriority;
    public readonly float reduceVolume;
    /// <summary>
    /// A comma-separated triple that, when it has at least three parts, overrides the three
    /// defaults below in order: volume change speed, timer speed, duration times.
    /// </summary>
    public readonly string tweenOutParam;
      
    private List<int> checkPriorityList = new List<int>();
    /// <summary>
    /// These defaults apply whenever tweenOutParam is empty or has fewer than three parts. Field
    /// initializers run before the constructor body, so the values are already set when
    /// WhenConstructed reads them.
    /// </summary>
    private float volumeChangeSpeed = -0.2f;
    private float changeTimerSpeed = 0.1f;
    private int durationTimes = 5;
  	/// <summary>
  	/// Columns follow Headers: column 0 is key and column 1 is Remarks, and neither is stored.
  	/// Enum.Parse throws on a name that is not a SoundType member; CreateByLine catches that, logs
  	/// it and skips the row. A failed TryParse leaves priority or reduceVolume at 0.
  	/// </summary>
  	SoundPriority(CsvReader csv){
  	  SoundTypeField = (SoundType)Enum.Parse(typeof(SoundType), csv[2]);
  	  int.TryParse( csv[3],out priority);
  	  checkPriority =csv[4];
      float.TryParse(csv[5],out reduceVolume);
      tweenOutParam = csv[6];
      WhenConstructed();
  	}
  	
  	/// <summary>
  	/// Uses the same column order as the CSV constructor, but looks each field up by its header
  	/// name through the adapter.
  	/// </summary>
  	public SoundPriority(ConfigHelper.Adapter adapter){
        var fieldNames = Headers;
        SoundTypeField = adapter.getFieldValue<SoundPriority.SoundType>(fieldNames[2]);
        adapter.tryGetFieldValue<int>(fieldNames[3], out priority);
        checkPriority = adapter.getFieldValue(fieldNames[4]);
        adapter.tryGetFieldValue<float>(fieldNames[5], out reduceVolume);
        tweenOutParam = adapter.getFieldValue(fieldNames[6]);
        WhenConstructed();
  	}
  	
  	/// <summary>
  	/// Filled from WhenConstructed. The first row seen for a given SoundType or priority wins, and
  	/// later duplicates are ignored. UnLoad clears only cfgdict, so these maps keep their entries
  	/// across a reload.
  	/// </summary>
  	private static Dictionary<SoundType, SoundPriority> cfgMap = new Dictionary<SoundType, SoundPriority>();
    private static Dictionary<int,SoundPriority> soundPriorityMap = new Dictionary<int, SoundPriority>();
  	public static string[] Headers
    {
        get { 
			var fieldNames = new[] {
				"key",
				"Remarks",
				"SoundTypeField",
				"priority",
				"checkPriority",
                "reduceVolume",
                "tweenOutParam"
			};
			return fieldNames;
        }
    }
  	/// <summary>
  	/// Runs Create and the OnDictionaryCreated hook only while cfgdict is null, so later calls do
  	/// nothing until UnLoad.
  	/// </summary>
  	public static void Load(IEnumerable<ConfigHelper.Adapter> sources) {
  	  if (cfgdict == null) {
  	  cfgdict = Create(sources);
  	  MachineBase.OnDictionaryCreated.DoOnceNull();
  	  }
  	}
  	
  	/// <summary>
  	/// A repeated key makes Dictionary.Add throw, and nothing here catches it.
  	/// </summary>
  	public static Dictionary<string, SoundPriority> Create(IEnumerable<ConfigHelper.Adapter> sources) {
      var result = new Dictionary<string, SoundPriority>();
      foreach(var adapter in sources)
      {
        string key = adapter.getFieldValue("key");
        result.Add(key, new SoundPriority( adapter));
      
      }
      return result;
  	}
    
    /// <summary>
    /// Matches names case-insensitively; key and Remarks cannot be read here. The (T) cast unboxes,
    /// so T must be the field's exact type: GetByFieldName&lt;long&gt;("priority") fails the cast
    /// and returns false with default(T). An unknown name also returns false.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value) {
      var bRes = true;
      object val;
      if (String.Compare(fieldName, "SoundTypeField", true) == 0) {
        val = this.SoundTypeField;
      } else 
      if (String.Compare(fieldName, "priority", true) == 0) {
        val = this.priority;
      } else 
      if (String.Compare(fieldName, "checkPriority", true) == 0) {
        val = this.checkPriority;
      }else 
      if(String.Compare(fieldName, "reduceVolume", true)==0){
          val = this.reduceVolume;
      }else 
      if(String.Compare(fieldName, "tweenOutParam", true)==0){
          val = this.tweenOutParam;
      }
      else {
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
  	
  	static SoundPriority CreateFrom(CsvReader csv) {
      return new SoundPriority(csv);
  	}
  	
  	/// <summary>
  	/// lineCount is 1 for the first data record because GetFieldHeaders has already consumed the
  	/// header row. An exception from one row is logged with its line and first column, and the loop
  	/// moves on to the next record.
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
  	
  	/// <summary>
  	/// A null callback returns before any resource is requested. Otherwise the TextReader that
  	/// AutoConfigMgr.UseResouce supplies for configName is passed to CustomLoader.
  	/// </summary>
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
  	/// The true argument makes CsvReader treat the first line as headers. Errors outside a single
  	/// row, such as a failing header read, are logged here and end the read, leaving whatever the
  	/// callback has already collected.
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
  	/// Keys are taken from column 0 as raw strings. A duplicate key throws inside the row callback,
  	/// so the first row is kept and the later one is logged.
  	/// </summary>
  	public static Dictionary<string, SoundPriority> Create(TextReader reader) {
  		var dict = new Dictionary<string, SoundPriority>(10);
  		CustomLoader(reader, (headers, csv, rowCount) => {
              string key = csv[0];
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
  	/// keyPred is checked before the object is built, so a rejected key never runs the constructor
  	/// or touches the static indexes. linePred sees the built object, which has already registered
  	/// itself in cfgMap and soundPriorityMap even if it is then dropped.
  	/// </summary>
  	static void CreateOneLine(CsvReader csv, Dictionary<string, SoundPriority> dict, Predicate<string> keyPred, Predicate<SoundPriority> linePred = null){
  	  string key = csv[0];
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
  	/// Returns null when neither filter is given; otherwise reads the default CSV through
  	/// CreateByMeta into a new dictionary.
  	/// </summary>
  	static Dictionary<string, SoundPriority> CreateByFilter(CsvReader csv, Dictionary<string, SoundPriority> dict, Predicate<string> keyPred, Predicate<SoundPriority> linePred = null) {
  	  if (keyPred == null && linePred == null) {
  	    return null;
      }
      Dictionary<string, SoundPriority> result = new Dictionary<string, SoundPriority>();
      CreateByMeta( (headers,lineCsv,rowCount) => {
      	CreateOneLine(lineCsv, result, keyPred, linePred); 
      });
      
      return result;
  	}
    
    public static Dictionary<string, SoundPriority> Create() {
        Dictionary<string, SoundPriority> result = new Dictionary<string, SoundPriority>(10);
        CreateByMeta( (headers,csv,rowCount) => {
          string key = csv[0];
          result.Add(key, CreateFrom(csv));
        });
        
        return result;
    }
    
    /// <summary>
    /// The lazy entry point used by every static lookup below: only the first call, or the first
    /// after UnLoad, reads the CSV.
    /// </summary>
    public static void Load() {
        if (cfgdict == null) {
            cfgdict = Create();
            MachineBase.OnDictionaryCreated.DoOnceNull();
        }
    }

    /// <summary>
    /// Returns the old dictionary and sets cfgdict to null so that the next lookup reloads.
    /// </summary>
    public static Dictionary<string,SoundPriority> UnLoad()
    {
        Dictionary<string, SoundPriority> preDict = cfgdict;
        cfgdict = null;
        return preDict;
    }
    
    /// <summary>
    /// Built once and reused by every LoadAsyn call.
    /// </summary>
    static Action loadAction;
    public static void LoadAsyn(Action act)
    {
        if (loadAction == null) {
            loadAction = () =>
            {
                Load();
            };
        }     
        
        // The completion callback logs any exception carried in result through doIfSomething, then
        // runs act if one was given.
        MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
        {
            result.doIfSomething(arg =>
            {
                GameDebug.LogException(arg);
            });

            if (act != null)
            {
                act();
            }
        });
    }
  	/// <summary>
  	/// A null key returns null here, because Dictionary.TryGetValue would throw on it. A key that
  	/// is not present yields null through TryGetValue.
  	/// </summary>
  	public static SoundPriority GetByKey(string key) {
      Load();
      try {
  		if (key == null) {
            return null;
    	}
  		SoundPriority cfg;
		cfgdict.TryGetValue(key, out cfg);
		return cfg;
      } catch (System.Exception e) {
 		GameDebug.LogException(e);
         return null;
      }
  	}
  	
  	public static IEnumerable<KeyValuePair<string,SoundPriority>> Get(Predicate<KeyValuePair<string, SoundPriority>> match) {
  	  	  Load();
      try {
  	    return cfgdict.Filter(match);
  	  } catch (System.Exception e) {
 		GameDebug.LogException(e);
  	    return null;
      }
  	}
  	
  	public static IEnumerable<string> Keys() {
  	   Load();
      try {
  	    // Returns cfgdict's own key collection, not a copy.
  	    return cfgdict.Keys;
  	    } catch (System.Exception e) {
 		GameDebug.LogException(e);
     	 return null;
      }
  	}
  	
  	public static IEnumerable<SoundPriority> Values() {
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
  	    base.WhenConstructed();

  	    if (!string.IsNullOrEmpty(this.checkPriority))
  	    {
  	        // Entries that are not integers are skipped, so "1,x,3" gives [1, 3]. Repeated values
  	        // are all kept.
  	        var priorityArray = this.checkPriority.Split(',');
             for (int i=0;i<priorityArray.Length;i++)
             {
                 int result=0;
                 if (int.TryParse(priorityArray[i], out result))
                 {
                     this.checkPriorityList.Add(result);
                 }
             }
  	    }
  	    if (!cfgMap.ContainsKey(SoundTypeField))
  	    {
  	        cfgMap.Add(SoundTypeField, this);
  	    }
        if (!soundPriorityMap.ContainsKey(priority))
        {
            soundPriorityMap.Add(priority, this);
        }
        if (!string.IsNullOrEmpty(this.tweenOutParam))
  	    {
  	        var paramArray = this.tweenOutParam.Split(',');
  	        // For example, "-0.5,0.05,10" sets -0.5, 0.05 and 10. A part that fails to parse is
  	        // set to 0 by TryParse rather than left at its default.
  	        if (paramArray.Length >= 3)
  	        {
                float.TryParse(paramArray[0], out this.volumeChangeSpeed);
                float.TryParse(paramArray[1], out this.changeTimerSpeed);
                int.TryParse(paramArray[2], out this.durationTimes);
            }
  	    }
  	}

    /// <summary>
    /// Returns the instance's own list, so any change a caller makes persists.
    /// </summary>
    public List<int> GetCheckPriorityList()
    {
        return this.checkPriorityList;
    }

    public float VolumeChangeSpeed { get { return this.volumeChangeSpeed; } }
    public float ChangeTimerSpeed { get { return this.changeTimerSpeed; } }
    public int DurationTimes { get { return this.durationTimes; } }

    /// <summary>
    /// Load runs first because cfgMap is filled only as rows are constructed. Returns null when no
    /// row has that SoundType.
    /// </summary>
    public static SoundPriority GetSoundPriotity(SoundPriority.SoundType soundType)
    {
        Load();
        if (!cfgMap.ContainsKey(soundType))
        {
            return null;
        }
        return cfgMap[soundType];
    }

    public static SoundPriority GetSoundPriotityByPriority(int priority)
    {
        Load();
        if (!soundPriorityMap.ContainsKey(priority))
        {
            return null;
        }
        return soundPriorityMap[priority];
    }

    /// <summary>
    /// Counts distinct priority values rather than rows, because duplicate priorities are dropped
    /// from soundPriorityMap.
    /// </summary>
    public static int GetSize()
    {
        Load();
        return soundPriorityMap.Count;
    }
    
  	private static Dictionary<string, SoundPriority> cfgdict;
  }
  
}

namespace ConfigHelper {
  using CONFIG_Sound;
  using Common;
  /// <summary>
  /// Forwards each ConfigController call to SoundPriority's static methods.
  /// </summary>
  internal class SoundSoundPriorityController: ConfigController {
    public override string name{get{return SoundPriority.cfgfilename;}}
    public override void Load(){
       SoundPriority.Load();
    }
    public override void UnLoad(){
       SoundPriority.UnLoad();
    }
    public override void CreateByMeta(string configName,Action<string[],CsvReader, int> oneLine){
      SoundPriority.CreateByMeta(configName,oneLine);
    }
  }
}
