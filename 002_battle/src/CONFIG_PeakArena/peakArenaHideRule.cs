/*
 * Turns each row of a CSV config into a read-only record and keeps the records in a static
 * dictionary keyed by the integer in the first column. Each record holds a level range plus three
 * hide flags. Rows come either from a CsvReader (CreateByMeta → CustomLoader → CreateByLine →
 * per-row callback) or from adapters. Both constructors end in WhenConstructed, which splits the
 * range text into min and max. Each static lookup calls Load first, so the dictionary is built on
 * first use and kept until UnLoad clears it. GetByLevel then scans the rules for one whose range
 * contains a given level.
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
  public class peakArenaHideRule : MachineBase

{

    public const string cfgfilename = "Assets/Config/PeakArena/peakArenaHideRule.csv";
    public readonly int key;
    public readonly string range;
    public readonly bool hideEnemy1;
    public readonly bool hideEnemy2;
    public readonly bool hideEnemy3;

    static Dictionary<int, peakArenaHideRule> cfgdict;

    /// <summary>
    /// Reads cells by position: column 0 is the key, column 1 (remarks) is skipped, 2 is the range
    /// and 3–5 are the flags. A cell that fails to parse leaves the key at 0 or the flag at false
    /// instead of throwing. range must be assigned before WhenConstructed, which splits it.
    /// </summary>
    private peakArenaHideRule(CsvReader csv)
    {
        int.TryParse(csv[0], out key);
        range = csv[2];
        bool.TryParse(csv[3], out hideEnemy1);
        bool.TryParse(csv[4], out hideEnemy2);
        bool.TryParse(csv[5], out hideEnemy3);
        WhenConstructed();
    }


    /// <summary>
    /// Reads the same fields by header name taken from Headers, so the indexes used here must stay
    /// in step with the order of that array.
    /// </summary>
    public peakArenaHideRule( ConfigHelper.Adapter adapter)
    {
        var headers = Headers;
        adapter.tryGetFieldValue(headers[0], out key);
        range = adapter.getFieldValue(headers[2]);
        adapter.tryGetFieldValue(headers[3], out hideEnemy1);
        adapter.tryGetFieldValue(headers[4], out hideEnemy2);
        adapter.tryGetFieldValue(headers[5], out hideEnemy3);
        WhenConstructed();
    }

    /// <summary>
    /// Builds a new array on each access. Index 1, "remarks", has no matching field.
    /// </summary>
    public static string[] Headers{ get{ return new string[]{ "key", "remarks", "range", "hideEnemy1", "hideEnemy2", "hideEnemy3"} ;}}

    /// <summary>
    /// Builds only when nothing is loaded; a later call with other sources is ignored until UnLoad
    /// runs.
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
    /// A duplicate key makes Dictionary.Add throw and aborts the whole build, unlike the CSV path,
    /// which skips bad rows one at a time.
    /// </summary>
    public static Dictionary<int, peakArenaHideRule> Create(IEnumerable<ConfigHelper.Adapter> sources)
    {
        var dicts = new Dictionary<int, peakArenaHideRule>();
        foreach(var src in sources)
        {
            var id = src.getFieldValue<int>("key");
            dicts.Add(id, new peakArenaHideRule(src));
        }
        return dicts;
    }

    /// <summary>
    /// Matches the name case-insensitively. It returns false with default(T) for an unknown name or
    /// for a failed cast. For example, asking for "hideEnemy1" as int fails because a boxed bool
    /// only unboxes to bool.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
        object val;
        var Ok = true;
        if (0 == string.Compare(fieldName, "key", true))
        {
            val = key;
        }
        else if (0 == string.Compare(fieldName, "range", true))
        {
            val = range;
        }
        else if (0 == string.Compare(fieldName, "hideEnemy1", true))
        {
            val = hideEnemy1;
        }
        else if (0 == string.Compare(fieldName, "hideEnemy2", true))
        {
            val = hideEnemy2;
        }
        else if (0 == string.Compare(fieldName, "hideEnemy3", true))
        {
            val = hideEnemy3;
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

    static peakArenaHideRule CreateFrom(CsvReader csv)
    {
      return new peakArenaHideRule(csv);
    }

    /// <summary>
    /// rowcount is 1 for the first data row after the header. An exception from the callback is
    /// logged with that row number and the first cell, then reading continues, so one bad row drops
    /// only itself.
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
    /// A null callback returns before any resource is opened. Otherwise the stream from the
    /// resource manager goes to CustomLoader.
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
    /// The reader is created with hasHeaders true, so the first line is consumed as headers.
    /// Failures outside the per-row handler are logged and swallowed, and callers keep whatever
    /// rows were added before the failure.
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
    /// A non-numeric key (int.Parse) or a repeated key (Add) throws inside the callback.
    /// CreateByLine catches that, so the row is logged and skipped. 7 is only the starting
    /// capacity.
    /// </summary>
    public static Dictionary<int, peakArenaHideRule> Create(TextReader reader)
    {
        var result = new Dictionary<int, peakArenaHideRule>(7);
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
    /// The key predicate runs before the record is built, so rejected keys cost no construction.
    /// The line predicate sees the finished record.
    /// </summary>
    static void CreateOneLine(CsvReader csv, Dictionary<int, peakArenaHideRule> dict, Predicate<int> keyPred, Predicate<peakArenaHideRule> linePred = null)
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
    /// Returns null when neither predicate is given. Otherwise it reads the default config file and
    /// keeps only the rows that pass both filters.
    /// </summary>
    static Dictionary<int, peakArenaHideRule> CreateByFilter(CsvReader csv, Dictionary<int, peakArenaHideRule> dict, Predicate<int> keyPred, Predicate<peakArenaHideRule> linePred = null)
    {
        if (keyPred == null && linePred == null)
        {
            return null;
        }
        var result = new Dictionary<int, peakArenaHideRule>();
        CreateByMeta((headers, lineCsv, rowCount) =>
        {
            CreateOneLine(lineCsv, result, keyPred, linePred);
        });
        return result;
    }
    public static Dictionary<int, peakArenaHideRule> Create()
    {
        var result = new Dictionary<int, peakArenaHideRule>(7);
        CreateByMeta((headers, csv, rowCount) =>
            {
                var key = int.Parse(csv[0]);
                result.Add(key, CreateFrom(csv));
            });
        return result;
    }

    /// <summary>
    /// The lazy entry point that every lookup below goes through.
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
    /// Hands back the old dictionary and clears the static one, so the next lookup reloads from the
    /// file.
    /// </summary>
    public static Dictionary<int, peakArenaHideRule> UnLoad()
    {
        var t = cfgdict;
        cfgdict = null; 
        return t;
    }

    static Action loadAction;
    /// <summary>
    /// Runs Load off the UI thread. The completion callback logs any exception carried in the
    /// result and then calls act even if loading failed.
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
    /// A missing key yields null through TryGetValue's default.
    /// </summary>
    public static peakArenaHideRule GetByKey(int key)
    {
        Load();
        try
        {
            peakArenaHideRule t;
            cfgdict.TryGetValue(key, out t);
            return t;
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }

    }
    public static IEnumerable<KeyValuePair<int, peakArenaHideRule>> Get( Predicate<KeyValuePair<int, peakArenaHideRule>> match)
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

    public static IEnumerable<peakArenaHideRule> Values()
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
    /// <summary>
    /// Inclusive level bounds taken from range.
    /// </summary>
    int min;
    int max;
    /// <summary>
    /// Examples: "3~10" gives min 3 and max 10; "5" gives min = max = 5. "abc" logs an error and
    /// leaves min = max = 0. "3~x" sets min 3, then the failed TryParse sets max to 0 and logs, so
    /// no level matches that rule.
    /// </summary>
    protected override void WhenConstructed()
    {
        var ss = range.Split('~');
        if (!Int32.TryParse(ss[0], out min))
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid range:{0} of key={1}", range, key);
        }
        max = min;

        if (ss.Length > 1 && !Int32.TryParse(ss[1], out max))
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid range:{0} of key={1}", range, key);
        }
    }

    /// <summary>
    /// Returns the first rule in dictionary enumeration order whose min ≤ level ≤ max. If ranges
    /// overlap, that order decides which rule wins. Returns null when no rule covers the level.
    /// </summary>
    public static peakArenaHideRule GetByLevel(int level)
    {
        Load();
        var vs = cfgdict.Values;
        foreach (var v in vs)
        {
            if (v.min <= level && level <= v.max)
            {
                return v;
            }
        }
        return null;
    }

  }
}
