/*
 * Loads notification rows from a CSV resource or from Adapter sources into the static cfgdict,
 * using the same lazy Load/UnLoad, CreateByMeta and CustomLoader pipeline as the other generated
 * tables. When each row is constructed, WhenConstructed marks it valid only if it is a Client
 * notification whose alarmTime parses as a time, and it stores that time's hour, minute and
 * second. CorrectCfg then picks, from the valid rows, those with the lowest priority number for
 * their alarmTime and caches that list in validCfgs. CorrectCfg reads cfgdict without calling
 * Load, so the table must already be loaded.
 */
namespace CONFIG_Notifications
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using System.IO;
    using LumenWorks.Framework.IO.Csv;
    using ConfigHelper;
    // 导表工具自动生成 不许动！
    public class NotificationCfg : Common.MachineBase
    {
        /// <summary>
        /// Resource path used by the parameterless CreateByMeta, Create() and Load().
        /// </summary>
        public const string cfgfilename = @"Assets/Config/Notifications/NotificationCfg.csv";

        /// <summary>
        /// Set by int.TryParse, so an unparsable or missing cell leaves 0.
        /// </summary>
        public readonly int id;
        public readonly NotificationType notifyType;
        public readonly string alarmTime;
        public readonly string content;
        public readonly int priority;
        public readonly string title;

        /// <summary>
        /// Column 1 (Remarks) is skipped. Enum.Parse is case-sensitive and throws on an unknown or
        /// null name; on the CSV path that drops the row through CreateByLine's catch. priority,
        /// like id, falls back to 0.
        /// </summary>
        private NotificationCfg(CsvReader csv)
        {
            int.TryParse(csv[0], out this.id);
            this.notifyType = (NotificationType)System.Enum.Parse(typeof(NotificationType), csv[2]);
            this.alarmTime = csv[3];
            this.content = csv[4];
            int.TryParse(csv[5], out this.priority);
            this.title = csv[6];
            WhenConstructed();
        }

        /// <summary>
        /// Reads fields by the names in Headers, so the Adapter must supply "id", "notifyType" and
        /// the other header names.
        /// </summary>
        public NotificationCfg(Adapter adapter)
        {
            var fieldNames = NotificationCfg.Headers;
            adapter.tryGetFieldValue(fieldNames[0], out this.id);
            this.notifyType = adapter.getFieldValue<NotificationType>(fieldNames[2]);
            this.alarmTime = adapter.getFieldValue(fieldNames[3]);
            this.content = adapter.getFieldValue(fieldNames[4]);
            adapter.tryGetFieldValue(fieldNames[5], out this.priority);
            this.title = adapter.getFieldValue(fieldNames[6]);
            WhenConstructed();
        }

        public static string[] Headers
        {
            get
            {
                string[] Headers = { "id" , "Remarks" , "notifyType" , "alarmTime" , "content" , "priority" , "title" , };
                return Headers;
            }
        }

        public static void Load(IEnumerable<Adapter> sources)
        {
            if (cfgdict != null)
            {
                return;
            }
            cfgdict = Create(sources);
            Common.MachineBase.OnDictionaryCreated.DoOnceNull();
        }

        public static Dictionary<int, NotificationCfg> Create(IEnumerable<Adapter> sources)
        {
            Dictionary<int, NotificationCfg> dict = new Dictionary<int, NotificationCfg>();
            foreach (var src in sources)
            {
                // The dictionary key comes from a field named "key", read separately from id,
                // which uses the "id" header.
                var key = src.getFieldValue<int>("key");
                dict.Add(key, new NotificationCfg(src));
            }
            return dict;
        }

        /// <summary>
        /// Six names are recognised, case-insensitively. A value typed field is boxed, so T must be
        /// its exact type: asking for "priority" with T = long fails the unboxing cast and returns
        /// false with value 0.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object _value;
            var result = true;
            if (string.Compare(fieldName, "id", true) == 0) _value = this.id;
            else if (string.Compare(fieldName, "notifyType", true) == 0) _value = this.notifyType;
            else if (string.Compare(fieldName, "alarmTime", true) == 0) _value = this.alarmTime;
            else if (string.Compare(fieldName, "content", true) == 0) _value = this.content;
            else if (string.Compare(fieldName, "priority", true) == 0) _value = this.priority;
            else if (string.Compare(fieldName, "title", true) == 0) _value = this.title;
            else { _value = default(T); result = false; }

            try
            {
                value = (T)_value;
            }
            catch (Exception)
            {
                value = default(T);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Null means not loaded; UnLoad sets it back to null.
        /// </summary>
        static Dictionary<int, NotificationCfg> cfgdict;

        private static NotificationCfg CreateFrom(CsvReader csv)
        {
            return new NotificationCfg(csv);
        }

        /// <summary>
        /// Row index starts at 1 after the header row. A row whose callback throws is logged with
        /// its index and column 0, and reading continues.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int index = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                ++index;
                try
                {
                    oneLine(headers, csv, index);
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e, "key name={1}, line = {0}", index, csv[0]);
                }
            }
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if (oneLine == null) return;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => { CustomLoader(reader, oneLine); });
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// Exceptions thrown outside the per-row handler, such as while reading headers, are logged
        /// and swallowed.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (CsvReader csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;

                    CreateByLine(csv, oneLine);
                }
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }

        /// <summary>
        /// A bad or duplicate key in column 0 throws inside the callback and only that row is
        /// skipped.
        /// </summary>
        public static Dictionary<int, NotificationCfg> Create(TextReader reader)
        {
            Dictionary<int, NotificationCfg> result = new Dictionary<int, NotificationCfg>(6);
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                int key = int.Parse(csv[0]);
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        public static void Load(TextReader reader)
        {
            if (cfgdict != null) return;

            cfgdict = Create(reader);
            Common.MachineBase.OnDictionaryCreated.DoOnceNull();
        }

        /// <summary>
        /// keyPred runs before the row is built and linePred after; a row must pass every predicate
        /// that is given.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<int, NotificationCfg> dict, Predicate<int> keyPred, Predicate<NotificationCfg> linePred = null)
        {
            int key = int.Parse(csv[0]);
            if (keyPred != null && false == keyPred(key)) return;

            NotificationCfg newone = CreateFrom(csv);
            if (linePred != null && false == linePred(newone)) return;

            dict.Add(key, newone);
        }

        /// <summary>
        /// Returns null when both predicates are null.
        /// </summary>
        private static Dictionary<int, NotificationCfg> CreateByFilter(CsvReader csv, Dictionary<int, NotificationCfg> dict, Predicate<int> keyPred, Predicate<NotificationCfg> linePred = null)
        {
            if (keyPred == null && linePred == null) return null;
            Dictionary<int, NotificationCfg> result = new Dictionary<int, NotificationCfg>();
            CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        public static Dictionary<int, NotificationCfg> Create()
        {
            Dictionary<int, NotificationCfg> result = new Dictionary<int, NotificationCfg>(6);
            CreateByMeta((headers, csv, rowCount) =>
            {
                int key = int.Parse(csv[0]);
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        public static void Load()
        {
            if (cfgdict != null) return;

            cfgdict = Create();
            Common.MachineBase.OnDictionaryCreated.DoOnceNull();
        }

        /// <summary>
        /// Hands back the old table; the next access reloads from the resource.
        /// </summary>
        public static Dictionary<int, NotificationCfg> UnLoad()
        {
            var temp = cfgdict;
            cfgdict = null;
            return temp;
        }

        /// <summary>
        /// Created on the first LoadAsyn call and reused by later calls.
        /// </summary>
        static System.Action loadAction;
        /// <summary>
        /// Load runs off the UI thread; the completion callback logs any error result, then calls
        /// act regardless of the outcome.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if (loadAction == null) loadAction = () => { Load(); };
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction,
         result =>
        {
            result.doIfSomething(arg => GameDebug.LogException(arg));
            if (act != null) act();
        }
        );
        }
        
        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public static NotificationCfg GetByKey(int key)
        {
            Load();
            try
            {
                NotificationCfg value;
                cfgdict.TryGetValue(key, out value);
                return value;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<int, NotificationCfg>> Get(Predicate<KeyValuePair<int, NotificationCfg>> match)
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

        public static IEnumerable<NotificationCfg> Values()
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

        /// <summary>
        /// Hour, Min and Sec are set only when IsValid is true; otherwise they stay 0.
        /// </summary>
        public int Hour { get; private set; }

        public int Min { get; private set; }

        public int Sec { get; private set; }

        public bool IsValid { get; private set; }

        /// <summary>
        /// Both constructors call this last, after notifyType and alarmTime are assigned.
        /// </summary>
        protected override void WhenConstructed()
        {
            IsValid = ParseTime();
        }

        /// <summary>
        /// Example: a Client row with alarmTime "21:30" parses with DateTime.TryParse under the
        /// current culture, giving Hour 21, Min 30, Sec 0, and returns true. A non-Client row, an
        /// empty time or an unparsable time returns false.
        /// </summary>
        private bool ParseTime()
        {
            if (notifyType != NotificationType.Client)
            {
                return false;
            }

            if (string.IsNullOrEmpty(alarmTime))
            {
                return false;
            }

            DateTime dateTime;
            if (!DateTime.TryParse(alarmTime, out dateTime))
            {
                return false;
            }

            Hour = dateTime.Hour;
            Min = dateTime.Minute;
            Sec = dateTime.Second;

            return true;
        }

        /// <summary>
        /// 获取有效推送节点配置
        /// </summary>
        public static IEnumerable<NotificationCfg> CorrectCfg
        {
            // Built once on the first get and kept afterwards; UnLoad and a later Load leave
            // validCfgs unchanged. If cfgdict is still null on the first get, the foreach throws
            // NullReferenceException.
            get
            {
                if (validCfgs == null)
                {
                    validCfgs = new LinkedList<NotificationCfg>();
                    foreach (var pair in cfgdict)
                    {
                        var cfg = pair.Value;
                        if (!cfg.IsValid)
                        {
                            continue;
                        }

                        // 过滤优先级，仅保留节点最大值
                        bool invalid = false;
                        // Compares each valid row against every valid row. A row is dropped if
                        // another row with the same alarmTime has a strictly smaller priority, so
                        // rows that tie at the lowest value are all kept. Example: A("08:00", 1),
                        // B("08:00", 2), C("12:00", 5) keeps A and C. alarmTime is compared as an
                        // exact string, so "8:00" and "08:00" do not match.
                        foreach (var tmpPair in cfgdict)
                        {
                            var tmpCfg = tmpPair.Value;
                            if (!tmpCfg.IsValid)
                            {
                                continue;
                            }

                            if (cfg.alarmTime.Equals(tmpCfg.alarmTime) && tmpCfg.priority < cfg.priority)
                            {
                                invalid = true;
                                break;
                            }
                        }

                        if (!invalid)
                        {
                            // Rows are appended in dictionary enumeration order.
                            validCfgs.AddLast(cfg);
                        }
                    }
                }

                return validCfgs;
            }

        }

        private static LinkedList<NotificationCfg> validCfgs;
    }
}
