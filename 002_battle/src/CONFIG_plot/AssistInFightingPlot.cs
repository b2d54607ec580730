/*
 * Loads plot-trigger rows from a CSV config into a key-to-row dictionary and decides which assist
 * plot should fire during a fight. Rows come either from ConfigHelper adapters or from CSV text
 * read through CsvReader. Every constructed row, whichever loader built it, also appends itself to
 * a per-levelId list in WhenConstructed. The static lookups call Load first, and Load builds the
 * dictionary only while it is null, so the first access pays for parsing. UnLoad drops both the
 * dictionary and the level lists, so the next lookup parses everything again.
 */
namespace CONFIG_plot {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.IO;
  using ConfigHelper;
  using LumenWorks.Framework.IO.Csv;
  using FP;
	using Common;
  
  public  class AssistInFightingPlot : MachineBase {
		public const string cfgfilename = @"Assets/Config/plot/AssistInFightingPlot.csv";

		/// <summary>
		/// Groups rows for GetAssistInFightingPlotList and GetAssistInFightingPlot, which receive
		/// this value as copyId.
		/// </summary>
		public readonly int levelId;
		public readonly int triggerType;
		public readonly int triggerHeroModelId;
		/// <summary>
		/// Threshold compared against the caller's value in GetAssistInFightingPlot: for
		/// MINE_TEAM_DIE_NUM the value must reach it, and for every other trigger type the value
		/// must not exceed it.
		/// </summary>
		public readonly float triggerValue;
		public readonly int triggerRound;
		public readonly string triggerPlotId;
		public readonly int plotType;
		/// <summary>
		/// Null means not loaded; every Load overload tests this, so repeated calls do nothing
		/// until UnLoad resets it.
		/// </summary>
		static Dictionary<string, AssistInFightingPlot> cfgdict = null;
		/// <summary>
		/// Cached delegate reused by LoadAsyn so repeated calls do not build a new lambda each
		/// time.
		/// </summary>
		static Action loadAction;

		/// <summary>
		/// Reads columns by position: column 0 is the key and column 1 the remark, and neither is
		/// stored here; columns 2 to 8 map to the fields in Headers order. A cell that fails to
		/// parse leaves its field at 0 instead of throwing, and triggerPlotId keeps the raw text.
		/// </summary>
		private AssistInFightingPlot(CsvReader csv)  {
			int.TryParse(csv[2], out this.levelId);
			int.TryParse(csv[3], out this.triggerType);
			int.TryParse(csv[4], out this.triggerHeroModelId);
			float.TryParse(csv[5], out this.triggerValue);
			int.TryParse(csv[6], out this.triggerRound);
			this.triggerPlotId = csv[7];
			int.TryParse(csv[8], out this.plotType);
			WhenConstructed();
		}

		/// <summary>
		/// Same mapping as the CSV constructor, but fields are looked up by the names in Headers
		/// rather than by column position.
		/// </summary>
		public AssistInFightingPlot(ConfigHelper.Adapter adapter) {
			string[] header = Headers;
			adapter.tryGetFieldValue<int>(header[2], out this.levelId);
			adapter.tryGetFieldValue<int>(header[3], out this.triggerType);
			adapter.tryGetFieldValue<int>(header[4], out this.triggerHeroModelId);
			adapter.tryGetFieldValue<float>(header[5], out this.triggerValue);
			adapter.tryGetFieldValue<int>(header[6], out this.triggerRound);
			this.triggerPlotId = adapter.getFieldValue(header[7]);
			adapter.tryGetFieldValue<int>(header[8], out this.plotType);
			WhenConstructed();
		}

		/// <summary>
		/// Filled from WhenConstructed, not from Load, and cleared by UnLoad, so loading
		/// again after UnLoad rebuilds each level's list.
		/// </summary>
		private static Dictionary<int, List<AssistInFightingPlot>> assistInFightingPlotMap = new Dictionary<int, List<AssistInFightingPlot>>();

        public static string[] Headers {
          get {
            // Builds a new array on each call; the positions must stay aligned with the csv[...]
            // indexes used by the CSV constructor, because the adapter constructor reads header[2]
            // to header[8].
            return new[]{"key","Remarks","levelId","triggerType","triggerHeroModelId","triggerValue","triggerRound","triggerPlotId","plotType"};
          }
        }
        
    /// <summary>
    /// Adapter-based variant of Load with the same null guard, so it is ignored once any Load
    /// overload has filled the dictionary.
    /// </summary>
    public static void Load(IEnumerable<ConfigHelper.Adapter> sources) {
      if (cfgdict == null) {
        cfgdict = Create(sources);
        DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
      }
    }
    public static Dictionary<string, AssistInFightingPlot> Create(IEnumerable<ConfigHelper.Adapter> sources) {
      var result = new Dictionary<string ,AssistInFightingPlot >();
      foreach(var src in sources) {
        var key = src.getFieldValue("key");
        // Dictionary.Add throws on a repeated key; here nothing catches it, so Create fails and
        // Load leaves cfgdict null.
        result.Add(key, new AssistInFightingPlot(src));
      }
      return result;
    }
        
        /// <summary>
        /// Matches fieldName case-insensitively, boxes the field and unboxes it to T. Unboxing
        /// needs the exact type: asking for triggerValue as int throws inside the try, so value
        /// becomes 0 and the method returns false. An unknown name also returns false, with
        /// default(T).
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value) {
          Object o;
          var ret = true;
          if (string.Compare(fieldName, "levelId", true) == 0) {
            o = this.levelId;
          }
          else if (string.Compare(fieldName, "triggerType", true) == 0) {
            o = this.triggerType;
          }
          else if (string.Compare(fieldName, "triggerHeroModelId", true) == 0) {
            o = this.triggerHeroModelId;
          }
          else if (string.Compare(fieldName, "triggerValue", true) == 0) {
            o = this.triggerValue;
          }
          else if (string.Compare(fieldName, "triggerRound", true) == 0) {
            o = this.triggerRound;
          }
          else if (string.Compare(fieldName, "triggerPlotId", true) == 0) {
            o = this.triggerPlotId;
          }
          else if (string.Compare(fieldName, "plotType", true) == 0) {
            o = this.plotType;
          }
          else {
            o = default(T);
            ret = false;
          }
          try {
            value = (T)o;
          }
          catch(Exception) {
            value = default(T);
            ret = false;
          }
          return ret;
        }

		private static AssistInFightingPlot CreateFrom(CsvReader csv) {
			return new AssistInFightingPlot(csv);
		}
		
		/// <summary>
		/// rowCount counts data rows from 1, with the header line excluded. An exception from
		/// oneLine is logged with that row number and the row's first cell, and reading then
		/// continues with the next row, so one bad row does not stop the load.
		/// </summary>
		private static void CreateByLine(CsvReader csv,Action<string[], CsvReader, int> oneLine) {
			var rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord()) {
				rowCount++;
				try {
					oneLine(headers, csv, rowCount);
				}
				catch(Exception ex) {
					GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			if (oneLine == null) return;
		
			// The reader that UseResouce passes to the lambda for configName is parsed by
			// CustomLoader with the given per-row callback.
			ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine) {
			CreateByMeta(cfgfilename, oneLine);
		}

		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine) {
			try {
		      // The true argument tells CsvReader that the first line is a header. The using block
		      // disposes the CSV reader, and a failure outside a single row callback is logged
		      // here rather than thrown.
		      using (var csv = new CsvReader(reader,true)) {
				csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
				CreateByLine(csv, oneLine);
		      }
			}
			catch(Exception ex) {
				GameDebug.LogException(ex);
			}
		}
	
    public static Dictionary<string, AssistInFightingPlot> Create(TextReader reader) {
      var ret = new Dictionary<string, AssistInFightingPlot>(6);
      CustomLoader(reader, (headers, csv, rowCount) => {
        var key = csv[0];
        // A repeated key makes Add throw inside CreateByLine's handler, so that row is logged and
        // skipped while earlier rows stay.
        ret.Add(key , CreateFrom(csv));
      }
      );
      return ret;
    }
    public static void Load(TextReader reader) {
      if (cfgdict == null) {
        cfgdict = Create(reader);
        DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
      }
    }
    /// <summary>
    /// Applies keyPred to the key before building the row and linePred afterwards, so a row
    /// rejected by key is never constructed.
    /// </summary>
    private static void CreateOneLine(
      CsvReader csv , Dictionary<string ,AssistInFightingPlot > dict
       , Predicate<string> keyPred , Predicate<AssistInFightingPlot > linePred = null
      ) {
		var key = csv[0];
		if (keyPred != null && !keyPred(key)) return;
		var t = CreateFrom(csv);
		if (linePred != null && !linePred(t)) return;
		dict.Add(key, t);
    }
    private static Dictionary<string, AssistInFightingPlot> CreateByFilter(CsvReader csv , Dictionary<string, AssistInFightingPlot> dict, 
    Predicate<string> keyPred , Predicate<AssistInFightingPlot > linePred = null
			) {
	    // With neither predicate there is nothing to filter, so null is returned instead of a copy
	    // of the whole file; otherwise the default config file is read afresh into a new
	    // dictionary.
	    if(keyPred == null && linePred == null) return null;
	    var ret = new Dictionary<string, AssistInFightingPlot>();
	    Action<string[], CsvReader, int> oneLine = (headers , lineCsv, rowCount) => CreateOneLine(lineCsv ,ret , keyPred , linePred);
      CreateByMeta(oneLine);
	    return ret;
	    }

		/// <summary>
		/// Reads the default config file through CreateByMeta; unlike Load, it never assigns
		/// cfgdict.
		/// </summary>
		public static Dictionary<string, AssistInFightingPlot> Create() {
			var ret = new Dictionary<string, AssistInFightingPlot>(6);
			CreateByMeta((headers, csv, rowCount) => {
				var key = csv[0];
				ret.Add(key, CreateFrom(csv));
			});
			
			return ret;
		}
		
		public static void Load() {
			if (cfgdict == null) {
				cfgdict = Create();
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
			}
		}

		/// <summary>
		/// Returns the previous dictionary, or null if nothing was loaded, and clears the level
		/// lists so a later Load refills them without duplicating rows.
		/// </summary>
		public static Dictionary<string, AssistInFightingPlot> UnLoad()
        {
	    Dictionary<string, AssistInFightingPlot> ret = cfgdict;
	    cfgdict = null;
	    assistInFightingPlotMap.Clear();
			return ret;
		}
		
       /// <summary>
       /// Runs Load through RunNonUITask. In the completion callback, it logs whatever
       /// doIfSomething finds in the result, then calls act if one was given, regardless of what
       /// was logged.
       /// </summary>
       public static void LoadAsyn(Action act) {
           if(loadAction == null) {
           loadAction = () => Load();
           }
           MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) => {
			     result.doIfSomething(
                   (arg) => GameDebug.LogException(arg));
		       if (act != null ) {
			   act();
			   }
               });
        }
		
		/// <summary>
		/// Loads on demand, then returns null for a null or unknown key instead of throwing.
		/// </summary>
		public static AssistInFightingPlot GetByKey(string key) {
        Load();
		try {
			return key == null?null : (cfgdict.ContainsKey(key)? cfgdict[key]:null);
		}
		catch (Exception ex) {
		   GameDebug.LogException(ex);
		   return null;
	    }
	}
	
		public static IEnumerable<KeyValuePair<string, AssistInFightingPlot>> Get(Predicate<KeyValuePair<string, AssistInFightingPlot>> match) {
        Load();

		try {
			return cfgdict.Filter(match);
		}
		catch (Exception ex) {
		   GameDebug.LogException(ex);
		   return null;
	    }
	}
	public static IEnumerable<string> Keys() {
        Load();	
		try {
			// Returns the dictionary's live key collection; after UnLoad and a reload, a
			// previously returned collection still refers to the old dictionary.
			return cfgdict.Keys;
		}
		catch (Exception ex) {
		   GameDebug.LogException(ex);
		   return null;
	    }
	}
	
	public static IEnumerable<AssistInFightingPlot> Values() {		
        Load();

		try {
			return cfgdict.Values;
		}
		catch (Exception ex) {
		   GameDebug.LogException(ex);
		   return null;
	    }
	}
	
	/// <summary>
	/// 解析完成之后调用，方便字段间的互相引用，也方便处理数据
	/// </summary>
	protected override void WhenConstructed()
	{
	    base.WhenConstructed();
	    if (assistInFightingPlotMap.ContainsKey(levelId))
	    {
	        List<AssistInFightingPlot> assistInFightingPlots = assistInFightingPlotMap[levelId];
	        assistInFightingPlots.Add(this);
	    }
	    else
	    {
	        List<AssistInFightingPlot> assistInFightingPlots = new List<AssistInFightingPlot>();
	        assistInFightingPlots.Add(this);
	        assistInFightingPlotMap.Add(levelId, assistInFightingPlots);
	    }
	}

	/// <summary>
	/// Returns the triggerPlotId of every row whose levelId equals copyId, in the order the rows
	/// were constructed, or null when the level has no rows. For example, two rows with levelId 101
	/// holding plot ids "p1" and "p2" give ["p1","p2"].
	/// </summary>
	public static List<string> GetAssistInFightingPlotList(int copyId)
	{
	    Load();
	    if (!assistInFightingPlotMap.ContainsKey(copyId))
	    {
	        return null;
	    }

	    List<AssistInFightingPlot> assistInFightingPlots = assistInFightingPlotMap[copyId];
	    if (assistInFightingPlots == null || assistInFightingPlots.Count <= 0)
	    {
	        return null;
	    }
	    int count = assistInFightingPlots.Count;
	    List<string> rst = new List<string>(count);
	    for(int i=0; i<count;i++)
	    {
	        AssistInFightingPlot assistInFightingPlot = assistInFightingPlots[i];
	        if(assistInFightingPlot == null)
	            continue;
	        rst.Add(assistInFightingPlot.triggerPlotId);
	    }
	    return rst;
	}
	
    /// <summary>
    /// Picks the row that should fire for one event. A row survives only if its triggerType
    /// matches, the value passes the threshold, PlotStatusMgr allows its plot to start, the hero
    /// filter accepts the caller, and triggerRound equals round exactly.
    /// </summary>
    public static AssistInFightingPlot GetAssistInFightingPlot(TriggerType triggerType, bool isMainRole, int triggerHeroModelId, float value,
	    int copyId, int round)
	{
	    Load();

	    if (!assistInFightingPlotMap.ContainsKey(copyId))
	    {
	        return null;
	    }

	    List<AssistInFightingPlot> assistInFightingPlots = assistInFightingPlotMap[copyId];
	    if (assistInFightingPlots == null || assistInFightingPlots.Count <= 0)
	    {
	        return null;
	    }

	    int maxRound = -1;
	    AssistInFightingPlot rst = null;
			for (int i = 0, count = assistInFightingPlots.Count; i < count; i++)
			{
				AssistInFightingPlot assistInFightingPlot = assistInFightingPlots[i];
				if (assistInFightingPlot == null)
				    continue;
				if (assistInFightingPlot.triggerType != (int)triggerType)
				{
				    continue;  
				}

				// The threshold works in opposite directions. For MINE_TEAM_DIE_NUM, a row with
				// triggerValue 2 fires for value 2 or 3 but not for 1; for other types, a row with
				// triggerValue 0.3 fires for 0.3 or 0.2 but not for 0.5.
				if (assistInFightingPlot.triggerType == (int) TriggerType.MINE_TEAM_DIE_NUM)
				{
					if (value < assistInFightingPlot.triggerValue)
					    continue;
				}
				else
				{
					if (value > assistInFightingPlot.triggerValue)
					    continue;
				}

				if (!battle.PlotStatusMgr.Instance.CheckAssistInFightingPlotStart(assistInFightingPlot.triggerPlotId))
				{
					continue;
				}
				
				// MAIN_HERO and OTHER_HERO filter on isMainRole, NONE and ALL_HERO accept any
				// hero, and any other number is treated as a model id that must equal the caller's
				// triggerHeroModelId. A continue inside this switch skips to the next row.
				switch (assistInFightingPlot.triggerHeroModelId)
				{
					case (int)TriggerHeroType.MAIN_HERO:
						if (!isMainRole)
							continue;
						break;
					case (int)TriggerHeroType.OTHER_HERO:
						if (isMainRole)
							continue;
						break;
					case (int)TriggerHeroType.NONE:
					case (int)TriggerHeroType.ALL_HERO:
						break;
					default:
						if (assistInFightingPlot.triggerHeroModelId != triggerHeroModelId)
							continue;
						break;
				}
				
				if (round != assistInFightingPlot.triggerRound)
				    continue;
				// The round check above already requires triggerRound == round, so every survivor
				// has the same triggerRound; only the first survivor in list order is kept, and
				// later ones never replace it.
				if (maxRound == -1 || assistInFightingPlot.triggerRound > maxRound)
				{
				    maxRound = assistInFightingPlot.triggerRound;
				    rst = assistInFightingPlot;
				}

			}
			return rst;
		}
	}
}
