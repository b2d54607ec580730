/*
 * Keeps the battle tower group table in a static dictionary that is built on first use and keyed
 * by each row's first CSV column, or by the adapter's "key" field. Lookup, filtering and unload
 * work on that dictionary. CSV text goes from CreateByMeta or CustomLoader into CreateByLine,
 * which hands each record to a per-row callback that builds an instance and adds it. Every public
 * query calls Load first, so the table is read on first access and read again after UnLoad clears
 * the field. Instances store no column values; both constructors only run WhenConstructed.
 */
using System;
using System.Collections.Generic;

namespace CONFIG_battleTower
{
public class BattleTowerGroupCfg  : Common.MachineBase
{
    public const string cfgfilename = "Assets/Config/battleTower/BattleTowerGroupCfg.csv";

    /// <summary>
    /// Null until a Load overload builds a table, and null again after UnLoad; every Load overload
    /// checks it for null to decide whether to read.
    /// </summary>
    private static Dictionary<string,BattleTowerGroupCfg> cfgdict;

    /// <summary>
    /// Created once by LoadAsyn, so later calls pass the same delegate instance.
    /// </summary>
    private static System.Action loadAction;

    static BattleTowerGroupCfg()
    {
    }

    /// <summary>
    /// Reads nothing from the record; the caller takes the row's key from csv[0] itself.
    /// </summary>
    private BattleTowerGroupCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
        WhenConstructed();
    }

    public BattleTowerGroupCfg(ConfigHelper.Adapter adapter)
    {
        string[] headers = Headers;
        WhenConstructed();
    }

    public static string[] Headers
    {
        get
        {
            string[] headers = new string[]
            {
                "groupId",
                "Remarks",
                "copyId"
            };
            return headers;
        }
    }

    /// <summary>
    /// Does nothing while a table is already loaded, so new sources are ignored until UnLoad runs;
    /// only the call that builds the table reaches the hook.
    /// </summary>
    public static void Load(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
    {
        if (cfgdict == null)
        {
            cfgdict = Create(sources);
            // call hook
            DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
        }
    }

    /// <summary>
    /// No per-row catch guards this loop, so a repeated key makes Dictionary.Add throw out of
    /// Create, and Load then leaves cfgdict null.
    /// </summary>
    public static Dictionary<string,BattleTowerGroupCfg> Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
    {
        Dictionary<string,BattleTowerGroupCfg> dict = new Dictionary<string,BattleTowerGroupCfg>();

        foreach (var adapter in sources)
        {
            var key = adapter.getFieldValue("key");
            dict.Add(key, new BattleTowerGroupCfg(adapter));
        }

        return dict;
    }

    /// <summary>
    /// 通过字段名+类型 获取各个字段的值
    /// </summary>
    /// <typeparam name="T">返回字段类型的类型</typeparam>
    /// <param name="fieldName">字段名，大小写不敏感</param>
    /// <param name="value">返回字段值</param>
    /// <returns>成功与否</returns>
    public bool GetByFieldName<T>(string fieldName,out T value)
    {
        // This type has no readable fields, so fieldName is never compared and every call ends
        // with value set to default(T) and a return of false.
        object obj;
        bool success = true;
        obj = default(T);
        success = false;
        try
        {
            value = (T)obj;
        }
        catch(Exception)
        {
            value = default(T);
            success = false;
        }
        return success;
    }
	
    /// <summary>
    /// Every CSV-based builder turns a record into an instance through this single method.
    /// </summary>
    private static BattleTowerGroupCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
        return new BattleTowerGroupCfg(csv);
    }

    /// <summary>
    /// 对一行解析并应用回调
    /// </summary>
    private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv,System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        int lineCount = 0;
        // Rows shorter than the header give empty strings instead of throwing on the missing
        // fields.
        csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
        string[] headers = csv.GetFieldHeaders();
        while(csv.ReadNextRecord())
        {
            lineCount++;
            // A failing row is logged with its line number and first column, then skipped, and
            // reading goes on; for example, if two rows are keyed "5", the first is kept and the
            // log shows line = 2 for the second.
            try
            {
                oneLine(headers,csv,lineCount);
            }
            catch(Exception exp)
            {
                GameDebug.LogException(exp, "key name={1}, line = {0}", lineCount, csv[0]);
            }

        }
    }

    /// <summary>
    /// 按meta文件读取
    /// </summary>
    public static void CreateByMeta(string configName, System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        // A null callback returns before any resource is requested.
        if (oneLine == null)
        {
            return ;
        }

        // Passes configName and a reader callback to AutoConfigMgr.UseResouce; parsed rows reach
        // oneLine only through that callback.
        ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) =>
            {
                CustomLoader(reader, oneLine);
            });
    }

    public static void CreateByMeta(System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        // This overload reads this class's own CSV path.
        CreateByMeta(cfgfilename, oneLine);
    }

    public static void CustomLoader(System.IO.TextReader reader, System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        try
        {
            // The true argument marks the first line as column headers, which GetFieldHeaders
            // later returns.
            using(LumenWorks.Framework.IO.Csv.CsvReader csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader,true))
            {
                csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
                CreateByLine(csv,oneLine);
            }
        }
        catch(Exception exp)
        {
            // Errors outside a single row, such as a failure while opening or reading headers, are
            // logged and swallowed, so callers keep whatever rows were added before the error.
            GameDebug.LogException(exp);
        }
    }

    public static Dictionary<string,BattleTowerGroupCfg> Create(System.IO.TextReader reader)
    {
        // 25 is only the starting capacity; more rows just grow the dictionary.
        Dictionary<string,BattleTowerGroupCfg> result = new Dictionary<string,BattleTowerGroupCfg>(25);
        CustomLoader(reader, (headers, csv, rowCount) =>
            {
                var key = csv[0];
                result.Add(key,CreateFrom(csv));
            });

        return result;
    }

    public static void Load(System.IO.TextReader reader)
    {
        // As in the other overloads, a loaded table means the reader is never touched.
        if (cfgdict == null)
        {
            cfgdict = Create(reader);
            // call hook
            DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
        }
    }

    private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string,BattleTowerGroupCfg> dict, System.Predicate<string> keyPred, System.Predicate<BattleTowerGroupCfg> linePred = null)
    {
        // The key predicate runs before construction, so rejected rows are never built; the line
        // predicate then sees the finished instance.
        var key = csv[0];
        if (keyPred != null && keyPred(key) == false)
        {
            return;
        }

        var cfg = CreateFrom(csv);
        if (linePred != null && linePred(cfg) == false)
        {
            return;
        }
        dict.Add(key,cfg);
    }

    private static Dictionary<string,BattleTowerGroupCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string,BattleTowerGroupCfg> dict, System.Predicate<string> keyPred, System.Predicate<BattleTowerGroupCfg> linePred = null)
    {
        // With no predicate at all this returns null without reading; otherwise it reads the
        // default CSV and keeps only the rows that pass.
        if (keyPred == null && linePred == null)
        {
            return null;
        }

        var result = new Dictionary<string,BattleTowerGroupCfg>();
        CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });

        return result;
    }

    public static Dictionary<string,BattleTowerGroupCfg> Create()
    {
        Dictionary<string,BattleTowerGroupCfg> result = new Dictionary<string,BattleTowerGroupCfg>(25);
        CreateByMeta((headers, csv, rowCount) =>
            {
                var key = csv[0];
                result.Add(key,CreateFrom(csv));
            });

        return result;
    }

    /// <summary>
    /// Every query method calls this first, so the first query reads the default CSV.
    /// </summary>
    public static void Load()
    {
        if (cfgdict == null)
        {
            cfgdict = Create();
            // call hook
            DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
        }
    }

    /// <summary>
    /// Hands back the table that was loaded (or null) and clears the field, so the next Load or
    /// query reads the file again.
    /// </summary>
    public static Dictionary<string,BattleTowerGroupCfg> UnLoad()
    {
        var result = cfgdict;
        cfgdict = null;
        return result;
    }

    /// <summary>
    /// 异步载入，请注意线程数据竞争，请勿使用非线程安全的数据
    /// </summary>
    public static void LoadAsyn(System.Action act)
    {
            if (loadAction == null)
            {
                loadAction = () =>Load();
            }

            // Load runs as a non-UI task; the completion callback passes any exception in result
            // to the log, then calls act whether or not loading failed.
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
            {
                result.doIfSomething(arg => GameDebug.LogException(arg));
                if (act != null)
                {
                    act();
                }
            });
    }

    /// <summary>
    /// 根据主键获取配置
    /// </summary>
    public static CONFIG_battleTower.BattleTowerGroupCfg GetByKey(string key)
    {
        // Loads on demand; a null key, a missing key and a caught exception all return null, so
        // the return value alone cannot tell them apart.
        Load();
        try
        {
            if (key == null)
            {
                return default(CONFIG_battleTower.BattleTowerGroupCfg);
            }
            CONFIG_battleTower.BattleTowerGroupCfg value;
            cfgdict.TryGetValue(key,out value);
            return value;
        }
        catch(Exception exp)
        {
            GameDebug.LogException(exp);
            return null;
        }
    }

    /// <summary>
    /// 根据条件获取，比较慢
    /// key1,key2
    /// 带所有参数的谓词
    /// </summary>
    public static IEnumerable<KeyValuePair<string,CONFIG_battleTower.BattleTowerGroupCfg>> Get(System.Predicate<KeyValuePair<string,CONFIG_battleTower.BattleTowerGroupCfg>> match)
    {
        Load();

        IEnumerable<KeyValuePair<string,CONFIG_battleTower.BattleTowerGroupCfg>> values;
        try
        {
            // If the Filter extension throws, the error is logged and null comes back instead of
            // an empty sequence.
            values = cfgdict.Filter(match);
        }
        catch(Exception exp)
        {
            GameDebug.LogException(exp);
            values = null ;
        }
        return values;
    }

    /// <summary>
    /// 得到所有主键key。
    /// key1,key2
    /// </summary>
    public static IEnumerable<string> Keys()
    {
        Load();

        IEnumerable<string> values;
        try
        {
            // Dictionary.Keys is a live view over this dictionary, not a copy; after UnLoad it
            // still reflects the old table.
            values = cfgdict.Keys;
        }
        catch(Exception exp)
        {
            GameDebug.LogException(exp);
            values = null ;
        }
        return values;
    }

    /// <summary>
    /// 得到所有配置。
    /// </summary>
    public static IEnumerable<CONFIG_battleTower.BattleTowerGroupCfg> Values()
    {
        Load();

        IEnumerable<CONFIG_battleTower.BattleTowerGroupCfg> values;
        try
        {
            // Like Keys, this is a live view of the dictionary held at the time of the call.
            values = cfgdict.Values;
        }
        catch(Exception exp)
        {
            GameDebug.LogException(exp);
            values = null ;
        }
        return values;
    }
 }
}
