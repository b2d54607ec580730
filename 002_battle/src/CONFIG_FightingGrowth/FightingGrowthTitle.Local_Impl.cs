/*
 * Parses a CSV table into immutable records keyed by the first column, keeps them in one static
 * dictionary and answers lookups from it. Rows come either as raw CsvReader records, which
 * CustomLoader and CreateByLine stream into a per-row callback, or as ConfigHelper adapters that
 * fetch cells by header name. Every query method calls Load first, and each Load overload builds
 * the dictionary only while it is null. So the first query parses the file, and later queries
 * reuse the cache until UnLoad clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CONFIG_FightingGrowth
{
    #pragma warning disable
	public class FightingGrowthTitle : Common.MachineBase
	{
		#region 构造函数相关,自定义方法写这边
		/// <summary>
		/// Reads cells by fixed column position, and columns 1, 2, 7, 8, 9 and 11 are not stored.
		/// WhenConstructed is called only after every readonly field has its value.
		/// </summary>
		private FightingGrowthTitle(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
			key = csv[0];
            fightingIcon = (csv[3]);
            // A blank or non-numeric cell makes TryParse fail and leaves fightingRequired at 0,
            // and so does a null cell produced by ReplaceByNull for a short row. For example,
            // "abc" becomes 0 instead of throwing.
            int.TryParse(csv[4], out fightingRequired);
            itemRequired = (csv[5]);
            rewards = (csv[6]);
            privilegeDec = (csv[10]);
            WhenConstructed();
        }

		/// <summary>
		/// The Headers indices used here (3, 4, 5, 6, 9) pick the columns by name; Headers lists
		/// privilegeDec at 9, while the CSV file holds it in column 10.
		/// </summary>
		public FightingGrowthTitle(ConfigHelper.Adapter adapter)
        {
            // Headers builds a new array on every read, so it is fetched once into a local.
            var headers = Headers;
			key = adapter.getFieldValue(headers[0]);
            fightingIcon = adapter.getFieldValue(headers[3]);
            adapter.tryGetFieldValue(headers[4], out fightingRequired);
            itemRequired = adapter.getFieldValue(headers[5]);
            rewards = adapter.getFieldValue(headers[6]);
            privilegeDec = adapter.getFieldValue(headers[9]);
            WhenConstructed();
        }
		#endregion
        public const string cfgfilename = "Assets/Config/FightingGrowth/FightingGrowthTitle.csv";
        public readonly string key;
        public readonly string fightingIcon;
        public readonly int fightingRequired;
        public readonly string itemRequired;
        public readonly string rewards;
        public readonly string privilegeDec;

        public static string[] Headers
        {
            get
            {
                return new string[] {
            "key",
            "comment",
            "fightingTitle",
            "fightingIcon",
            "fightingRequired",
            "itemRequired",
            "rewards",
            "emailCfgIdOfReward",
            "privilege",
            "privilegeDec",
            "nextTitleKey",
            "isFirst",
            };
            }
        }
        
        /// <summary>
        /// Shared cache for all static queries. Null means not loaded, every Load overload fills it
        /// only while it is null, and UnLoad sets it back to null.
        /// </summary>
        static Dictionary<string, FightingGrowthTitle> cfgdict;

        /// <summary>
        /// Once the cache is filled, sources is ignored and never enumerated. OnDictionaryCreated
        /// is handed to DoOnceNull only after cfgdict is assigned.
        /// </summary>
        public static void Load(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);

                DelegateExtension.DoOnceNull(OnDictionaryCreated);
            }
        }

        public static Dictionary<string, FightingGrowthTitle>
        Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
        {
            var result = new Dictionary<string, FightingGrowthTitle>();

            // Dictionary.Add throws on a duplicate or null key, and nothing here catches it. So
            // one repeated key aborts the whole build, the exception leaves Load, and cfgdict
            // stays null.
            foreach (var satarow in sources)
            {
                string key = satarow.getFieldValue("key");
                result.Add(key, new FightingGrowthTitle(satarow));
            }
            return result;
        }

        /// <summary>
        /// Names match case-insensitively, so "FIGHTINGREQUIRED" finds fightingRequired. The field
        /// is boxed into va and then cast to T, which needs the exact stored type. Reading
        /// fightingRequired as int succeeds, while reading it as long throws InvalidCastException,
        /// which is caught and yields false with default(T). An unknown name also returns false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object va;
            bool success = true;
            if (String.Compare(fieldName, "key", true) == 0)
            {
                va = this.key;
            }
            else if (String.Compare(fieldName, "fightingIcon", true) == 0)
            {
                va = this.fightingIcon;
            }
            else if (String.Compare(fieldName, "fightingRequired", true) == 0)
            {
                va = this.fightingRequired;
            }
            else if (String.Compare(fieldName, "itemRequired", true) == 0)
            {
                va = this.itemRequired;
            }
            else if (String.Compare(fieldName, "rewards", true) == 0)
            {
                va = this.rewards;
            }
            else if (String.Compare(fieldName, "privilegeDec", true) == 0)
            {
                va = this.privilegeDec;
            }
            else
            {
                va = default(T);
                success = false;
            }

            try
            {
                // A null string field cast to a value type such as int throws
                // NullReferenceException, which lands in the same catch and returns false.
                value = (T)va;
            }
            catch (System.Exception)
            {
                value = default(T);
                success = false;
            }
            return success;
        }

        static FightingGrowthTitle CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            return new FightingGrowthTitle(csv);
        }

        /// <summary>
        /// rowCount counts data records from 1, because GetFieldHeaders consumes the header line
        /// before the loop. An exception from one row's callback is logged with that row number and
        /// its first cell, and reading goes on, so a bad row is dropped without losing the rest of
        /// the file.
        /// </summary>
        static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            int rowCount = 0;
            csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                rowCount++;
                try
                {
                    oneLine(headers, csv, rowCount);
                }
                catch (System.Exception ex)
                {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", new object[] { rowCount, csv[0] });
                }
            }
        }

        /// <summary>
        /// A null callback returns before any resource is opened. Otherwise
        /// AutoConfigMgr.UseResouce supplies the reader for configName, and CustomLoader streams
        /// its rows.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            if (oneLine == null)
            {
                return;
            }
            ConfigHelper.AutoConfigMgr.UseResouce(configName, (TextReader reader) =>
            {
                CustomLoader(reader, oneLine);
            });
        }

        public static void CreateByMeta(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// hasHeaders is true, so the first line is taken as column names. Errors outside the row
        /// callbacks, such as malformed CSV text, are logged and swallowed, and the caller keeps
        /// whatever rows were delivered before the failure.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true))
                {
                    csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }

        /// <summary>
        /// CreateByLine catches per-row exceptions, so a repeated key here is only logged and the
        /// later row is dropped. For example, two rows keyed "t1" keep the first one. The 16 is
        /// only an initial capacity.
        /// </summary>
        public static Dictionary<string, FightingGrowthTitle> Create(TextReader reader)
        {
            var result = new Dictionary<string, FightingGrowthTitle>(16);
            CustomLoader(reader, (string[] headers, LumenWorks.Framework.IO.Csv.CsvReader csv, int rowCount) =>
            {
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

                DelegateExtension.DoOnceNull(OnDictionaryCreated);
            }
        }

        /// <summary>
        /// The key predicate runs before the record is built, so rejected keys are never parsed,
        /// and the line predicate then judges the finished record. A null predicate accepts every
        /// row.
        /// </summary>
        static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, FightingGrowthTitle> dict, Predicate<string> keyPred, Predicate<FightingGrowthTitle> linePred = null)
        {
            string key = csv[0];
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            var item = CreateFrom(csv);
            if (linePred != null && !linePred(item))
            {
                return;
            }
            dict.Add(key, item);
        }

        /// <summary>
        /// Returns null when neither predicate is given. Otherwise it reads the file at cfgfilename
        /// into a new dictionary kept apart from cfgdict, holding only the rows that pass both
        /// predicates.
        /// </summary>
        static Dictionary<string, FightingGrowthTitle> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, FightingGrowthTitle> dict, Predicate<string> keyPred, Predicate<FightingGrowthTitle> linePred = null)
        {
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            var result = new Dictionary<string, FightingGrowthTitle>();
            CreateByMeta((string[] headers, LumenWorks.Framework.IO.Csv.CsvReader lineCsv, int rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        public static Dictionary<string, FightingGrowthTitle> Create()
        {
            var result = new Dictionary<string, FightingGrowthTitle>(16);
            CreateByMeta((string[] headers, LumenWorks.Framework.IO.Csv.CsvReader csv, int rowCount) =>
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

                DelegateExtension.DoOnceNull(OnDictionaryCreated);
            }
        }

        /// <summary>
        /// Returns the dropped dictionary, or null if nothing was loaded. The next query calls Load
        /// and parses the file again.
        /// </summary>
        public static Dictionary<string, FightingGrowthTitle> UnLoad()
        {
            var old = cfgdict;
            cfgdict = null;
            return old;
        }

        /// <summary>
        /// Load is passed to RunNonUITask. The completion callback logs an exception if there was
        /// one and then calls act either way, so act does not signal success.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            MultiTasks.UIThreadEventMgr.RunNonUITask(() => Load(), (FP.Maybe<Exception> result) =>
            {
                result.doIfSomething((Exception arg) => GameDebug.LogException(arg));
                if (act != null)
                {
                    act();
                }
            });
        }

        /// <summary>
        /// A null key returns null before the lookup, because TryGetValue throws
        /// ArgumentNullException on null. An absent key also returns null, since TryGetValue leaves
        /// item at its default.
        /// </summary>
        public static FightingGrowthTitle GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null)
                {
                    return null;
                }
                FightingGrowthTitle item;
                cfgdict.TryGetValue(key, out item);
                return item;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, FightingGrowthTitle>> Get(Predicate<KeyValuePair<string, FightingGrowthTitle>> match)
        {
            Load();
            IEnumerable<KeyValuePair<string, FightingGrowthTitle>> found;
            try
            {
                found = CollectionExtension.Filter<KeyValuePair<string, FightingGrowthTitle>>(cfgdict, match);
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                found = null;
            }
            return found;
        }

        /// <summary>
        /// Dictionary.Keys is a live view of the dictionary, not a copy. After UnLoad, it still
        /// reflects the old dictionary rather than a reloaded one.
        /// </summary>
        public static IEnumerable<string> Keys()
        {
            Load();
            IEnumerable<string> keys;
            try
            {
                keys = cfgdict.Keys;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                keys = null;
            }
            return keys;
        }

        public static IEnumerable<FightingGrowthTitle> Values()
        {
            Load();
            IEnumerable<FightingGrowthTitle> values;
            try
            {
                values = cfgdict.Values;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                values = null;
            }
            return values;
        }
    }

#pragma warning restore
}
