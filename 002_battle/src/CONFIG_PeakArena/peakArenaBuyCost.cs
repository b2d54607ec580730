/*
 * Loads a cost table from a CSV with columns key, remarks, time, cost and coinType into a static
 * dictionary of read-only rows keyed by the integer key. Nothing is read until a lookup, Load or
 * LoadAsyn runs. Each lookup calls Load, which fills the dictionary only while it is null, so
 * UnLoad makes the next lookup reread the file. Rows come either from a CSV reader, parsed by
 * column position with failing rows logged and skipped, or from ConfigHelper adapters, read by
 * header name. The controller in ConfigHelper maps ConfigController's Load, UnLoad and
 * CreateByMeta onto these static methods.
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
/// peakArenaBuyCost
/// </summary>
public class peakArenaBuyCost:Common.MachineBase
{





    /// <summary>
    /// position in resource
    /// </summary>
    public const string cfgfilename=@"Assets/Config/PeakArena/peakArenaBuyCost.csv";

   

    #region field
    
    /// <summary>
    /// 序号
    /// </summary>
    public readonly int key;
    
    /// <summary>
    /// 次数
    /// </summary>
    public readonly string time;
    
    /// <summary>
    /// 花费
    /// </summary>
    public readonly int cost;

    /// <summary>
    /// 花费类型
    /// </summary>
    public readonly eSpecialItemId coinType;

    #endregion

    #region constructor




    /// <summary>
    /// Positional parse: column 1 (remarks) is skipped, time stays a string, and a non-numeric cost
    /// becomes 0 through TryParse.
    /// </summary>
    private  peakArenaBuyCost(fastCSV.CsvReader csv)
    {
        
        //unique key
        int.TryParse( csv[0], out key );


        //次数
        time=( csv[2] );
        //花费
        int.TryParse( csv[3], out cost );
        // Enum.Parse is case-sensitive and throws on an empty or unknown name, while a numeric
        // string is accepted. The exception leaves the constructor, and CreateByLine logs it and
        // skips that row.
        coinType=(eSpecialItemId)System.Enum.Parse( typeof(eSpecialItemId),csv[4]);
           WhenConstructed();
    }

    /// <summary>
    /// Reads by header name through the adapter, and the conversion of the coinType text to the
    /// enum is left to getFieldValue&lt;eSpecialItemId&gt;.
    /// </summary>
    public peakArenaBuyCost(ConfigHelper.Adapter adapter)
    {
        var heads = Headers;
        
        //unique key
        adapter.tryGetFieldValue( heads[0], out key );

        
        //次数
        time = adapter.getFieldValue( heads[2]);

        
        //花费
        adapter.tryGetFieldValue( heads[3], out cost );


        //花费类型
        coinType = adapter.getFieldValue<eSpecialItemId>( heads[4]);

           WhenConstructed();

    }

    #endregion

    #region static part

    /// <summary>
    ///  column name of csv file.
    /// </summary>
    public static string[] Headers
    {
        get {
            // The order must match the positional indexes in the CSV constructor: key 0, remarks
            // 1, time 2, cost 3, coinType 4.
            return new string[] { "key","remarks","time","cost","coinType" };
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

    public static Dictionary<int,peakArenaBuyCost> Create(IEnumerable<ConfigHelper.Adapter> sources)
    {
        Dictionary<int,peakArenaBuyCost> dict = new Dictionary<int,peakArenaBuyCost>();
        
        foreach (var adapter in sources)
        {
            var aKey = adapter.getFieldValue<int>("key");
            // A repeated key throws from Add and is not caught here, so the whole Create call
            // fails.
            dict.Add(aKey, new peakArenaBuyCost(adapter));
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

        // Names match case-insensitively. Each field comes back boxed, so the cast below needs its
        // exact type: GetByFieldName<long>("cost") fails the cast and returns false with 0.
        if (string.Compare(fieldName, "key", true) == 0){retObj = this.key; }
        else if (string.Compare(fieldName, "time", true) == 0){retObj = this.time; }
        else if (string.Compare(fieldName, "cost", true) == 0){retObj = this.cost; }
        else if (string.Compare(fieldName, "coinType", true) == 0){retObj = this.coinType; }
        else
        {
            retObj = default(T);
            found = false;
        }

        try
        {
            value = (T)retObj;
        }
        catch (Exception ex)
        {
            value = default(T);
            found = false;
        }

        return found;
    }



    static peakArenaBuyCost CreateFrom(fastCSV.CsvReader csv)
    {
        return new peakArenaBuyCost(csv);
    }

    static void CreateByLine(fastCSV.CsvReader csv,Action<string[],fastCSV.CsvReader,int> oneLine)
    {
        var i = 0;
        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
        var head = csv.GetFieldHeaders();
        // Headers are enabled on the reader, so i numbers data records from 1, and it is the line
        // number reported when a record's callback throws.
        while (csv.ReadNextRecord())
        {
            ++i;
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
    /// AutoConfigMgr 以class名+扩展名 组合成文件名如 Assets/Config/PeakArena/peakArenaBuyCost.csv
    /// </summary>
    /// <param name="oneLine"></param>
    public static void CreateByMeta(string configName, System.Action<string[], CsvReader, int> oneLine)
    {
        if (oneLine == null)
            return;
        // Returns without reading when oneLine is null; otherwise AutoConfigMgr supplies the
        // reader for configName.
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
            // A failure while opening the reader or reading headers stops the rest of the file; it
            // is logged, and the caller keeps the rows collected so far.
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

    public static Dictionary<int,peakArenaBuyCost> Create(TextReader reader)
    {
        // 17 is only the starting capacity; the dictionary grows past it as rows are added.
        Dictionary<int,peakArenaBuyCost> result = new Dictionary<int,peakArenaBuyCost>(17);
        CustomLoader(reader, (headers, csv, rowCount) =>
        {

            // Non-numeric and repeated keys throw here and are skipped per record by CreateByLine,
            // so the first row for a key is the one kept.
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

    static void CreateOneLine(fastCSV.CsvReader csv, Dictionary<int,peakArenaBuyCost> dict, System.Predicate<int> keyPred, System.Predicate<peakArenaBuyCost> linePred = null)
    {
        // The key is parsed first so that keyPred can reject a row before any object is built;
        // linePred then sees the constructed row.
        int cpkey = int.Parse(csv[0]);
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

    private static Dictionary<int,peakArenaBuyCost> CreateByFilter(fastCSV.CsvReader csv, Dictionary<int,peakArenaBuyCost> dict, System.Predicate<int> keyPred, System.Predicate<peakArenaBuyCost> linePred = null)
    {
        // With no predicate the result is null, not an empty dictionary. Otherwise the file at
        // cfgfilename is read anew rather than taken from cfgdict.
        if (keyPred == null && linePred == null)
            return null;

        Dictionary<int,peakArenaBuyCost> result = new Dictionary<int,peakArenaBuyCost>();


        CreateByMeta((headers, lineCsv, rowCount) => {
             CreateOneLine(lineCsv, result, keyPred, linePred);
        });
        return result;
    }

        
    public static Dictionary<int,peakArenaBuyCost> Create()
    {
        Dictionary<int,peakArenaBuyCost> result = new Dictionary<int,peakArenaBuyCost>(17);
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

    public static Dictionary<int,peakArenaBuyCost> UnLoad()
    {
        // Clears the cache and returns the previous table; the next lookup reloads the file.
        Dictionary<int,peakArenaBuyCost> dict = cfgdict;
        cfgdict = null;
        return dict;
    }

    public static void LoadAsyn(System.Action act)
    {
        // The lambda is created on the first call and reused by every later call.
        if (loadAction==null) {
            loadAction = () => {
            Load();
            };
        }

        // The completion callback logs any exception carried in result, then runs act even if
        // loading failed.
        MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) => {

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
    public static peakArenaBuyCost GetByKey(int key)
    {
        Load();
        try
        {
            peakArenaBuyCost retValue;
            // A missing key leaves retValue null through TryGetValue, and that null is returned.
            cfgdict.TryGetValue(key, out retValue);
            return retValue;
        }
        catch (System.Exception ex)
        {
            GameDebug.LogException(ex);
            return null;
        }
    }


    public static IEnumerable<KeyValuePair<int,peakArenaBuyCost>> Get(Predicate<KeyValuePair<int, peakArenaBuyCost>> match)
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
    public static IEnumerable<peakArenaBuyCost> Values()
    {
        Load();
        try
        {
            // Returns a live view of the current dictionary, not a copy; after UnLoad it still
            // reflects the old table.
            return cfgdict.Values;
        }
        catch (System.Exception ex)
        {
            GameDebug.LogException(ex);
            return null;
        }
    }
    #endregion

    #region comparer with params
    
    #endregion
    #region public field
    
    #endregion

    private static System.Collections.Generic.Dictionary<int,peakArenaBuyCost> cfgdict;

 

    /// <summary>
    /// cache for DoOnce
    /// </summary>
    static System.Action loadAction;

}
}

namespace ConfigHelper
{
    /// <summary>
    /// Routes ConfigController calls to the static members of peakArenaBuyCost; name repeats the
    /// cfgfilename path.
    /// </summary>
    class PeakArenapeakArenaBuyCostController : ConfigController
    {
        public override void Load()
        {
            CONFIG_PeakArena.peakArenaBuyCost.Load();
        }

        public override void UnLoad()
        {
           CONFIG_PeakArena.peakArenaBuyCost.UnLoad();
        }

        public override string name
        {
            get { return "Assets/Config/PeakArena/peakArenaBuyCost.csv"; }
        }

        public override void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_PeakArena.peakArenaBuyCost.CreateByMeta(configName, oneLine);
        }
    }
}
