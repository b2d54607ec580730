/*
 * Loads two CSV tables from the mainCity config folder into static caches of immutable row objects
 * keyed by column 0, with one class per table. Each class is paired with a ConfigHelper controller
 * that forwards to it. For each table, CreateByMeta opens the file through
 * AutoConfigMgr.UseResouce and wraps it in a header-aware CsvReader, and CreateByLine hands each
 * data row to a callback. Create's callback turns every row into an object keyed by its first
 * cell. Load fills the static cfgdict only while it is null, and every lookup calls Load first, so
 * the file is read on first use; UnLoad clears the cache so the next access reads it again.
 */
namespace CONFIG_mainCity
{
  public class citySpeakContent : Common.MachineBase
  {
    /// <summary>
    /// Resource name that the one-argument CreateByMeta passes to AutoConfigMgr.UseResouce; the
    /// controller's name property repeats this same string.
    /// </summary>
    public const string cfgfilename = "Assets/Config/mainCity/citySpeakContent.csv";

    /// <summary>
    /// Read from column 2; it stays 0 when the cell is empty, missing or not an integer, because
    /// int.TryParse writes 0 on failure.
    /// </summary>
    public readonly int cityType;
    public readonly string content;

    /// <summary>
    /// Shared cache of all rows keyed by column 0; Load and UnLoad use null to mean not loaded.
    /// </summary>
    static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent> cfgdict;
    /// <summary>
    /// Reads columns by position, not by header name: column 0 is the key, which the caller stores,
    /// and column 1 (Remarks) is skipped, so moving columns in the CSV shifts values into the wrong
    /// fields.
    /// </summary>
    private citySpeakContent(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
      int.TryParse(csv[2], out cityType);
      content = csv[3];
      // Called after every readonly field is assigned, so the base hook sees a fully built row.
      WhenConstructed();
    }

    /// <summary>
    /// Builds a new array on each get, so a caller can change it without affecting later calls; the
    /// order matches the column indexes the constructor reads.
    /// </summary>
    public static string[] Headers
    {
      get
      {
        string[] array = {"key", "Remarks", "cityType", "content"};
        return array;
      }
    }

    /// <summary>
    /// Finds a field by case-insensitive name and unboxes it to T, and the type must match exactly:
    /// GetByFieldName&lt;int&gt;("CityType", out v) succeeds, while
    /// GetByFieldName&lt;long&gt;("cityType", out v) returns false with v = 0.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
      object obj;
      bool ret = true;
      if (string.Compare(fieldName, "cityType", true) == 0)
        obj = this.cityType;
      else if (string.Compare(fieldName, "content", true) == 0)
        obj = this.content;
      else
      {
        // For an unknown name the result is false with default(T); the cast below cannot throw
        // here, because obj already holds a boxed T or null.
        obj = default(T);
        ret = false;
      }

      // A type mismatch throws InvalidCastException, and a null content cell cast to a value type
      // throws NullReferenceException; both are caught and reported as false with default(T).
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

    private static citySpeakContent CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
      return new citySpeakContent(csv);
    }

    /// <summary>
    /// Numbers records from 1 after the header line. A row whose callback throws, for example on a
    /// duplicate key, is logged with its row number and key, and reading goes on with the next
    /// record.
    /// </summary>
    private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      int row = 0;
      // Missing trailing cells read as null instead of throwing, so short rows still build, with 0
      // or null in the absent fields.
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
          // csv[0] still points at the failed record here, so the log names the offending key.
          GameDebug.LogException(ex, "key name={1}, line = {0}", row, csv[0]);
        }
      }
    }

    /// <summary>
    /// Does nothing without a callback, and errors opening or parsing the resource are logged
    /// rather than thrown, so a failed read leaves the caller's collection empty or partly filled.
    /// </summary>
    public static void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      if (oneLine == null)
        return;
      ConfigHelper.AutoConfigMgr.UseResouce(configName, (sr)=>{
        try
        {
          // The true argument treats the first line as headers, so it is never passed to the
          // callback as data.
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
    /// The key predicate runs before the row object is built, so rows with rejected keys are never
    /// parsed, while the line predicate sees the finished object; a repeated key makes dict.Add
    /// throw, which CreateByLine logs.
    /// </summary>
    private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent> dict, System.Predicate<string> keyPred, System.Predicate<citySpeakContent> linePred = null)
    {
      var key = csv[0];
      if (keyPred != null && !keyPred(key))
        return;
      var i = CreateFrom(csv);
      if (linePred != null && !linePred(i))
        return;
      dict.Add(key, i);
    }

    /// <summary>
    /// Returns null when both predicates are null; otherwise it reads the whole configured file
    /// again into a new dictionary that is separate from cfgdict.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv,
      System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent> dict,
      System.Predicate<string> keyPred, System.Predicate<citySpeakContent> linePred = null)
    {
      if (keyPred == null && linePred == null)
        return null;

      var result = new System.Collections.Generic.Dictionary<string, citySpeakContent>();
      CreateByMeta((headers, lineCsv, rowCount)=>{
        CreateOneLine(lineCsv, result, keyPred, linePred);
      });

      return result;
    }

    public static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent> Create()
    {
      // 22 is only the starting capacity; the dictionary grows beyond it as needed.
      var dictionary = new System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent>(22);
      CreateByMeta((headers, csv, rowCount)=>{
        string key	= csv[0];
        // Dictionary.Add throws on a repeated key, so the first row with a given key is kept and
        // later duplicates are logged and dropped.
        dictionary.Add(key, (CONFIG_mainCity.citySpeakContent.CreateFrom(csv)));
      });
      return dictionary;
    }

    /// <summary>
    /// Reading happens only while the cache is null, so an empty dictionary left by a failed read
    /// stays in place until UnLoad.
    /// </summary>
    public static void Load()
    {
      if (cfgdict == null)
        cfgdict = Create();
    }

    /// <summary>
    /// Returns the previous cache, which may be null, and clears the field so the next lookup reads
    /// the file again.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.citySpeakContent> UnLoad()
    {
      var ret = cfgdict;
      cfgdict = null;
      return ret;
    }

    /// <summary>
    /// Cached so every LoadAsyn call passes the same delegate instead of creating a new one.
    /// </summary>
    static System.Action loadAction;
    public static void LoadAsyn(System.Action act)
    {
      if (loadAction == null)
      {
        loadAction = ()=>{
          Load();
        };
      }

      // Load runs through RunNonUITask; the completion callback logs whatever doIfSomething passes
      // from result, then calls act whether or not an error was logged.
      MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result)=>{
        result.doIfSomething(arg => GameDebug.LogException(arg));
        if (act != null) act();
      });
    }

    /// <summary>
    /// Loads on demand; a null key returns null before TryGetValue, which would throw on null, and
    /// an absent key returns null because TryGetValue sets ret to its default.
    /// </summary>
    public static CONFIG_mainCity.citySpeakContent GetByKey(string key)
    {
      Load();

      try
      {
        if (key == null)
          return null;

        CONFIG_mainCity.citySpeakContent ret;
        cfgdict.TryGetValue(key, out ret);

        return ret;
      }
      catch (System.Exception ex)
      {
        GameDebug.LogException(ex);
        return null;
      }
    }

    public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, CONFIG_mainCity.citySpeakContent>> Get(System.Predicate<System.Collections.Generic.KeyValuePair<string, CONFIG_mainCity.citySpeakContent>> match)
    {
      Load();

      try
      {
        // Only exceptions raised during this call are caught; if Filter defers its work, errors
        // from match surface later, during enumeration.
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
        // Returns the key view of the dictionary that is cached at call time, so it keeps showing
        // that dictionary after UnLoad clears the field.
        return cfgdict.Keys;
      }
      catch (System.Exception ex)
      {
        GameDebug.LogException(ex);
        return null;
      }
    }

    public static System.Collections.Generic.IEnumerable<citySpeakContent> Values()
    {
      Load();
      try
      {
        // Like Keys, this is a live view of the cached dictionary, not a copy.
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
  /// Lets ConfigHelper drive citySpeakContent through the ConfigController overrides; each member
  /// forwards to the static class.
  /// </summary>
  class mainCitycitySpeakContentController : ConfigController
  {
    public mainCitycitySpeakContentController()
    {
    }

    public override void Load()
    {
      CONFIG_mainCity.citySpeakContent.Load();
    }

    public override void UnLoad()
    {
      // Discards the dictionary that UnLoad returns; only the static cache is cleared.
      CONFIG_mainCity.citySpeakContent.UnLoad();
    }

    public override string name
    {
      // Must equal citySpeakContent.cfgfilename, which is written separately, so the two strings
      // have to change together.
      get { return "Assets/Config/mainCity/citySpeakContent.csv"; }
    }

    /// <summary>
    /// Forwards the caller's file name unchanged, so any file with this layout can be read through
    /// this table's pipeline.
    /// </summary>
    public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CONFIG_mainCity.citySpeakContent.CreateByMeta(configName, oneLine);
    }
  }
}
namespace CONFIG_mainCity
{
  /// <summary>
  /// Second mainCity table; it uses the same cache, load and lookup scheme as citySpeakContent,
  /// with more typed columns.
  /// </summary>
  public class title : Common.MachineBase
  {
    public const string cfgfilename = "Assets/Config/mainCity/title.csv";

    public readonly int cityType;
    public readonly string titleName;
    public readonly int picture;
    public readonly string picturePath;
    public readonly int show;
    public readonly float offsetX;
    public readonly float offsetY;

    static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title> cfgdict;
    /// <summary>
    /// picture and show parse as ints that default to 0; offsetX and offsetY use float.TryParse,
    /// which follows the current culture's number format, so the same text can give different
    /// results under another culture.
    /// </summary>
    private title(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
      int.TryParse(csv[2], out cityType);
      titleName = csv[3];
      int.TryParse(csv[4], out picture);
      picturePath = csv[5];
      int.TryParse(csv[6], out show);
      float.TryParse(csv[7], out offsetX);
      float.TryParse(csv[8], out offsetY);
      WhenConstructed();
    }

    public static string[] Headers
    {
      get
      {
        string[] array = {"key", "Remarks", "cityType", "titleName", "picture", "picturePath", "show", "offsetX", "offsetY"};
        return array;
      }
    }

    /// <summary>
    /// offsetX and offsetY are boxed floats, so they unbox only as float; asking for them as double
    /// returns false with 0.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
      object obj;
      bool ret = true;
      if (string.Compare(fieldName, "cityType", true) == 0)
        obj = this.cityType;
      else if (string.Compare(fieldName, "titleName", true) == 0)
        obj = this.titleName;
      else if (string.Compare(fieldName, "picture", true) == 0)
        obj = this.picture;
      else if (string.Compare(fieldName, "picturePath", true) == 0)
        obj = this.picturePath;
      else if (string.Compare(fieldName, "show", true) == 0)
        obj = this.show;
      else if (string.Compare(fieldName, "offsetX", true) == 0)
        obj = this.offsetX;
      else if (string.Compare(fieldName, "offsetY", true) == 0)
        obj = this.offsetY;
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

    private static title CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
      return new title(csv);
    }

    private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      int row = 0;
      // Missing trailing cells become null, so a short title row still builds, with 0 offsets and
      // null strings.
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

    private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title> dict, System.Predicate<string> keyPred, System.Predicate<title> linePred = null)
    {
      var key = csv[0];
      if (keyPred != null && !keyPred(key))
        return;
      var i = CreateFrom(csv);
      if (linePred != null && !linePred(i))
        return;
      // A key repeated in title.csv throws here, and CreateByLine logs it with its row number.
      dict.Add(key, i);
    }

    private static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv,
      System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title> dict,
      System.Predicate<string> keyPred, System.Predicate<title> linePred = null)
    {
      if (keyPred == null && linePred == null)
        return null;

      var result = new System.Collections.Generic.Dictionary<string, title>();
      CreateByMeta((headers, lineCsv, rowCount)=>{
        CreateOneLine(lineCsv, result, keyPred, linePred);
      });

      return result;
    }

    public static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title> Create()
    {
      // 17 is only the starting capacity.
      var dictionary = new System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title>(17);
      CreateByMeta((headers, csv, rowCount)=>{
        string key	= csv[0];
        dictionary.Add(key, (CONFIG_mainCity.title.CreateFrom(csv)));
      });
      return dictionary;
    }

    public static void Load()
    {
      // An empty result from a failed read is non-null, so it is kept and not retried until
      // UnLoad.
      if (cfgdict == null)
        cfgdict = Create();
    }

    public static System.Collections.Generic.Dictionary<string, CONFIG_mainCity.title> UnLoad()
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

      MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result)=>{
        result.doIfSomething(arg => GameDebug.LogException(arg));
        if (act != null) act();
      });
    }

    public static CONFIG_mainCity.title GetByKey(string key)
    {
      Load();

      try
      {
        // A null key would make TryGetValue throw, so it is turned into a null result first.
        if (key == null)
          return null;

        CONFIG_mainCity.title ret;
        cfgdict.TryGetValue(key, out ret);

        return ret;
      }
      catch (System.Exception ex)
      {
        GameDebug.LogException(ex);
        return null;
      }
    }

    public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, CONFIG_mainCity.title>> Get(System.Predicate<System.Collections.Generic.KeyValuePair<string, CONFIG_mainCity.title>> match)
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

    public static System.Collections.Generic.IEnumerable<title> Values()
    {
      Load();
      try
      {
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
  /// Lets ConfigHelper load and unload the title table; name must stay equal to title.cfgfilename.
  /// </summary>
  class mainCitytitleController : ConfigController
  {
    public mainCitytitleController()
    {
    }

    public override void Load()
    {
      CONFIG_mainCity.title.Load();
    }

    public override void UnLoad()
    {
      CONFIG_mainCity.title.UnLoad();
    }

    public override string name
    {
      get { return "Assets/Config/mainCity/title.csv"; }
    }

    public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
    {
      CONFIG_mainCity.title.CreateByMeta(configName, oneLine);
    }
  }
}
