/*
 * Loads the tower map table, which links a string key to a copy id, into a static dictionary and
 * serves lookups over it. Rows come either from CSV through CreateByMeta or CustomLoader, where
 * each row is parsed by position and a failing row is logged and skipped, or from config adapters.
 * Every public lookup calls Load first, which reads the file only while the table is null, so
 * UnLoad followed by any lookup rereads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
using FP;
using Common;

namespace CONFIG_tower
{
    /// <summary>
    /// One row per string key, mapped to a copyId. Column 1 (Remarks) appears only in Headers and
    /// is never read.
    /// </summary>
    public class TowerMap : MachineBase
    {
        /// <summary>配置表完整路径</summary>
        public const string cfgfilename = @"Assets/Config/tower/TowerMap.csv";

        public readonly string key;

        public readonly int copyId;

        /// <summary>
        /// Null until loaded. Each Load overload fills it only while it is null, and UnLoad resets
        /// it.
        /// </summary>
        private static Dictionary<string, TowerMap> cfgdict;

        /// <summary>
        /// Column 0 is taken as-is as the key. With missing cells replaced by null, a row without a
        /// key makes the dictionary add throw, so that row is skipped. A copyId that is not an
        /// integer becomes 0.
        /// </summary>
        private TowerMap(CsvReader csv)
        {
            this.key = csv[0];
            int.TryParse(csv[2], out this.copyId);
            this.WhenConstructed();
        }

        public TowerMap(ConfigHelper.Adapter adapter)
        {
            string[] fieldHeaders = Headers;
            this.key = adapter.getFieldValue(fieldHeaders[0]);
            adapter.tryGetFieldValue(fieldHeaders[2], out this.copyId);
            this.WhenConstructed();
        }

        /// <summary>
        /// Sets up nothing, because this table builds no derived indexes after loading.
        /// </summary>
        static TowerMap()
        {

        }

        #region 静态全局操作
        public static string[] Headers
        {
            get
            {
                var fieldHeaders = new String[] { 
                    "key", 
                    "Remarks", 
                    "copyId"
                };
                return fieldHeaders;
            }
        }

        /// <summary>
        /// Adapter path. Create has no per-row catch, so a duplicate key throws out of Load and
        /// leaves cfgdict null.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (null == cfgdict) 
            {
                cfgdict = Create(sources);
                
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<string, TowerMap> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<string, TowerMap>();
            foreach (var each in sources)
            {
                string key = each.getFieldValue("key");
                dict.Add(key, new TowerMap(each));
            }
            return dict;
        }

        /// <summary>
        /// Case-insensitive name match with exact unboxing. For example, copyId with T = long
        /// returns false with value 0, while key with T = object succeeds.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object res;
            bool returnValue = true;

            if (String.Compare(fieldName, "key", true) == 0)
            {
                res = key;
            }
            else if (String.Compare(fieldName, "copyId", true) == 0)
            {
                res = copyId;
            }
            else
            {
                res = default(T);
                returnValue = false;
            }

            try
            {
                value = (T)res;
            }
            catch (Exception)
            {
                value = default(T);
                returnValue = false;
            }
            return returnValue;
        }

        private static TowerMap CreateFrom(CsvReader csv)
        {
            return new TowerMap(csv);
        }
        #endregion // 静态全局操作

        #region 静态方法
        /// <summary>
        /// Row loop for all CSV paths. A failure in one row is logged with its 1-based data-row
        /// number and first cell, and reading continues.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
           var count = 0;
           csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
           var headers = csv.GetFieldHeaders();
           while (csv.ReadNextRecord())
           {
                ++count;
                try
                {
                    oneLine(headers, csv, count);
                }
                catch (Exception ex)
                {
                     GameDebug.LogException(ex, "key name={1}, line = {0}", count, csv[0]);
                }
             }
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
             if (null == oneLine)
                return;

             ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
         }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// The header line is consumed as column names. Exceptions outside the row loop are logged
        /// and swallowed, and rows already added stay.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }
        /// <summary>
        /// A repeated key makes Add throw inside the callback. The error is logged and the first
        /// row with that key stays.
        /// </summary>
        public static Dictionary<string, TowerMap> Create(TextReader reader)
        {
            var result = new Dictionary<string, TowerMap>(19);
            CustomLoader(
                reader,
                (headers, csv, rowCount) =>
                {
                    string key = csv[0];
                    result.Add(key, TowerMap.CreateFrom(csv));
                });
            return result;
        }

        public static void Load(TextReader reader)
        {
            if (null == cfgdict)
            {
                cfgdict = Create(reader);

                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// keyPred sees the raw key before the row is constructed, and linePred sees the built row.
        /// A null predicate accepts every row.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<string, TowerMap> dict, Predicate<string> keyPred, Predicate<TowerMap> linePred = null)
        {
            var key = csv[0];
            if (null != keyPred && !keyPred(key))
                return;

            var curline = TowerMap.CreateFrom(csv);

            if (null != linePred && !linePred(curline))
                return;
			
			  dict.Add(key, curline);
        }

        /// <summary>
        /// Returns null when no predicate is given. Otherwise it filters the rows of the default
        /// file through CreateByMeta.
        /// </summary>
        private static Dictionary<string, TowerMap> CreateByFilter(CsvReader csv, Dictionary<string, TowerMap> dict, Predicate<string> keyPred, Predicate<TowerMap> linePred = null)
        {
            if (null == keyPred && null == linePred)
                return null;
			
			Dictionary<string, TowerMap> result = new Dictionary<string, TowerMap>();
			CreateByMeta((string[] headers, CsvReader lineCsv, Int32 rowCount) => {
					
					CreateOneLine(lineCsv, result, keyPred, linePred);	
			});
			
			return result;
        }

        public static Dictionary<string, TowerMap> Create()
        {
            var result = new Dictionary<string, TowerMap>(19);
            CreateByMeta(
                (headers, csv, rowCount) =>
                {
                    string key = csv[0];
                    result.Add(key, TowerMap.CreateFrom(csv));
                });
            return result;
        }

        public static void Load()
        {
            if (null == cfgdict)
            {
                cfgdict = Create();

                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Clears only the static reference, so the next lookup reloads the file. The returned
        /// dictionary stays usable by the caller.
        /// </summary>
        public static Dictionary<string, TowerMap> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        /// <summary>
        /// Runs Load through RunNonUITask. The completion handler logs any exception carried in the
        /// result, then calls act even after a failure.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            UIThreadEventMgr.RunNonUITask(() => { Load(); }, result =>
            {
                result.doIfSomething(
                    arg => { GameDebug.LogException(arg); });
                
                if(act != null)
                    act();
            });
        }

        /// <summary>
        /// Loads the table on first use. A null key returns null up front, since Dictionary lookups
        /// throw on null keys.
        /// </summary>
        public static TowerMap GetByKey(string key)
        {
            Load();

            try
            {
                if (null == key)
                    return null;

                TowerMap ret;
                cfgdict.TryGetValue(key, out ret);
                return ret;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
        public static IEnumerable<KeyValuePair<string, TowerMap>> Get(Predicate<KeyValuePair<string, TowerMap>> match)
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
        /// Returns the live key collection of the current table. After UnLoad and a reload, callers
        /// must call again to see the new data.
        /// </summary>
        public static IEnumerable<String> Keys()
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
        /// Returns the live value collection of the current table. A reload replaces the
        /// dictionary, so earlier results keep showing the old rows.
        /// </summary>
        public static IEnumerable<TowerMap> Values()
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
        #endregion// 静态方法
    }
}
