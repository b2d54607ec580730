/*
 * Loads rows of an attribute-naming CSV table into AttributeLanguageCfg objects and serves them
 * from a lazily filled static dictionary keyed by each row's first column. Rows can come from a
 * TextAsset resource read through AutoConfigMgr.UseResouce, from a supplied TextReader, or from
 * ConfigHelper.Adapter sources, and every path ends in one of the two constructors. Each
 * constructor also registers the new object in a second static map keyed by its chinese column,
 * which lookups by that name use. The lookup methods call Load first, so the table is built on
 * first access and rebuilt after UnLoad.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_AttributeLanguage
{
    public class AttributeLanguageCfg : Common.MachineBase
    {
        public const string cfgfilename = "Assets/Config/AttributeLanguage/AttributeLanguageCfg.csv";

        public readonly string id;
        public readonly string chinese;
        public readonly int sort;
        public readonly int type;
        public readonly int digit;
        public readonly int classify;
        public readonly string english;

        /// <summary>
        /// Main table. It stays null until one of the Load overloads fills it, and UnLoad sets it
        /// back to null.
        /// </summary>
        static Dictionary<string, AttributeLanguageCfg> cfgdict;
        /// <summary>
        /// Filled by WhenConstructed from every constructed row, including rows a filter later
        /// drops. UnLoad does not clear it, so after a reload the first instance stored for a name
        /// stays.
        /// </summary>
        static Dictionary<string, AttributeLanguageCfg> cfgMap = new Dictionary<string, AttributeLanguageCfg>();

        /// <summary>
        /// Reads cells by position: 2 is id, 3 is chinese, 5 to 8 are the integers and 9 is
        /// english. Column 0 (key), column 1 and column 4 are not stored here. A non-numeric or
        /// null integer cell leaves that field at 0, because int.TryParse fails.
        /// </summary>
        AttributeLanguageCfg(CsvReader csv)
        {
            id = csv[2];
            chinese = csv[3];
            english = csv[9];
            int.TryParse(csv[5], out sort);
            int.TryParse(csv[6], out type);
            int.TryParse(csv[7], out digit);
            int.TryParse(csv[8], out classify);
            WhenConstructed();
        }

        /// <summary>
        /// Uses the same mapping as the CSV constructor, but looks cells up by header name through
        /// Headers, so index 5 means the "sort" column.
        /// </summary>
        public AttributeLanguageCfg(ConfigHelper.Adapter adapter)
        {
            string[] headers = Headers;
            id = adapter.getFieldValue(headers[2]);
            chinese = adapter.getFieldValue(headers[3]);
            adapter.tryGetFieldValue<int>(headers[5], out sort);
            adapter.tryGetFieldValue<int>(headers[6], out type);
            adapter.tryGetFieldValue<int>(headers[7], out digit);
            adapter.tryGetFieldValue<int>(headers[8], out classify);
            english = adapter.getFieldValue(headers[9]);
            WhenConstructed();
        }

        public static string[] Headers
        {
            get
            {
                // Order matters, because both constructors depend on these positions; for example,
                // headers[9] is "english".
                return new string[] { "key", "Remarks", "id", "chinese", "attrType", "sort", "type", "digit", "classify", "english" };
            }
        }

        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            // Only the first Load builds the table, and later calls do nothing until UnLoad.
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }
        }

        public static Dictionary<string, AttributeLanguageCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<string, AttributeLanguageCfg>();
            foreach (var source in sources)
            {
                string key = source.getFieldValue("key");
                // Dictionary.Add throws on a repeated key, and nothing here catches it, so the
                // whole Create fails.
                dict.Add(key, new AttributeLanguageCfg(source));
            }
            return dict;
        }

        /// <summary>
        /// Matches fieldName case-insensitively, so "SORT" finds sort. The cast needs T to match
        /// the stored type exactly or to be object. GetByFieldName&lt;int&gt;("sort", out v)
        /// returns true, while GetByFieldName&lt;long&gt; fails the unboxing, which is caught, and
        /// returns false with a default value. An unknown name also returns false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object field;
            bool found = true;
            if (string.Compare(fieldName, "id", true) == 0)
                field = id;
            else if (string.Compare(fieldName, "chinese", true) == 0)
                field = chinese;
            else if (string.Compare(fieldName, "sort", true) == 0)
                field = sort;
            else if (string.Compare(fieldName, "type", true) == 0)
                field = type;
            else if (string.Compare(fieldName, "digit", true) == 0)
                field = digit;
            else if (string.Compare(fieldName, "classify", true) == 0)
                field = classify;
            else if (string.Compare(fieldName, "english", true) == 0)
                field = english;
            else
            {
                field = default(T);
                found = false;
            }

            try
            {
                value = (T)field;
            }
            catch (Exception)
            {
                value = default(T);
                found = false;
            }
            return found;
        }

        static AttributeLanguageCfg CreateFrom(CsvReader csv)
        {
            return new AttributeLanguageCfg(csv);
        }

        static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int line = 0;
            // Short rows yield null for their missing cells instead of throwing.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                // A 1-based count of data rows that excludes the header row; it is used only in
                // the log message.
                ++line;
                try
                {
                    oneLine(headers, csv, line);
                }
                catch (Exception e)
                {
                    // A row that throws, for example with a duplicate key in the caller's
                    // dictionary, is logged with its line and first cell and then skipped, and
                    // reading continues.
                    GameDebug.LogException(e, "key name={1}, line = {0}", line, csv[0]);
                }
            }
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            // A null callback returns without touching the resource. If the resource cannot be
            // loaded, UseResouce returns false and the callback is never called.
            if (oneLine == null)
                return;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                // true tells CsvReader that the first record is a header row.
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception e)
            {
                // Errors outside single rows, such as while reading headers, are logged here and
                // end the load. Rows already handled stay in the caller's dictionary.
                GameDebug.LogException(e);
            }
        }

        public static Dictionary<string, AttributeLanguageCfg> Create(TextReader reader)
        {
            var result = new Dictionary<string, AttributeLanguageCfg>(48);
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                // Column 0 ("key") is the dictionary key, not id.
                string key = csv[0];
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        public static void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }
        }

        static void CreateOneLine(CsvReader csv, Dictionary<string, AttributeLanguageCfg> dict, Predicate<string> keyPred, Predicate<AttributeLanguageCfg> linePred = null)
        {
            string key = csv[0];
            // keyPred runs before construction and linePred runs after it. A row that linePred
            // rejects has already gone through WhenConstructed and so sits in cfgMap.
            if (keyPred != null && !keyPred(key))
                return;
            AttributeLanguageCfg cfg = CreateFrom(csv);
            if (linePred != null && !linePred(cfg))
                return;
            dict.Add(key, cfg);
        }

        static Dictionary<string, AttributeLanguageCfg> CreateByFilter(CsvReader csv, Dictionary<string, AttributeLanguageCfg> dict, Predicate<string> keyPred, Predicate<AttributeLanguageCfg> linePred = null)
        {
            // With no predicate at all it returns null rather than a full table. Otherwise it
            // reads the default resource at cfgfilename.
            if (keyPred == null && linePred == null)
                return null;
            var result = new Dictionary<string, AttributeLanguageCfg>();
            CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, result, keyPred, linePred));
            return result;
        }

        public static Dictionary<string, AttributeLanguageCfg> Create()
        {
            // Builds from the resource at cfgfilename. A missing resource gives an empty
            // dictionary, which still counts as loaded.
            var result = new Dictionary<string, AttributeLanguageCfg>(48);
            CreateByMeta((headers, csv, rowCount) =>
            {
                string key = csv[0];
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        public static void Load()
        {
            if (cfgdict == null)
            {
                cfgdict = Create();
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }
        }

        /// <summary>
        /// Returns the old table to the caller, and the next lookup reloads from the resource.
        /// </summary>
        public static Dictionary<string, AttributeLanguageCfg> UnLoad()
        {
            var old = cfgdict;
            cfgdict = null;
            return old;
        }

        public static void LoadAsyn(Action act)
        {
            // Load runs off the UI thread. The callback logs any exception and then calls act
            // whether loading failed or not.
            MultiTasks.UIThreadEventMgr.RunNonUITask(() => Load(), result =>
            {
                result.doIfSomething(e => GameDebug.LogException(e));
                if (act != null)
                    act();
            });
        }

        public static AttributeLanguageCfg GetByKey(string key)
        {
            Load();
            try
            {
                // A null key returns null here, because Dictionary.TryGetValue would throw on it;
                // a missing key also gives null.
                if (key == null)
                    return null;
                AttributeLanguageCfg cfg;
                cfgdict.TryGetValue(key, out cfg);
                return cfg;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, AttributeLanguageCfg>> Get(Predicate<KeyValuePair<string, AttributeLanguageCfg>> match)
        {
            Load();
            try
            {
                return CollectionExtension.Filter<KeyValuePair<string, AttributeLanguageCfg>>(cfgdict, match);
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                // Dictionary Keys and Values collections are views of the current table, so after
                // UnLoad they still refer to the old one.
                return cfgdict.Keys;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<AttributeLanguageCfg> Values()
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

        protected override void WhenConstructed()
        {
            // The first row with a given chinese text wins, and later duplicates stay only in the
            // main table.
            if (cfgMap.ContainsKey(chinese))
                return;
            cfgMap.Add(chinese, this);
        }

        public static AttributeLanguageCfg GetCfgByChineseName(string chineseName)
        {
            // Load makes sure the rows have been constructed, and so registered, before the map is
            // read.
            Load();
            if (!cfgMap.ContainsKey(chineseName))
                return null;
            return cfgMap[chineseName];
        }
    }
}
