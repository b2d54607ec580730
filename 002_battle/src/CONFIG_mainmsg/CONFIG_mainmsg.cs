/*
 * Loads the mainmsg DailyGifCfg CSV into a static dictionary of immutable rows keyed by column 0,
 * read lazily the first time any lookup calls Load. A ConfigHelper controller forwards Load,
 * UnLoad and CreateByMeta to the table. Rows pass from AutoConfigMgr.UseResouce through a
 * header-aware CsvReader to per-row callbacks. A row whose callback throws, such as one with a
 * repeated key, is logged with its row number and skipped.
 */
namespace CONFIG_mainmsg
{
  public class DailyGifCfg : Common.MachineBase
  {
    public const string cfgfilename = "Assets/Config/mainmsg/DailyGifCfg.csv";

    /// <summary>
    /// Parsed from column 2 and separate from the dictionary key in column 0; GetByKey matches the
    /// column 0 string, never this number.
    /// </summary>
    public readonly int id;
    public readonly string title;
    /// <summary>
    /// Kept as the raw cell text, or null when the cell is missing.
    /// </summary>
    public readonly string goods;

    static System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg> cfgdict;
    /// <summary>
    /// Reads cells by position: column 0 is the key, which the caller stores, column 1 is skipped,
    /// and a non-numeric id becomes 0.
    /// </summary>
    private DailyGifCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
      int.TryParse(csv[2], out id);
      title = csv[3];
      goods = csv[4];
      WhenConstructed();
    }

    public static string[] Headers
    {
      get
      {
        // The first entry is spelled "Key" here, unlike the other tables; the parsing shown reads
        // cells by index, so this spelling does not affect loading.
        string[] array = {"Key", "Remarks", "id", "title", "goods"};
        return array;
      }
    }

    /// <summary>
    /// Name matching ignores case, so "ID" finds id; id unboxes only as int, and any other T
    /// returns false with default(T).
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
      object obj;
      bool ret = true;
      if (string.Compare(fieldName, "id", true) == 0)
        obj = this.id;
      else if (string.Compare(fieldName, "title", true) == 0)
        obj = this.title;
      else if (string.Compare(fieldName, "goods", true) == 0)
        obj = this.goods;
      else
      {
        obj = default(T);
        ret = false;
      }

      try
      {
        value = (T)obj;
      }
      catch (System.Exception)
      {
        value = default(T);
        ret = false;
      }

      return ret;
    }

    private static DailyGifCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
      return new DailyGifCfg(csv);
    }

    /// <summary>
    /// Counts records from 1 after the header; an exception in one row is logged with the row
    /// number and the key cell, and the loop continues.
    /// </summary>
    private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      int row = 0;
      csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
      string[] headers = csv.GetFieldHeaders();
      while (csv.ReadNextRecord())
      {
        row++;
        try
        {
          oneLine(headers, csv, row);
        }
        catch (System.Exception ex)
        {
          GameDebug.LogException(ex, "key name={1}, line = {0}", row, csv[0]);
        }
      }
    }

    public static void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      if (oneLine == null)
        return;
      // Open and parse errors are logged inside this callback and not rethrown, so Create can
      // return an empty dictionary.
      ConfigHelper.AutoConfigMgr.UseResouce(configName, (sr)=>{
        try
        {
          using (LumenWorks.Framework.IO.Csv.CsvReader csv = new LumenWorks.Framework.IO.Csv.CsvReader(sr, true))
          {
            csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
            CreateByLine(csv, oneLine);
          }
        }
        catch (System.Exception e)
        {
          GameDebug.LogException(e);
        }
      });
    }

    public static void CreateByMeta(System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CreateByMeta(cfgfilename, oneLine);
    }

    /// <summary>
    /// A rejected key skips building the row; a row that fails the line predicate is built and then
    /// thrown away.
    /// </summary>
    private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg> dict, System.Predicate<string> keyPred, System.Predicate<DailyGifCfg> linePred = null)
    {
      var key = csv[0];
      if (keyPred != null && !keyPred(key))
        return;
      var i = CreateFrom(csv);
      if (linePred != null && !linePred(i))
        return;
      dict.Add(key, i);
    }

    private static System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv,
      System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg> dict,
      System.Predicate<string> keyPred, System.Predicate<DailyGifCfg> linePred = null)
    {
      // Both predicates null gives null rather than a full table; otherwise the file is read again
      // into a new dictionary.
      if (keyPred == null && linePred == null)
        return null;

      var result = new System.Collections.Generic.Dictionary<string, DailyGifCfg>();
      CreateByMeta((headers, lineCsv, rowCount)=>{
        CreateOneLine(lineCsv, result, keyPred, linePred);
      });

      return result;
    }

    public static System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg> Create()
    {
      // Starts with capacity 11 and grows as needed; duplicate keys throw in Add and are logged
      // per row.
      var dictionary = new System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg>(11);
      CreateByMeta((headers, csv, rowCount)=>{
        string key	= csv[0];
        dictionary.Add(key, (CONFIG_mainmsg.DailyGifCfg.CreateFrom(csv)));
      });
      return dictionary;
    }

    public static void Load()
    {
      // Only a null cache triggers a read; an empty dictionary from a failed read is kept until
      // UnLoad.
      if (cfgdict == null)
        cfgdict = Create();
    }

    public static System.Collections.Generic.Dictionary<string, CONFIG_mainmsg.DailyGifCfg> UnLoad()
    {
      var ret = cfgdict;
      cfgdict = null;
      return ret;
    }

    static System.Action loadAction;
    public static void LoadAsyn(System.Action act)
    {
      if (loadAction == null)
      {
        loadAction = ()=>{
          Load();
        };
      }

      // The completion callback logs what doIfSomething passes on, then runs act if one was given.
      MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result)=>{
        result.doIfSomething(arg => GameDebug.LogException(arg));
        if (act != null) act();
      });
    }

    public static CONFIG_mainmsg.DailyGifCfg GetByKey(string key)
    {
      Load();

      try
      {
        // Checked first because TryGetValue throws on a null key; an unknown key returns null.
        if (key == null)
          return null;

        CONFIG_mainmsg.DailyGifCfg ret;
        cfgdict.TryGetValue(key, out ret);

        return ret;
      }
      catch (System.Exception ex)
      {
        GameDebug.LogException(ex);
        return null;
      }
    }

    public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, CONFIG_mainmsg.DailyGifCfg>> Get(System.Predicate<System.Collections.Generic.KeyValuePair<string, CONFIG_mainmsg.DailyGifCfg>> match)
    {
      Load();

      try
      {
        return cfgdict.Filter(match);
      }
      catch (System.Exception ex)
      {
        GameDebug.LogException(ex);
        return null;
      }
    }

    public static System.Collections.Generic.IEnumerable<string> Keys()
    {
      Load();
      try
      {
        return cfgdict.Keys;
      }
      catch (System.Exception ex)
      {
        GameDebug.LogException(ex);
        return null;
      }
    }

    public static System.Collections.Generic.IEnumerable<DailyGifCfg> Values()
    {
      Load();
      try
      {
        // A live view of the cached dictionary; after UnLoad it still shows the old rows.
        return cfgdict.Values;
      }
      catch (System.Exception ex)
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
  /// Forwards ConfigController calls to DailyGifCfg; name repeats cfgfilename and must match it.
  /// </summary>
  class mainmsgDailyGifCfgController : ConfigController
  {
    public mainmsgDailyGifCfgController()
    {
    }

    public override void Load()
    {
      CONFIG_mainmsg.DailyGifCfg.Load();
    }

    public override void UnLoad()
    {
      CONFIG_mainmsg.DailyGifCfg.UnLoad();
    }

    public override string name
    {
      get { return "Assets/Config/mainmsg/DailyGifCfg.csv"; }
    }

    public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CONFIG_mainmsg.DailyGifCfg.CreateByMeta(configName, oneLine);
    }
  }
}
