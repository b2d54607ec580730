/*
 * Loads a CSV config of integer settings (count, cdTime, prizeAccLimit) into read-only records
 * held in a static dictionary keyed by the first column. Rows come from a CsvReader through
 * CreateByMeta → CustomLoader → CreateByLine, or from adapters. Each static lookup calls Load
 * first, so the dictionary is built on first use and kept until UnLoad. Bad rows are logged and
 * skipped one by one on the CSV path, while the adapter path stops at the first duplicate key.
 */
using System;
using Common;
using System.Collections.Generic;
using System.IO;
using FP;
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
namespace CONFIG_PeakArena
{
  public class peakArenaInfo : MachineBase

{

    public const string cfgfilename = "Assets/Config/PeakArena/peakArenaInfo.csv";
    public readonly int key;
    public readonly int count;
    public readonly int cdTime;
    public readonly int prizeAccLimit;

    static Dictionary<int, peakArenaInfo> cfgdict;

    /// <summary>
    /// Reads cells by position: column 0 is the key, column 1 (remarks) is skipped, and 2–4 are the
    /// values. An unparsable cell leaves that field at 0.
    /// </summary>
    private peakArenaInfo(CsvReader csv)
    {
        int.TryParse(csv[0], out key);
        int.TryParse(csv[2], out count);
        int.TryParse(csv[3], out cdTime);
        int.TryParse(csv[4], out prizeAccLimit);
        WhenConstructed();
    }


    /// <summary>
    /// Reads by names from Headers, so those array indexes must match the column positions used by
    /// the CSV constructor.
    /// </summary>
    public peakArenaInfo( ConfigHelper.Adapter adapter)
    {
        var headers = Headers;
        adapter.tryGetFieldValue(headers[0], out key);
        adapter.tryGetFieldValue(headers[2], out count);
        adapter.tryGetFieldValue(headers[3], out cdTime);
        adapter.tryGetFieldValue(headers[4], out prizeAccLimit);
        WhenConstructed();
    }

    /// <summary>
    /// A fresh array on each access; "remarks" has no field.
    /// </summary>
    public static string[] Headers{ get{ return new string[]{ "key", "remarks", "count", "cdTime", "prizeAccLimit"} ;}}

    /// <summary>
    /// Ignored while a dictionary is already loaded; call UnLoad first to rebuild.
    /// </summary>
    public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
    {
        if(cfgdict == null)
        {
            cfgdict = Create(sources);
            OnDictionaryCreated.DoOnceNull();
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, which abandons the whole build.
    /// </summary>
    public static Dictionary<int, peakArenaInfo> Create(IEnumerable<ConfigHelper.Adapter> sources)
    {
        var dicts = new Dictionary<int, peakArenaInfo>();
        foreach(var src in sources)
        {
            var id = src.getFieldValue<int>("key");
            dicts.Add(id, new peakArenaInfo(src));
        }
        return dicts;
    }

    /// <summary>
    /// Case-insensitive name match. An unknown name, or a type other than int (boxed int unboxes
    /// only to int), returns false and default(T).
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
        object val;
        var Ok = true;
        if (0 == string.Compare(fieldName, "key", true))
        {
            val = key;
        }
        else if (0 == string.Compare(fieldName, "count", true))
        {
            val = count;
        }
        else if (0 == string.Compare(fieldName, "cdTime", true))
        {
            val = cdTime;
        }
        else if (0 == string.Compare(fieldName, "prizeAccLimit", true))
        {
            val = prizeAccLimit;
        }
        else
        {
            val = default(T);
            Ok = false;
        }
        try
        {
            value = (T)val;
        }
        catch(Exception)
        {
            value = default(T);
            Ok = false;
        }
        return Ok;
    }

    static peakArenaInfo CreateFrom(CsvReader csv)
    {
      return new peakArenaInfo(csv);
    }

    /// <summary>
    /// Counts data rows from 1. Exceptions from a row are logged with its number and first cell,
    /// and reading moves on.
    /// </summary>
    static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
    {
        var rowcount = 0;
        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
        var headers = csv.GetFieldHeaders();
        while (csv.ReadNextRecord())
        {
            rowcount++;
            try
            {
                oneLine(headers, csv, rowcount);
            }
            catch (Exception e)
            {
                GameDebug.LogException(e, "key name={1}, line = {0}", rowcount, csv[0]);
            }
        }
    }
    /// <summary>
    /// A null callback returns without opening the resource.
    /// </summary>
    public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
    {
        if (oneLine == null)
        {
            return;
        }
        ConfigHelper.AutoConfigMgr.UseResouce(configName, stream =>
        {
            CustomLoader(stream, oneLine);
        });
    }
    public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
    {
      CreateByMeta(cfgfilename, oneLine);
    }

    /// <summary>
    /// The first line is taken as headers. Errors outside the per-row handler are logged and
    /// swallowed, leaving any rows already added.
    /// </summary>
    public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
    {
        try
        {
            using (CsvReader csv = new CsvReader(reader, true))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                CreateByLine(csv, oneLine);
            }
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
        }
    }

    /// <summary>
    /// A bad or repeated key throws inside the callback and is caught per row, so that row is
    /// missing from the result. 5 is only the starting capacity.
    /// </summary>
    public static Dictionary<int, peakArenaInfo> Create(TextReader reader)
    {
        var result = new Dictionary<int, peakArenaInfo>(5);
        CustomLoader(reader, (headers, csv, rowCount) =>
            {
                var key = int.Parse(csv[0]);
                result.Add(key, CreateFrom(csv));
            });
        return result;
    }

    public static void Load(TextReader reader)
    {
        if (cfgdict == null)
        {
            cfgdict = Create(reader);
            OnDictionaryCreated.DoOnceNull();
        }

    }
    /// <summary>
    /// The key filter runs before construction; the line filter sees the built record.
    /// </summary>
    static void CreateOneLine(CsvReader csv, Dictionary<int, peakArenaInfo> dict, Predicate<int> keyPred, Predicate<peakArenaInfo> linePred = null)
    {
        var key = 0;
        key = int.Parse(csv[0]);
        if (keyPred != null && !keyPred(key))
        {
            return;
        }
        var line = CreateFrom(csv);
        if (linePred != null && !linePred(line))
        {
            return;
        }
        dict.Add(key, line);
        return;
    }
    /// <summary>
    /// Returns null without reading when both filters are null.
    /// </summary>
    static Dictionary<int, peakArenaInfo> CreateByFilter(CsvReader csv, Dictionary<int, peakArenaInfo> dict, Predicate<int> keyPred, Predicate<peakArenaInfo> linePred = null)
    {
        if (keyPred == null && linePred == null)
        {
            return null;
        }
        var result = new Dictionary<int, peakArenaInfo>();
        CreateByMeta((headers, lineCsv, rowCount) =>
        {
            CreateOneLine(lineCsv, result, keyPred, linePred);
        });
        return result;
    }
    public static Dictionary<int, peakArenaInfo> Create()
    {
        var result = new Dictionary<int, peakArenaInfo>(5);
        CreateByMeta((headers, csv, rowCount) =>
            {
                var key = int.Parse(csv[0]);
                result.Add(key, CreateFrom(csv));
            });
        return result;
    }

    /// <summary>
    /// Lazy loader used by every lookup.
    /// </summary>
    public static void Load()
    {
        if (cfgdict == null)
        {
            cfgdict = Create();
            OnDictionaryCreated.DoOnceNull();
        }

    }
    /// <summary>
    /// Returns the old dictionary and clears it so the next lookup reloads.
    /// </summary>
    public static Dictionary<int, peakArenaInfo> UnLoad()
    {
        var t = cfgdict;
        cfgdict = null; 
        return t;
    }

    static Action loadAction;
    /// <summary>
    /// Loads off the UI thread, logs any exception from the result, then always calls act if it is
    /// given.
    /// </summary>
    public static void LoadAsyn( Action act)
    {
        if (loadAction == null)
        {
            loadAction = () =>
            {
                Load();
            };
        }
        UIThreadEventMgr.RunNonUITask(loadAction, result =>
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
    /// Returns null for an absent key.
    /// </summary>
    public static peakArenaInfo GetByKey(int key)
    {
        Load();
        try
        {
            peakArenaInfo t;
            cfgdict.TryGetValue(key, out t);
            return t;
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }

    }
    public static IEnumerable<KeyValuePair<int, peakArenaInfo>> Get( Predicate<KeyValuePair<int, peakArenaInfo>> match)
    {
        Load();
        try
        {
            return cfgdict.Filter(match);
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }

    }
    /// <summary>
    /// Returns the dictionary's key collection itself, not a copy.
    /// </summary>
    public static IEnumerable<int> Keys()
    {
        Load();
        try
        {
            return cfgdict.Keys;
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }

    }

    public static IEnumerable<peakArenaInfo> Values()
    {
        Load();
        try
        {
            return cfgdict.Values;
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }

    }
  }
}
