/*
 * Reads signStatistics.csv into a static dictionary keyed by column 0, with one signStatistics per
 * data row holding ID, NextID, signNum and reward. Parsing runs through CreateByMeta, which asks
 * AutoConfigMgr for the resource. CustomLoader and CreateByLine then pass each record to a
 * callback that constructs the row and adds it. The adapter constructor builds the same rows by
 * field name for other sources. All static members share cfgdict: Load assigns it only when it is
 * null, UnLoad resets it, and each lookup calls Load first. signsignStatisticsController connects
 * these static members to ConfigController.
 */
using UnityEngine;
using System.Collections;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Collections.Generic;

namespace CONFIG_sign
{
    public class signStatistics : Common.MachineBase
    {
        /// <summary>
        /// Default resource for the parameterless CreateByMeta, and the value the controller
        /// returns as its name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/sign/signStatistics.csv";

        /// <summary>
        /// 关键字段
        /// </summary>
        public readonly string key;

        public readonly string ID;
        public readonly string NextID;
        public readonly int signNum;
        public readonly string reward;

        /// <summary>
        /// Stays null until the first Load, and again after UnLoad. Lookups rely on Load to fill
        /// it.
        /// </summary>
        static Dictionary<string, signStatistics> cfgdict = null;
        /// <summary>
        /// Created on the first LoadAsyn call and reused afterwards.
        /// </summary>
        static Action loadAction;

        private signStatistics(CsvReader csv)
        {
            // Reads by position: column 1 is left out, the strings come from columns 2, 3 and 5,
            // and signNum comes from column 4. A cell that int.TryParse cannot read, such as "" or
            // "ten", leaves signNum at 0 with no error.
            key = csv[0];
            ID = (csv[2]);
            NextID = (csv[3]);
            int.TryParse(csv[4], out signNum);
            reward = (csv[5]);
            WhenConstructed();
        }

        public signStatistics(ConfigHelper.Adapter adapter)
        {
            // Looks fields up by the names in Headers and does not read index 1 ("remarks").
            var header = Headers;
            key = adapter.getFieldValue(header[0]);
            ID = adapter.getFieldValue(header[2]);
            NextID = adapter.getFieldValue(header[3]);
            adapter.tryGetFieldValue(header[4], out signNum);
            reward = adapter.getFieldValue(header[5]);
            WhenConstructed();
        }

        public static string[] Headers
        {
            get
            {
                // The header order matches the column positions the CSV constructor uses.
                string[] headers = { "key", "remarks", "ID", "NextID", "signNum", "reward" };
                return headers;
            }
        }

        /// <summary>
        /// A second call while a table is loaded does nothing. Call UnLoad first to replace the
        /// table.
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
        /// Keys come from the "key" field. A duplicate or null key throws out of Dictionary.Add,
        /// and no partial result is returned.
        /// </summary>
        public static Dictionary<string, signStatistics> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            Dictionary<string, signStatistics> ret = new Dictionary<string, signStatistics>();
            foreach (var adapter in sources)
            {
                var key = adapter.getFieldValue("key");
                ret.Add(key, new signStatistics(adapter));
            }
            return ret;
        }

        /// <summary>
        /// The name comparison ignores case. The stored value is boxed and cast to T, so T must be
        /// exactly string for key, ID, NextID and reward, and int for signNum. For example, asking
        /// for signNum as a string fails the cast, which is caught and yields default(T) with
        /// false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            bool isMatched = true;
            object retValue = null;
            if (String.Compare(fieldName, "key", true) == 0)
            {
                retValue = key;
            }
            else if (String.Compare(fieldName, "ID", true) == 0)
            {
                retValue = ID;
            }
            else if (String.Compare(fieldName, "NextID", true) == 0)
            {
                retValue = NextID;
            }
            else if (String.Compare(fieldName, "signNum", true) == 0)
            {
                retValue = signNum;
            }
            else if (String.Compare(fieldName, "reward", true) == 0)
            {
                retValue = reward;
            }
            else
            {
                // For an unknown name the boxed default(T) casts back without error, and only
                // isMatched marks the miss.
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

        private static signStatistics CreateFrom(CsvReader csv)
        {
            return new signStatistics(csv);
        }

        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int row = 0;
            // Short rows read as empty strings instead of throwing on csv[5].
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                row++;
                try
                {
                    // Each row's exceptions are caught separately, so one failing row does not
                    // stop the rest.
                    oneLine(headers, csv, row);
                }
                catch (Exception e)
                {
                    // Logs the row number, counting the first data row as 1, and the key. A second
                    // row with an existing key lands here and is dropped, so the first row stays.
                    GameDebug.LogException(e, "key name={1}, line = {0}", row, csv[0]);
                }
            }
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            // A null callback leaves nothing to do, so the resource is never requested.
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
                // The second argument marks the first record as the headers. Any error that
                // escapes CreateByLine is logged and swallowed, so callers get whatever the
                // callback collected before the failure.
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

        public static Dictionary<string, signStatistics> Create(System.IO.TextReader reader)
        {
            // 12 is only the initial capacity, not a limit on the number of rows.
            Dictionary<string, signStatistics> result = new Dictionary<string, signStatistics>(12);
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

        private static void CreateOneLine(CsvReader csv, Dictionary<string, signStatistics> dict, Predicate<string> keyPred, Predicate<signStatistics> linePred = null)
        {
            // The key filter is checked first, so a rejected key costs no construction. The row
            // filter then sees the built object.
            var key = csv[0];
            if (keyPred != null && !keyPred(key))
                return;
            var mb = CreateFrom(csv);
            if (linePred != null && !linePred(mb))
                return;
            dict.Add(key, mb);
        }

        private static Dictionary<string, signStatistics> CreateByFilter(CsvReader csv, Dictionary<string, signStatistics> dict, Predicate<string> keyPred, Predicate<signStatistics> linePred = null)
        {
            // Returns null when no predicate is given. Otherwise rows are read from the default
            // file through CreateByMeta and kept only if they pass both filters.
            if (keyPred == null && linePred == null) return null;
            Dictionary<string, signStatistics> result = new Dictionary<string, signStatistics>();
            CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, result, keyPred, linePred));
            return result;
        }

        public static Dictionary<string, signStatistics> Create()
        {
            Dictionary<string, signStatistics> result = new Dictionary<string, signStatistics>(12);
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
        /// Hands back the previous dictionary, or null if nothing was loaded. The next lookup then
        /// triggers a fresh read.
        /// </summary>
        public static Dictionary<string, signStatistics> UnLoad()
        {
            var old = cfgdict;
            cfgdict = null;
            return old;
        }

        /// <summary>
        /// Passes loadAction to RunNonUITask. Its completion callback logs the result through
        /// doIfSomething and then runs act if one was given.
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
        /// Triggers Load if needed. Returns null for a null key or for a key with no row.
        /// </summary>
        public static signStatistics GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null) return null;
                cfgdict.TryGetValue(key, out signStatistics retdata);
                return retdata;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// Leaves the filtering to Filter on the dictionary. An exception is logged and null is
        /// returned.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, signStatistics>> Get(Predicate<KeyValuePair<string, signStatistics>> match)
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
                // The key view belongs to the dictionary loaded at call time. After UnLoad it
                // still shows that old table.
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
        public static IEnumerable<signStatistics> Values()
        {
            Load();
            try
            {
                // Like Keys, this value view stays tied to the dictionary that was current when it
                // was called.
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
    /// Lets the ConfigController framework load, unload and read signStatistics through its static
    /// members.
    /// </summary>
    class signsignStatisticsController : ConfigController
    {
        public override void Load()
        {
            CONFIG_sign.signStatistics.Load();
        }

        public override void UnLoad()
        {
            CONFIG_sign.signStatistics.UnLoad();
        }

        public override string name
        {
            get
            {
                return CONFIG_sign.signStatistics.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_sign.signStatistics.CreateByMeta(configName, oneLine);
        }
    }
}
