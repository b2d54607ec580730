/*
 * Holds a daily time window read from a CSV with columns key, remarks, startTime and endTime, as
 * one read-only object per row in a static dictionary keyed by the integer key. The static
 * constructor loads the table as soon as the type is first touched. It then takes the first entry
 * the dictionary enumerates, splits its "H:M" times into four static hour and minute fields, and
 * formats CloseTip from them. isCloseTime compares the local clock against those fields, so it
 * depends only on that one row. Every lookup calls Load first, which reads the file only while the
 * dictionary is null, so UnLoad followed by any lookup rereads it.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.IO;
using LumenWorks.Framework.IO.Csv;


using fastCSV = LumenWorks.Framework.IO.Csv;

using UnityEngine;



namespace CONFIG_PeakArena{
/// <summary>
/// PeakArenaCloseCfg
/// </summary>
public class PeakArenaCloseCfg:Common.MachineBase
{





    /// <summary>
    /// position in resource
    /// </summary>
    public const string cfgfilename=@"Assets/Config/PeakArena/PeakArenaCloseCfg.csv";

   

    #region field
    
    /// <summary>
    /// 开关ID
    /// </summary>
    public readonly int key;
    
    /// <summary>
    /// 开启时间
    /// </summary>
    public readonly string startTime;
    
    /// <summary>
    /// 结束时间
    /// </summary>
    public readonly string endTime;

    #endregion

    #region constructor




    /// <summary>
    /// Builds a row from the current CSV record by position: column 0 is the key, column 1
    /// (remarks) is skipped, and columns 2 and 3 are kept as raw strings. A non-numeric key leaves
    /// the key field at 0 here, although the dictionary key comes from a separate int.Parse of the
    /// same cell.
    /// </summary>
    private  PeakArenaCloseCfg(fastCSV.CsvReader csv)
    {
        
        //unique key
        int.TryParse( csv[0], out key );


        //开启时间
        startTime=( csv[2] );
        //结束时间
        endTime=( csv[3] );
           WhenConstructed();
    }

    /// <summary>
    /// Reads the same fields by header name through the adapter, taking the names from Headers so
    /// they match the CSV column order; index 1 (remarks) is again skipped.
    /// </summary>
    public PeakArenaCloseCfg(ConfigHelper.Adapter adapter)
    {
        var heads = Headers;
        
        //unique key
        adapter.tryGetFieldValue( heads[0], out key );

        
        //开启时间
        startTime = adapter.getFieldValue( heads[2]);

        
        //结束时间
        endTime = adapter.getFieldValue( heads[3]);

           WhenConstructed();

    }

    #endregion

    #region static part

    static PeakArenaCloseCfg()
    {
        // Set before loading so that CloseTip returns an empty string when the table has no rows
        // or formatting fails.
        closeTip = string.Empty;
        Load();
        if (cfgdict.Count > 0)
        {
            PeakArenaCloseCfg firstCfg = null;
            
            // Only the first entry the dictionary enumerates is used and any other rows are
            // ignored; the loop exists just to reach that entry.
            foreach (var item in cfgdict)
            {
                firstCfg = item.Value;
                break;
            }
            
            try
            {
                // Expects "H:M". With no colon, parts[1] throws IndexOutOfRangeException, which
                // the catch logs, leaving later fields at 0. A non-numeric part also leaves its
                // field at 0, because TryParse writes 0 on failure.
                string[] parts = firstCfg.startTime.Split(':');
                int.TryParse(parts[0], out startHour);
                int.TryParse(parts[1], out startMin);

                parts = firstCfg.endTime.Split(':');
                int.TryParse(parts[0], out endHour);
                int.TryParse(parts[1], out endMin);

                // Out-of-range values are only logged. For example, 24:00 is reported but still
                // stored, so isCloseTime keeps using hour 24.
                checkTimeFormat(startHour, startMin);
                checkTimeFormat(endHour, endMin);
            }
            catch (Exception e)
            {
                GameDebug.LogException(e, "invalid time format in PeakArenaCloseCfg.csv");
            }

            try
            {
                // The format comes from the "PeakArenaNotOpenTip" string, with the text of
                // CodeChineseCfg entry "47" passed as the default. Placeholder {0} receives
                // startTime and {1} receives endTime, both as the raw CSV strings.
                string tipFormat = CONFIG_chineseString.ChineseString.GetWithDefault("PeakArenaNotOpenTip", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("47").Text);
                closeTip = string.Format(tipFormat, firstCfg.startTime, firstCfg.endTime);
            }
            catch (Exception e)
            {
                GameDebug.LogException(e, "invalid ChineseString format string of key: " + "PeakArenaNotOpenTip");
            }
        }
    }
    
    /// <summary>
    ///  column name of csv file.
    /// </summary>
    public static string[] Headers
    {
        get {
            // Returns a new array on each call; its order must match the positional indexes used
            // by both constructors.
            return new string[] { "key","remarks","startTime","endTime" };
        }
    }

    /// <summary>
    /// only Load once(with the first call of it), and store the static singleton to cfgdict
    /// </summary>
    public static void  Load(IEnumerable<ConfigHelper.Adapter> sources)
    {

        if (cfgdict == null)
        {
            cfgdict = Create(sources);


            DelegateExtension.DoOnceNull(OnDictionaryCreated);
        }
    }

    public static Dictionary<int,PeakArenaCloseCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
    {
        Dictionary<int,PeakArenaCloseCfg> dict = new Dictionary<int,PeakArenaCloseCfg>();
        
        foreach (var adapter in sources)
        {
            var aKey = adapter.getFieldValue<int>("key");
            // Unlike the TextReader path, a duplicate key here makes Dictionary.Add throw out of
            // Create, since nothing catches it.
            dict.Add(aKey, new PeakArenaCloseCfg(adapter));
        }

        return dict;
    }

    /// <summary>
    /// 自动查找 对应属性名的值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fieldName"></param>
    /// <param name="value">不存在时,返回类型的默认值</param>
    /// <returns>找到了返回true,反之未false</returns>
    public bool GetByFieldName<T>(string fieldName,out T value)
    {
        object retObj;
        bool found = true;

        // Matching is case-insensitive, so "KEY" or "StartTime" also hit.
        if (string.Compare(fieldName, "key", true) == 0){retObj = this.key; }
        else if (string.Compare(fieldName, "startTime", true) == 0){retObj = this.startTime; }
        else if (string.Compare(fieldName, "endTime", true) == 0){retObj = this.endTime; }
        else
        {
            retObj = default(T);
            found = false;
        }

        try
        {
            // This is an unboxing cast, so T must be the field's exact type or object.
            // GetByFieldName<long>("key") lands in the catch and returns false with value 0, and
            // an unknown name returns false with default(T).
            value = (T)retObj;
        }
        catch (Exception ex)
        {
            value = default(T);
            found = false;
        }

        return found;
    }



    static PeakArenaCloseCfg CreateFrom(fastCSV.CsvReader csv)
    {
        return new PeakArenaCloseCfg(csv);
    }

    static void CreateByLine(fastCSV.CsvReader csv,Action<string[],fastCSV.CsvReader,int> oneLine)
    {
        var i = 0;
        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
        // The reader is created with headers enabled, so the header line is consumed here and i
        // numbers data records from 1.
        var head = csv.GetFieldHeaders();
        while (csv.ReadNextRecord())
        {
            ++i;
            // Each record is handled separately: a record whose callback throws (non-numeric or
            // repeated key) is logged with its record number and first cell, then skipped, and
            // reading continues.
            try
            {
                oneLine(head,csv,i);
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex,"key name={1}, line = {0}", i, csv[0]);
            }
        }
    }

    /// <summary>
    /// AutoConfigMgr 以class名+扩展名 组合成文件名如 Assets/Config/PeakArena/PeakArenaCloseCfg.csv
    /// </summary>
    /// <param name="oneLine"></param>
    public static void CreateByMeta(string configName, System.Action<string[], CsvReader, int> oneLine)
    {
        if (oneLine == null)
            return;
        // Nothing is read when oneLine is null; otherwise AutoConfigMgr supplies the reader for
        // configName.
        ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
        {
            CustomLoader(reader, oneLine);
        });
    }

    /// <summary>
    /// 类名.csv
    /// </summary>
    /// <param name="oneLine"></param>
    public static void CreateByMeta(System.Action<string[], CsvReader, int> oneLine)
    {
        CreateByMeta(cfgfilename, oneLine);
    }

    public static void CustomLoader(TextReader reader, System.Action<string[], CsvReader, int> oneLine)
    {

        try
        {
            // A failure while opening the reader or reading headers is caught and logged, so
            // callers get whatever rows were added before it, possibly none.
            using (fastCSV.CsvReader csv = new CsvReader(reader, true))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                CreateByLine(csv, oneLine);
            }
        }
        catch (System.Exception ex)
        {
            GameDebug.LogException(ex);
        }
    }

    public static Dictionary<int,PeakArenaCloseCfg> Create(TextReader reader)
    {
        Dictionary<int,PeakArenaCloseCfg> result = new Dictionary<int,PeakArenaCloseCfg>(5);
        CustomLoader(reader, (headers, csv, rowCount) =>
        {

            // int.Parse throws on a non-numeric key and Add throws on a repeated one; CreateByLine
            // catches both per record, so the first row with a given key is the one kept.
            var cpkey = int.Parse(csv[0]);
            result.Add(cpkey, CreateFrom(csv));
        });
                    
        return result;
    }


    /// <summary>
    /// only Load once, and store the static singleton to cfgdict
    /// </summary>
    public static void  Load(TextReader reader)
    {
        if (cfgdict == null)
        {
            cfgdict = Create(reader);
            DelegateExtension.DoOnceNull(OnDictionaryCreated);
        }
    }

    static void CreateOneLine(fastCSV.CsvReader csv, Dictionary<int,PeakArenaCloseCfg> dict, System.Predicate<int> keyPred, System.Predicate<PeakArenaCloseCfg> linePred = null)
    {
        int cpkey = int.Parse(csv[0]);
        // The key test runs before the row object is built, so rejected keys cost no construction;
        // the line test then sees the complete row.
        if (keyPred != null)
        {
            if (!keyPred(cpkey))
                return;
        }

        var one = CreateFrom(csv);
        if (linePred != null)
        {
            if (!linePred(one))
                return;
        }
        dict.Add(cpkey, one);
    }

    private static Dictionary<int,PeakArenaCloseCfg> CreateByFilter(fastCSV.CsvReader csv, Dictionary<int,PeakArenaCloseCfg> dict, System.Predicate<int> keyPred, System.Predicate<PeakArenaCloseCfg> linePred = null)
    {
        // Returns null rather than an empty dictionary when no filter is given. Otherwise it reads
        // cfgfilename anew through CreateByMeta instead of using the cached table.
        if (keyPred == null && linePred == null)
            return null;

        Dictionary<int,PeakArenaCloseCfg> result = new Dictionary<int,PeakArenaCloseCfg>();


        CreateByMeta((headers, lineCsv, rowCount) => {
             CreateOneLine(lineCsv, result, keyPred, linePred);
        });
        return result;
    }

        
    public static Dictionary<int,PeakArenaCloseCfg> Create()
    {
        Dictionary<int,PeakArenaCloseCfg> result = new Dictionary<int,PeakArenaCloseCfg>(5);
        CreateByMeta((headers, csv, rowCount) =>
        {

            var cpkey = int.Parse(csv[0]);

            result.Add(cpkey, CreateFrom(csv));
        });
                    
        return result;
    }

    /// <summary>
    /// only Load once(with the first call of it), and store the static singleton to cfgdict
    /// </summary>
    public static void  Load()
    {
        if (cfgdict == null)
        {
            cfgdict = Create();
            DelegateExtension.DoOnceNull(OnDictionaryCreated);
            
        }
    }

    public static Dictionary<int,PeakArenaCloseCfg> UnLoad()
    {
        // Hands back the current table and clears the cache, so the next lookup calls Load and
        // rereads the file. Keys() or Values() views obtained earlier still refer to the old
        // dictionary.
        Dictionary<int,PeakArenaCloseCfg> dict = cfgdict;
        cfgdict = null;
        return dict;
    }

    public static void LoadAsyn(System.Action act)
    {
        // The completion callback logs any exception carried in result and then invokes act, even
        // when loading failed.
        MultiTasks.UIThreadEventMgr.RunNonUITask(() => {
            Load();
        }, (result) => {

            result.doIfSomething( arg=>{
                GameDebug.LogException(arg);
            
            });


            if (act != null)
                act();
        });
    }

    /// <summary>
    /// 获取对象,当key本身不存在时,返回null
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static PeakArenaCloseCfg GetByKey(int key)
    {
        Load();
        try
        {
            PeakArenaCloseCfg retValue;
            // For a missing key, TryGetValue leaves retValue null, and that null is returned.
            cfgdict.TryGetValue(key, out retValue);
            return retValue;
        }
        catch (System.Exception ex)
        {
            GameDebug.LogException(ex);
            return null;
        }
    }


    public static IEnumerable<KeyValuePair<int,PeakArenaCloseCfg>> Get(Predicate<KeyValuePair<int, PeakArenaCloseCfg>> match)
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

    /// <summary>
    /// 获取全部key
    /// </summary>
    /// <returns></returns>
    public static IEnumerable<int> Keys()
    {
        Load();
        try
        {
            // Returns the dictionary's live key view, not a copy.
            return cfgdict.Keys;
        }
        catch (System.Exception ex)
        {
            GameDebug.LogException(ex);
            return null;
        }
    }

    /// <summary>
    /// 获取全部的值
    /// </summary>
    /// <returns></returns>
    public static IEnumerable<PeakArenaCloseCfg> Values()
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

    static void checkTimeFormat(int hour, int min)
    {
        // Valid hours are 0–23 and valid minutes 0–59. The log message format is the text of
        // CodeChineseCfg entry "48", with hour and minute as arguments.
        if ((0 <= hour && hour < 24 && 0 <= min && min < 60) == false)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("48").Text, hour, min);
        }
    }

    public static bool isCloseTime()
    {
        var now = DateTime.Now;
        var nowHour = now.Hour;
        var nowMin = now.Minute;

        // True inside the window, to the minute and inclusive at both ends. With 12:30–14:00,
        // 13:15 passes the first clause, 12:30 the second and 14:00 the third, while 12:29 and
        // 14:01 pass none. The window is treated as lying within one day: with 22:00–02:00, only
        // 22:00–22:59 and 02:00 match.
        if ((startHour < nowHour && nowHour < endHour) ||
            nowHour == startHour && nowMin >= startMin && (nowHour != endHour || nowMin <= endMin) ||
            nowHour == endHour && nowMin <= endMin && (nowHour != startHour || nowMin >= startMin)
            )
            return true;
        else
            return false;
    }

    public static string CloseTip
    {
        get
        {
            return closeTip;
        }
    }
    #endregion

    #region comparer with params
    
    #endregion
    #region public field
    private static string closeTip;
    
    #endregion

    private static System.Collections.Generic.Dictionary<int,PeakArenaCloseCfg> cfgdict;


    /// <summary>
    /// Filled only by the static constructor from the first row, so UnLoad and later reloads
    /// refresh neither these fields nor closeTip.
    /// </summary>
    private static int startHour;
    private static int startMin;
    private static int endHour;
    private static int endMin;



    private static System.Action dbq;
}
}

namespace ConfigHelper
{
    /// <summary>
    /// Routes ConfigController's Load, UnLoad and CreateByMeta to the static methods above; name
    /// repeats the cfgfilename path.
    /// </summary>
    class PeakArenaPeakArenaCloseCfgController : ConfigController
    {
        public override void Load()
        {
            CONFIG_PeakArena.PeakArenaCloseCfg.Load();
        }

        public override void UnLoad()
        {
           CONFIG_PeakArena.PeakArenaCloseCfg.UnLoad();
        }

        public override string name
        {
            get { return "Assets/Config/PeakArena/PeakArenaCloseCfg.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_PeakArena.PeakArenaCloseCfg.CreateByMeta(configName, oneLine);
        }
    }
}
