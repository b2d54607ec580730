/*
 * Loads the rows of the sign CSV table into a static dictionary keyed by the first column and
 * answers lookups from it. Each row travels through CreateByMeta, CustomLoader and CreateByLine,
 * which hand every record to a callback that builds a sign with the private CSV constructor and
 * adds it to a dictionary. The adapter constructor builds the same objects from named fields
 * instead of column positions. Load fills cfgdict only while it is null and UnLoad clears it.
 * Every query calls Load first, so the table is built on first use and read again after an unload.
 * signsignController exposes these static calls through the ConfigController overrides.
 */
using UnityEngine;
using System.Collections;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Collections.Generic;

namespace CONFIG_sign
{
    public class sign : Common.MachineBase
    {
        /// <summary>
        /// Resource path that the parameterless CreateByMeta passes to AutoConfigMgr.UseResouce,
        /// and the value the controller returns as its name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/sign/sign.csv";

        /// <summary>
        /// 关键字段
        /// </summary>
        public readonly string key;

        public readonly string itemID;
        public readonly int itemNum;
        /// <summary>
        /// VIP限制
        /// </summary>
        public readonly int vipLimit;

        public readonly string showItem;
        public readonly int itemType;

        /// <summary>
        /// Null means not loaded. Load assigns it only while it is null, and UnLoad sets it back to
        /// null.
        /// </summary>
        static Dictionary<string, sign> cfgdict = null;
        /// <summary>
        /// Kept so that every LoadAsyn call reuses one delegate.
        /// </summary>
        static Action loadAction;

        private sign(CsvReader csv)
        {
            // Columns are read by position: 0 is the key, 1 is skipped, and 2 to 6 fill the
            // fields. int.TryParse writes 0 when a cell is empty or not a number, so "x" in column
            // 3 gives itemNum 0 without an error. Under ReplaceByEmpty, short rows read as empty
            // cells.
            key = csv[0];
            itemID = (csv[2]);
            int.TryParse(csv[3], out itemNum);
            int.TryParse(csv[4], out vipLimit);
            showItem = (csv[5]);
            int.TryParse(csv[6], out itemType);
            WhenConstructed();
        }

        public sign(ConfigHelper.Adapter adapter)
        {
            // Reads the same fields by header name instead of by position and skips index 1
            // ("remarks").
            var header = Headers;
            key = adapter.getFieldValue(header[0]);
            itemID = adapter.getFieldValue(header[2]);
            adapter.tryGetFieldValue(header[3], out itemNum);
            adapter.tryGetFieldValue(header[4], out vipLimit);
            showItem = adapter.getFieldValue(header[5]);
            adapter.tryGetFieldValue(header[6], out itemType);
            WhenConstructed();
        }

        public static string[] Headers
        {
            get
            {
                // A new array is built on each call, so a caller that changes it does not affect
                // later reads.
                string[] headers = { "key", "remarks", "itemID", "itemNum", "vipLimit", "showItem", "itemType" };
                return headers;
            }
        }

        /// <summary>
        /// Does nothing while a table is already loaded; call UnLoad first to replace it.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Nothing here catches errors, unlike the CSV path. A repeated or null key makes
        /// Dictionary.Add throw, and the whole build fails.
        /// </summary>
        public static Dictionary<string, sign> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            Dictionary<string, sign> ret = new Dictionary<string, sign>();
            foreach (var adapter in sources)
            {
                var key = adapter.getFieldValue("key");
                ret.Add(key, new sign(adapter));
            }
            return ret;
        }

        /// <summary>
        /// Matches fieldName without regard to case, so "ITEMNUM" finds itemNum. "remarks" is not a
        /// stored field and is reported as unmatched. The value is boxed and then cast to T.
        /// GetByFieldName&lt;int&gt;("itemNum") succeeds, but asking for long or string throws
        /// InvalidCastException, which is caught and gives default(T) and false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            bool isMatched = true;
            object retValue = null;
            if (String.Compare(fieldName, "key", true) == 0)
            {
                retValue = key;
            }
            else if (String.Compare(fieldName, "itemID", true) == 0)
            {
                retValue = itemID;
            }
            else if (String.Compare(fieldName, "itemNum", true) == 0)
            {
                retValue = itemNum;
            }
            else if (String.Compare(fieldName, "vipLimit", true) == 0)
            {
                retValue = vipLimit;
            }
            else if (String.Compare(fieldName, "showItem", true) == 0)
            {
                retValue = showItem;
            }
            else if (String.Compare(fieldName, "itemType", true) == 0)
            {
                retValue = itemType;
            }
            else
            {
                // A boxed default(T) casts back without error, so an unknown name returns false
                // from this branch and not from the catch.
                retValue = default(T);
                isMatched = false;
            }
            try
            {
                value = (T)retValue;
            }
            catch (Exception)
            {
                value = default(T);
                isMatched = false;
            }
            return isMatched;
        }

        private static sign CreateFrom(CsvReader csv)
        {
            return new sign(csv);
        }

        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int row = 0;
            // Fills missing fields of short rows with empty cells, so positional reads such as
            // csv[6] do not throw.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                // row counts data records from 1 and does not count the header line.
                row++;
                try
                {
                    oneLine(headers, csv, row);
                }
                catch (Exception e)
                {
                    // A row that fails, for example one whose key is already in the dictionary, is
                    // logged and skipped, and reading continues. With a duplicate key the first
                    // row wins. Argument {0} is the row number and {1} the key.
                    GameDebug.LogException(e, "key name={1}, line = {0}", row, csv[0]);
                }
            }
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            // A null callback returns before the resource is opened.
            if (oneLine == null) return;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                // The true argument tells CsvReader that the first record holds the headers, so
                // GetFieldHeaders returns it and data starts on the next record. Errors outside a
                // single row, such as a broken header, are logged below and loading stops, keeping
                // the rows already handed out.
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

        public static Dictionary<string, sign> Create(System.IO.TextReader reader)
        {
            // 586 only sets the starting capacity. The table may hold more or fewer rows.
            Dictionary<string, sign> result = new Dictionary<string, sign>(586);
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                var key = csv[0];

                result.Add(key, CreateFrom(csv));
            });

            return result;
        }

        public static void Load(System.IO.TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        private static void CreateOneLine(CsvReader csv, Dictionary<string, sign> dict, Predicate<string> keyPred, Predicate<sign> linePred = null)
        {
            // The key predicate runs before the row object is built, so rejected keys are never
            // constructed. The line predicate then sees the built object.
            var key = csv[0];
            if (keyPred != null && !keyPred(key))
                return;
            var mb = CreateFrom(csv);
            if (linePred != null && !linePred(mb))
                return;
            dict.Add(key, mb);
        }

        private static Dictionary<string, sign> CreateByFilter(CsvReader csv, Dictionary<string, sign> dict, Predicate<string> keyPred, Predicate<sign> linePred = null)
        {
            // With neither predicate there is nothing to filter, so null is returned instead of a
            // dictionary. Otherwise rows come from the default config file through CreateByMeta.
            if (keyPred == null && linePred == null) return null;
            Dictionary<string, sign> result = new Dictionary<string, sign>();
            CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, result, keyPred, linePred));
            return result;
        }

        /// <summary>
        /// Works like Create(reader), except that the text comes from AutoConfigMgr using
        /// cfgfilename.
        /// </summary>
        public static Dictionary<string, sign> Create()
        {
            Dictionary<string, sign> result = new Dictionary<string, sign>(586);
            CreateByMeta((headers, csv, rowCount) =>
            {
                var key = csv[0];

                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        public static void Load()
        {
            if (cfgdict == null)
            {
                cfgdict = Create();
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Returns the loaded dictionary, or null if none was loaded, and clears the cache so the
        /// next query calls Load and reads the file again.
        /// </summary>
        public static Dictionary<string, sign> UnLoad()
        {
            var old = cfgdict;
            cfgdict = null;
            return old;
        }

        /// <summary>
        /// Passes loadAction to RunNonUITask. The completion callback gives the task's result to
        /// GameDebug.LogException through doIfSomething, then calls act if it is not null.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
            {
                loadAction = () =>
                {
                    Load();
                };
            }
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
        /// Loads the table on demand. A null key, or a key that is not in the table, returns null.
        /// </summary>
        public static sign GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null) return null;
                cfgdict.TryGetValue(key, out sign retdata);
                return retdata;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// Logs the error and returns null if filtering throws.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, sign>> Get(Predicate<KeyValuePair<string, sign>> match)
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
        /// 返回所有主键
        /// </summary>
        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                // Returns the dictionary's live key view. After UnLoad and a reload, a caller
                // holding it still sees the old table.
                return cfgdict.Keys;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// 返回所有数据
        /// </summary>
        public static IEnumerable<sign> Values()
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

namespace ConfigHelper
{
    /// <summary>
    /// Routes the generic ConfigController calls to the static members of sign.
    /// </summary>
    class signsignController : ConfigController
    {
        public override void Load()
        {
            CONFIG_sign.sign.Load();
        }

        public override void UnLoad()
        {
            CONFIG_sign.sign.UnLoad();
        }

        public override string name
        {
            get
            {
                return CONFIG_sign.sign.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_sign.sign.CreateByMeta(configName, oneLine);
        }
    }
}
