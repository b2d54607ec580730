/*
 * Loads reward-panel display settings from a CSV file, or from adapter rows, into a static
 * dictionary keyed by RewardID and serves lookups from it. Each row becomes one read-only
 * instance: the first column is parsed as the enum key, and columns 2 to 6 supply the atlas, icon,
 * title and two tip strings, while column 1 is read by no code here. The dictionary is built
 * lazily. Every accessor calls Load() first, and Load builds only while the dictionary is null, so
 * the first successful build stays until UnLoad clears it. CSV parsing goes through CreateByMeta,
 * which asks AutoConfigMgr for the resource text and hands each record to a per-line callback.
 */
using Common;
using ConfigHelper;
using FP;
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
using System;
using System.Collections.Generic;
using System.IO;
namespace CONFIG_RewardInfoCfg {
    using input = KeyValuePair<RewardInfoCfg.RewardID, RewardInfoCfg>;
    public partial class RewardInfoCfg : MachineBase {
        /// <summary>
        /// Resource name that the parameterless CreateByMeta passes to AutoConfigMgr; the
        /// controller class also reports it as its name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/RewardInfoCfg/RewardInfoCfg.csv";
        /// <summary>
        /// The first CSV column is parsed with Enum.Parse, which accepts a member name
        /// (case-sensitive) or an integer string; anything else throws for that row.
        /// </summary>
        public enum RewardID {
            Daily = 0,
            Task = 1,
            Sign = 2,
            Tower = 3,
            EquipAttach = 4,
            SelectCareer = 5,
            Copy = 6,
            FresherActivity = 7,
            worship = 8,
            DailyGift = 9,
            battleTower = 10,
            arenaScore = 11,
            arenaHistoryRank = 12,
            Common = 13,
            VipGift = 14,
            GeneralActivity = 15,
            Store = 16,
        }
        public readonly RewardID RewardIDField;
        public readonly string titleAtlas;
        public readonly string titleIcon;
        public readonly string title;
        public readonly string bottomTip;
        public readonly string backTip;
        /// <summary>
        /// Shared cache that the Load overloads fill and UnLoad clears; null means not loaded, so
        /// the next reader triggers a rebuild.
        /// </summary>
        static Dictionary<RewardID, RewardInfoCfg> cfgdict;
        /// <summary>
        /// Reads the current CSV record by position, with indexes matching Headers and index 1
        /// skipped. With MissingFieldAction.ReplaceByNull, a short row gives null strings instead
        /// of throwing.
        /// </summary>
        private RewardInfoCfg(CsvReader csv) {
            RewardIDField = (RewardID)Enum.Parse(typeof(RewardID), csv[0]);
            titleAtlas = csv[2];
            titleIcon = csv[3];
            title = csv[4];
            bottomTip = csv[5];
            backTip = csv[6];
            WhenConstructed();
        }
        /// <summary>
        /// Looks up each field by its header name, so the adapter does not have to keep CSV column
        /// order.
        /// </summary>
        public RewardInfoCfg(Adapter adapter) {
            string[] hdr = Headers;
            RewardIDField = adapter.getFieldValue<RewardID>(hdr[0]);
            titleAtlas = adapter.getFieldValue(hdr[2]);
            titleIcon = adapter.getFieldValue(hdr[3]);
            title = adapter.getFieldValue(hdr[4]);
            bottomTip = adapter.getFieldValue(hdr[5]);
            backTip = adapter.getFieldValue(hdr[6]);
            WhenConstructed();
        }
        static RewardInfoCfg() {
        }
        /// <summary>
        /// Returns a new array on every call, so callers may change it freely; its order matches
        /// the indexes used by the CSV constructor.
        /// </summary>
        public static string[] Headers {
            get {
                return new string[] {
                    "RewardIDField",
                    "Remarks",
                    "titleAtlas",
                    "titleIcon",
                    "title",
                    "bottomTip",
                    "backTip",
                };
            }
        }
        /// <summary>
        /// If Create throws, for example because Dictionary.Add meets a repeated key, the
        /// assignment never happens and cfgdict stays null, so the next Load tries again.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources) {
            if (cfgdict == null) {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        public static Dictionary<RewardID, RewardInfoCfg> Create(IEnumerable<Adapter> sources) {
            var dict = new Dictionary<RewardID, RewardInfoCfg>();
            foreach (var item in sources) {
                var key = item.getFieldValue<RewardID>(Headers[0]);
                dict.Add(key, new RewardInfoCfg(item));
            }
            return dict;
        }
        /// <summary>
        /// Reads a field by case-insensitive name and casts it to T. Returns false for an unknown
        /// name, including Remarks, or when the value can't be cast. For example, "rewardidfield"
        /// read as RewardID succeeds, while "title" read as int fails the cast and yields false
        /// with value 0.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value) {
            object x;
            bool getValue = true;
            if (string.Compare(fieldName, "RewardIDField", true) == 0) {
                x = RewardIDField;
            } else
            if (string.Compare(fieldName, "titleAtlas", true) == 0) {
                x = titleAtlas;
            } else
            if (string.Compare(fieldName, "titleIcon", true) == 0) {
                x = titleIcon;
            } else
            if (string.Compare(fieldName, "title", true) == 0) {
                x = title;
            } else
            if (string.Compare(fieldName, "bottomTip", true) == 0) {
                x = bottomTip;
            } else
            if (string.Compare(fieldName, "backTip", true) == 0) {
                x = backTip;
            } else {
                // For an unknown name, default(T) always casts back cleanly, so this path returns
                // false with the default value.
                x = default(T);
                getValue = false;
            }
            try {
                value = (T)x;
            } catch (Exception) {
                value = default(T);
                getValue = false;
            }
            return getValue;
        }
        private static RewardInfoCfg CreateFrom(CsvReader csv) {
            return new RewardInfoCfg(csv);
        }
        /// <summary>
        /// Drives the record loop. rowCount counts data records from 1 and excludes the header. A
        /// record that throws is logged with its row number and first field and then skipped, so
        /// one bad row does not stop the rest.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine) {
            int rowCount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord()) {
                rowCount++;
                try {
                    oneLine(headers, csv, rowCount);
                } catch (Exception ex) {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }
        /// <summary>
        /// A null callback is ignored; otherwise the text for configName is passed to CustomLoader.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
            if (oneLine == null) return;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => CustomLoader(reader, oneLine));
        }
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine) {
            CreateByMeta(cfgfilename, oneLine);
        }
        /// <summary>
        /// The second CsvReader argument makes the first line the header row. Errors while opening
        /// or reading are logged and swallowed, so the caller keeps whatever rows were handled
        /// before the failure.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine) {
            try {
                using (var csv = new CsvReader(reader, true)) {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            } catch (Exception ex) {
                GameDebug.LogException(ex);
            }
        }
        /// <summary>
        /// A row that repeats an earlier key throws in Add, and CreateByLine logs and skips it, so
        /// the first row for each key wins. 21 is only an initial capacity.
        /// </summary>
        public static Dictionary<RewardID, RewardInfoCfg> Create(TextReader reader) {
            var result = new Dictionary<RewardID, RewardInfoCfg>(21);
            CustomLoader(reader, (hdr, csv, rowCount) => {
                var key = (RewardID)Enum.Parse(typeof(RewardID), csv[0]);
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }
        public static void Load(TextReader reader) {
            if (cfgdict == null) {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        /// <summary>
        /// keyPred runs before the instance is built and linePred after it, so a rejected key never
        /// constructs an object.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<RewardID, RewardInfoCfg> dict, Predicate<RewardID> keyPred, Predicate<RewardInfoCfg> linePred = null) {
            var key = (RewardID)Enum.Parse(typeof(RewardID), csv[0]);
            if (keyPred != null && !keyPred(key)) return;
            var instance = CreateFrom(csv);
            if (linePred != null && !linePred(instance)) return;
            dict.Add(key, instance);
        }
        /// <summary>
        /// With no predicates it returns null rather than an unfiltered dictionary. Otherwise it
        /// reads the default file through CreateByMeta and keeps only the rows that pass both
        /// predicates.
        /// </summary>
        private static Dictionary<RewardID, RewardInfoCfg> CreateByFilter(CsvReader csv, Dictionary<RewardID, RewardInfoCfg> dict, Predicate<RewardID> keyPred, Predicate<RewardInfoCfg> linePred = null) {
            if (keyPred == null && linePred == null) {
                return null;
            } else {
                var result = new Dictionary<RewardID, RewardInfoCfg>();
                CreateByMeta((hdr, lineCsv, rowCount) => CreateOneLine(lineCsv, result, keyPred, linePred));
                return result;
            }
        }
        /// <summary>
        /// Same per-row rules as Create(TextReader), but reads the default cfgfilename resource.
        /// </summary>
        public static Dictionary<RewardID, RewardInfoCfg> Create() {
            var result = new Dictionary<RewardID, RewardInfoCfg>(21);
            CreateByMeta((hdr, csv, rowCount) => {
                var key = (RewardID)Enum.Parse(typeof(RewardID), csv[0]);
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }
        /// <summary>
        /// Default lazy load that every accessor below calls; it does nothing once cfgdict is set.
        /// </summary>
        public static void Load() {
            if (cfgdict == null) {
                cfgdict = Create();
                OnDictionaryCreated.DoOnceNull();
            }
        }
        /// <summary>
        /// Hands back the old dictionary so the caller can keep using it; the next accessor call
        /// rebuilds from the file.
        /// </summary>
        public static Dictionary<RewardID, RewardInfoCfg> UnLoad() {
            var dict = cfgdict;
            cfgdict = null;
            return dict;
        }
        /// <summary>
        /// Runs Load on a non-UI task, logs any exception it raised, and then calls act whether or
        /// not the load succeeded.
        /// </summary>
        public static void LoadAsyn(Action act) {
            var task = new Action(() => {
                Load();
            });
            UIThreadEventMgr.RunNonUITask(task, (Maybe<Exception> result) => {
                result.doIfSomething(arg => {
                    GameDebug.LogException(arg);
                });
                if (act != null) act();
            });
        }
        /// <summary>
        /// Returns null when the file has no row for the key.
        /// </summary>
        public static RewardInfoCfg GetByKey(RewardID key) {
            Load();
            try {
                RewardInfoCfg re;
                cfgdict.TryGetValue(key, out re);
                return re;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns null rather than an empty sequence if filtering throws, so callers must check.
        /// </summary>
        public static IEnumerable<input> Get(Predicate<input> match) {
            Load();
            try {
                return cfgdict.Filter(match);
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }
        public static IEnumerable<RewardID> Keys() {
            Load();
            try {
                // Dictionary.Keys is a live view of the cached dictionary, not a copy.
                return cfgdict.Keys;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }
        public static IEnumerable<RewardInfoCfg> Values() {
            Load();
            try {
                return cfgdict.Values;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }
    }
}
