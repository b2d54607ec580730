/*
 * Builds an integer-keyed table of CriticalSeq rows from a CSV resource or from Adapter sources,
 * and keeps it in the static cfgdict. Each row keeps its raw comma-separated sequence text, and
 * WhenConstructed turns that text into an int array that is read through SeqListCount and the
 * indexer. On the CSV path, CreateByMeta gets a reader from AutoConfigMgr.UseResouce and passes it
 * to CustomLoader, which wraps it in a CsvReader; CreateByLine then calls a per-row callback that
 * fills a dictionary. GetByKey, Get, Keys and Values each call Load first, so the first lookup
 * triggers the load, and UnLoad resets the table so the next lookup reloads it.
 */
namespace CONFIG_MagicWeapon
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using Common;
    using LumenWorks.Framework.IO.Csv;
    using ConfigHelper;
    // 导表工具自动生成 不许动！
    public class CriticalSeq : MachineBase
    {
        /// <summary>
        /// Resource path used by the parameterless CreateByMeta, and therefore by Create() and
        /// Load().
        /// </summary>
        public const string cfgfilename = @"Assets/Config/MagicWeapon/CriticalSeq.csv";

        /// <summary>
        /// Filled by WhenConstructed; an entry whose text fails to parse stays 0.
        /// </summary>
        private int[] seqList;
        /// <summary>
        /// Null means not loaded; every Load overload returns early once this is set.
        /// </summary>
        private static Dictionary<int, CriticalSeq> cfgdict;
        private static char[] sep = new char[] { ',' };

        public readonly string sequence;

        /// <summary>
        /// Columns follow the Headers order: column 0 is the key, column 1 the remarks (not
        /// stored), and column 2 the sequence.
        /// </summary>
        private CriticalSeq(CsvReader csv)
        {
            this.sequence = csv[2];
            WhenConstructed();
        }

        /// <summary>
        /// Reads the sequence by its header name rather than by column position.
        /// </summary>
        public CriticalSeq(Adapter adapter)
        {
            var fieldNames = CriticalSeq.Headers;
            this.sequence = adapter.getFieldValue(fieldNames[2]);
            WhenConstructed();
        }

        /// <summary>
        /// Returns a new array on each get, so changes a caller makes to it do not carry over.
        /// </summary>
        public static string[] Headers
        {
            get
            {
                string[] Headers = { "key" , "remarks" , "sequence" , };
                return Headers;
            }
        }

        /// <summary>
        /// Does nothing if a table is already loaded, even if that table came from a different
        /// source.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources)
        {
            if (cfgdict != null)
            {
                return;
            }
            cfgdict = Create(sources);
            Common.MachineBase.OnDictionaryCreated.DoOnceNull();
        }

        public static Dictionary<int, CriticalSeq> Create(IEnumerable<Adapter> sources)
        {
            Dictionary<int, CriticalSeq> dict = new Dictionary<int, CriticalSeq>();
            foreach (var src in sources)
            {
                // A duplicate key makes Dictionary.Add throw, and nothing here catches it, so the
                // whole build stops.
                var key = src.getFieldValue<int>("key");
                dict.Add(key, new CriticalSeq(src));
            }
            return dict;
        }

        /// <summary>
        /// Matches the field name case-insensitively, and "sequence" is the only name recognised.
        /// For example, GetByFieldName&lt;string&gt;("SEQUENCE", out v) returns true, but with T =
        /// int the cast of the string throws, the catch sets v to 0, and the method returns false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object _value;
            var result = true;
            if (string.Compare(fieldName, "sequence", true) == 0) _value = this.sequence;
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

        private static CriticalSeq CreateFrom(CsvReader csv)
        {
            return new CriticalSeq(csv);
        }

        /// <summary>
        /// index counts data rows from 1, not counting the header row. An exception in one row's
        /// callback is logged with that index and column 0, and reading goes on, so a bad row is
        /// dropped while the others still load.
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
        /// The CsvReader is told the first line holds headers. An exception thrown outside the
        /// per-row handler is logged and swallowed, so the caller keeps whatever rows were added
        /// before it.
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
        /// A non-integer key or a duplicate key throws inside the callback; CreateByLine catches
        /// it, so only that row is lost.
        /// </summary>
        public static Dictionary<int, CriticalSeq> Create(TextReader reader)
        {
            Dictionary<int, CriticalSeq> result = new Dictionary<int, CriticalSeq>(8);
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
        /// keyPred filters before a row object is built and linePred filters after, so only rows
        /// passing both reach dict.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<int, CriticalSeq> dict, Predicate<int> keyPred, Predicate<CriticalSeq> linePred = null)
        {
            int key = int.Parse(csv[0]);
            if (keyPred != null && false == keyPred(key)) return;

            CriticalSeq newone = CreateFrom(csv);
            if (linePred != null && false == linePred(newone)) return;

            dict.Add(key, newone);
        }

        /// <summary>
        /// Returns null when neither predicate is given, not an empty dictionary.
        /// </summary>
        private static Dictionary<int, CriticalSeq> CreateByFilter(CsvReader csv, Dictionary<int, CriticalSeq> dict, Predicate<int> keyPred, Predicate<CriticalSeq> linePred = null)
        {
            if (keyPred == null && linePred == null) return null;
            Dictionary<int, CriticalSeq> result = new Dictionary<int, CriticalSeq>();
            CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        public static Dictionary<int, CriticalSeq> Create()
        {
            Dictionary<int, CriticalSeq> result = new Dictionary<int, CriticalSeq>(8);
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
        /// Returns the old table so the caller still holds it; the next Load, or any accessor,
        /// builds a fresh one.
        /// </summary>
        public static Dictionary<int, CriticalSeq> UnLoad()
        {
            var temp = cfgdict;
            cfgdict = null;
            return temp;
        }

        /// <summary>
        /// Runs Load on a non-UI task. In the completion callback, any error result is logged
        /// through doIfSomething and then act is invoked, whether or not the load succeeded.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            MultiTasks.UIThreadEventMgr.RunNonUITask(() => { Load(); },
        result =>
        {
            result.doIfSomething(arg => GameDebug.LogException(arg));
            if (act != null) act();
        }
       );
        }

        /// <summary>
        /// Returns null when the key is absent.
        /// </summary>
        public static CriticalSeq GetByKey(int key)
        {
            Load();
            try
            {
                CriticalSeq value;
                cfgdict.TryGetValue(key, out value);
                return value;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// If the filter throws, the exception is logged and null is returned instead of an empty
        /// sequence.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, CriticalSeq>> Get(Predicate<KeyValuePair<int, CriticalSeq>> match)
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

        public static IEnumerable<CriticalSeq> Values()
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
        /// Counts the non-empty comma-separated pieces of sequence, including any that failed to
        /// parse.
        /// </summary>
        public int SeqListCount
        {
            get
            {
                return this.seqList.Length;
            }
        }

        /// <summary>
        /// Throws IndexOutOfRangeException when index is outside 0 to SeqListCount - 1.
        /// </summary>
        public int this[int index]
        {
            get
            {
                return this.seqList[index];
            }
        }

        /// <summary>
        /// Example: "3,,5,x" splits into ["3","5","x"] because empty entries are removed; seqList
        /// becomes [3,5,0] and an error is logged for "x". Spaces around numbers are accepted by
        /// int.TryParse, so " 5" parses. If the column is missing, ReplaceByNull makes sequence
        /// null and Split throws, which on the CSV path drops that row.
        /// </summary>
        protected override void WhenConstructed()
        {
            var sequences = sequence.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            this.seqList = new int[sequences.Length];
            for (int i = 0; i < sequences.Length; i++)
            {
                int attach;
                if (int.TryParse(sequences[i], out attach))
                {
                    this.seqList[i] = attach;
                }
                else
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "invalid critical enhance sequence key:{0}", sequences[i]);
                }
            }
        }
    }
}
