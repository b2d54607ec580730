/*
 * Loads the battle tower reward table into a static dictionary keyed by the first CSV column; each
 * row becomes an instance holding its group id and two reward strings. CSV text goes from
 * CreateByMeta or CustomLoader into CreateByLine, which calls a per-row callback that builds the
 * instance and adds it. Adapter sources take a separate path, keyed by their "key" field. Load
 * fills the table only when it is null, every lookup calls Load first, and UnLoad clears the field
 * so the next lookup reads again. GetByFieldName gives access by name to the three stored values.
 */
using System;
using System.Collections.Generic;

namespace CONFIG_battleTower
{
public class BattleTowerRewardCfg  : Common.MachineBase
{
    public const string cfgfilename = "Assets/Config/battleTower/BattleTowerRewardCfg.csv";
    /// <summary>
    /// Parsed from column 2; a blank or non-numeric cell leaves it 0, because TryParse's failure
    /// result is ignored.
    /// </summary>
    public readonly int groupId;
    /// <summary>
    /// Raw text of column 3, stored without parsing.
    /// </summary>
    public readonly string firstReward;
    /// <summary>
    /// Raw text of column 5; it is empty when the row is shorter than that, since missing fields
    /// become empty strings.
    /// </summary>
    public readonly string unfirstReward;

    private static Dictionary<string,BattleTowerRewardCfg> cfgdict;

    private static System.Action loadAction;

    static BattleTowerRewardCfg()
    {
    }

    private BattleTowerRewardCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
        // Reads by position, so these indices must match Headers: key 0, Remarks 1, groupId 2,
        // firstReward 3, dropIds 4, unfirstReward 5, copyId 6. Columns 1, 4 and 6 are not stored.
        int.TryParse(csv[2],out groupId);
        firstReward = csv[3];
        unfirstReward = csv[5];
        WhenConstructed();
    }

    public BattleTowerRewardCfg(ConfigHelper.Adapter adapter)
    {
        string[] headers = Headers;
        // This path looks columns up by the header names, so it depends on header text, while the
        // CSV constructor depends on column order.
        adapter.tryGetFieldValue(headers[2], out groupId);
        firstReward = adapter.getFieldValue(headers[3]);
        unfirstReward = adapter.getFieldValue(headers[5]);
        WhenConstructed();
    }

    public static string[] Headers
    {
        get
        {
            string[] headers = new string[]
            {
                "key",
                "Remarks",
                "groupId",
                "firstReward",
                "dropIds",
                "unfirstReward",
                "copyId"
            };
            return headers;
        }
    }

    public static void Load(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
    {
        // Does nothing while a table exists, so the sources are only read after UnLoad or on first
        // use.
        if (cfgdict == null)
        {
            cfgdict = Create(sources);
            // call hook
            DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
        }
    }

    /// <summary>
    /// Dictionary.Add is not guarded here, so a repeated or null key throws out of Create and
    /// leaves cfgdict null in Load.
    /// </summary>
    public static Dictionary<string,BattleTowerRewardCfg> Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
    {
        Dictionary<string,BattleTowerRewardCfg> dict = new Dictionary<string,BattleTowerRewardCfg>();

        foreach (var adapter in sources)
        {
            var key = adapter.getFieldValue("key");
            dict.Add(key, new BattleTowerRewardCfg(adapter));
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
        object obj;
        bool success = true;
        // The comparison ignores case, so "GROUPID" also matches groupId.
        if (string.Compare(fieldName, "groupId", true) == 0)
        {
            obj = groupId;
        }
        else if (string.Compare(fieldName, "firstReward", true) == 0)
        {
            obj = firstReward;
        }
        else if (string.Compare(fieldName, "unfirstReward", true) == 0)
        {
            obj = unfirstReward;
        }
        else
        {
            // wrong way
            obj = default(T);
            success = false;
        }
        try
        {
            // The cast needs T to be the stored type exactly: GetByFieldName<int>("groupId")
            // succeeds, but long or string fails to unbox, is caught, and returns false with
            // default(T).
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
    /// Shared by every CSV builder as the one place a record becomes an instance.
    /// </summary>
    private static BattleTowerRewardCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
    {
        return new BattleTowerRewardCfg(csv);
    }

    /// <summary>
    /// 对一行解析并应用回调
    /// </summary>
    private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv,System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        int lineCount = 0;
        // Short rows give empty strings rather than throwing, which is why column 5 can be read on
        // a four-column row.
        csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
        string[] headers = csv.GetFieldHeaders();
        while(csv.ReadNextRecord())
        {
            lineCount++;
            // A row whose callback throws, for example on a repeated key, is logged with its line
            // and key and skipped; the rest of the file still loads.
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
        // Returns at once on a null callback, so no resource is opened.
        if (oneLine == null)
        {
            return ;
        }

        // The rows reach oneLine only through the reader callback given to
        // AutoConfigMgr.UseResouce.
        ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) =>
            {
                CustomLoader(reader, oneLine);
            });
    }

    public static void CreateByMeta(System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        // Uses this class's own CSV path as the config name.
        CreateByMeta(cfgfilename, oneLine);
    }

    public static void CustomLoader(System.IO.TextReader reader, System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine)
    {
        try
        {
            // The second argument marks the first line as headers, which are then excluded from
            // the records.
            using(LumenWorks.Framework.IO.Csv.CsvReader csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader,true))
            {
                csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
                CreateByLine(csv,oneLine);
            }
        }
        catch(Exception exp)
        {
            // Failures outside a single row are logged and swallowed, so the caller sees only the
            // rows added before the error.
            GameDebug.LogException(exp);
        }
    }

    public static Dictionary<string,BattleTowerRewardCfg> Create(System.IO.TextReader reader)
    {
        // 8 is a starting capacity, not a limit.
        Dictionary<string,BattleTowerRewardCfg> result = new Dictionary<string,BattleTowerRewardCfg>(8);
        CustomLoader(reader, (headers, csv, rowCount) =>
            {
                var key = csv[0];
                result.Add(key,CreateFrom(csv));
            });

        return result;
    }

    public static void Load(System.IO.TextReader reader)
    {
        // The reader is read only when no table is loaded yet.
        if (cfgdict == null)
        {
            cfgdict = Create(reader);
            // call hook
            DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
        }
    }

    private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string,BattleTowerRewardCfg> dict, System.Predicate<string> keyPred, System.Predicate<BattleTowerRewardCfg> linePred = null)
    {
        // Rows rejected by keyPred are skipped before any instance is built; linePred judges the
        // built instance.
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

    private static Dictionary<string,BattleTowerRewardCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string,BattleTowerRewardCfg> dict, System.Predicate<string> keyPred, System.Predicate<BattleTowerRewardCfg> linePred = null)
    {
        // Returns null without reading when both predicates are null; otherwise it reads the
        // default CSV into a new dictionary of the passing rows.
        if (keyPred == null && linePred == null)
        {
            return null;
        }

        var result = new Dictionary<string,BattleTowerRewardCfg>();
        CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });

        return result;
    }

    public static Dictionary<string,BattleTowerRewardCfg> Create()
    {
        Dictionary<string,BattleTowerRewardCfg> result = new Dictionary<string,BattleTowerRewardCfg>(8);
        CreateByMeta((headers, csv, rowCount) =>
            {
                var key = csv[0];
                result.Add(key,CreateFrom(csv));
            });

        return result;
    }

    public static void Load()
    {
        // Reached from every query method, so the first query triggers the read of the default
        // CSV.
        if (cfgdict == null)
        {
            cfgdict = Create();
            // call hook
            DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
        }
    }

    public static Dictionary<string,BattleTowerRewardCfg> UnLoad()
    {
        // Returns the previous table (possibly null) and clears the field, so the next access
        // rebuilds it from the file.
        var result = cfgdict;
        cfgdict = null;
        return result;
    }

    /// <summary>
    /// 异步载入，请注意线程数据竞争，请勿使用非线程安全的数据
    /// </summary>
    public static void LoadAsyn(System.Action act)
    {
            // The delegate is built once and reused.
            if (loadAction == null)
            {
                loadAction = () =>Load();
            }

            // act runs after the background Load finishes even if it failed; any exception in
            // result is logged first.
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
    public static CONFIG_battleTower.BattleTowerRewardCfg GetByKey(string key)
    {
        // Loads on demand; null comes back for a null key, an absent key or a logged exception
        // alike.
        Load();
        try
        {
            if (key == null)
            {
                return default(CONFIG_battleTower.BattleTowerRewardCfg);
            }
            CONFIG_battleTower.BattleTowerRewardCfg value;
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
    public static IEnumerable<KeyValuePair<string,CONFIG_battleTower.BattleTowerRewardCfg>> Get(System.Predicate<KeyValuePair<string,CONFIG_battleTower.BattleTowerRewardCfg>> match)
    {
        Load();

        IEnumerable<KeyValuePair<string,CONFIG_battleTower.BattleTowerRewardCfg>> values;
        try
        {
            // An exception from the Filter extension is logged and turned into a null result.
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
            // A live view of the current dictionary, not a snapshot.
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
    public static IEnumerable<CONFIG_battleTower.BattleTowerRewardCfg> Values()
    {
        Load();

        IEnumerable<CONFIG_battleTower.BattleTowerRewardCfg> values;
        try
        {
            // Also a live view; it keeps referring to the old dictionary after UnLoad.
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
