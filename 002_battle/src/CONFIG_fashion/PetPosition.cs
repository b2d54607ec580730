/*
 * Turns a CSV table of numeric settings into immutable records keyed by the first column and
 * caches them in one static dictionary. Records are built either from raw CsvReader rows, which
 * CustomLoader and CreateByLine push through a per-row callback, or from ConfigHelper adapters
 * that look cells up by header name. All query methods call Load before touching the cache, and
 * Load parses only while the cache is null. So parsing happens on first use, and again only after
 * UnLoad. Values hands results back as a List, while Keys returns the dictionary's own key view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CONFIG_fashion
{
    #pragma warning disable
	public class PetPosition : Common.MachineBase
	{
		#region 构造函数相关,自定义方法写这边
		/// <summary>
		/// Columns 2 to 8 are read by position and line up with Headers entries 2 to 8. Column 1 is
		/// skipped, and distance stays a raw string. A cell that fails to parse, including a null
		/// from a short row, leaves its numeric field at 0.
		/// </summary>
		private PetPosition(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
			key = csv[0];
            int.TryParse(csv[2], out petID);
            distance = (csv[3]);
            int.TryParse(csv[4], out Speed);
            // float.TryParse without a format provider uses the current culture. So whether "0.5"
            // parses depends on the thread's decimal separator, and a failure gives 0.
            float.TryParse(csv[5], out ReactionTime);
            int.TryParse(csv[6], out Acceleration);
            float.TryParse(csv[7], out maxIdleTime);
            float.TryParse(csv[8], out AccelerationTime);
            WhenConstructed();
        }

		public PetPosition(ConfigHelper.Adapter adapter)
        {
            // Headers allocates a new array on each access, so it is read once here.
            var headers = Headers;
			key = adapter.getFieldValue(headers[0]);
            adapter.tryGetFieldValue(headers[2], out petID);
            distance = adapter.getFieldValue(headers[3]);
            adapter.tryGetFieldValue(headers[4], out Speed);
            adapter.tryGetFieldValue(headers[5], out ReactionTime);
            adapter.tryGetFieldValue(headers[6], out Acceleration);
            adapter.tryGetFieldValue(headers[7], out maxIdleTime);
            adapter.tryGetFieldValue(headers[8], out AccelerationTime);
            WhenConstructed();
        }
		#endregion
        public const string cfgfilename = "Assets/Config/fashion/PetPosition.csv";
        public readonly string key;
        public readonly int petID;
        public readonly string distance;
        public readonly int Speed;
        public readonly float ReactionTime;
        public readonly int Acceleration;
        public readonly float maxIdleTime;
        public readonly float AccelerationTime;

        public static string[] Headers
        {
            get
            {
                return new string[] {
            "key",
            "Remarks",
            "petID",
            "distance",
            "Speed",
            "ReactionTime",
            "Acceleration",
            "maxIdleTime",
            "AccelerationTime",
            };
            }
        }
        
        static Dictionary<string, PetPosition> cfgdict;

        /// <summary>
        /// Once the cache exists, sources is ignored entirely. OnDictionaryCreated goes to
        /// DoOnceNull only after cfgdict holds the new dictionary.
        /// </summary>
        public static void Load(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);

                DelegateExtension.DoOnceNull(OnDictionaryCreated);
            }
        }

        public static Dictionary<string, PetPosition>
        Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
        {
            var result = new Dictionary<string, PetPosition>();

            // A repeated or null key makes Dictionary.Add throw. The exception escapes Create and
            // Load, and cfgdict stays null, so the next Load tries again.
            foreach (var satarow in sources)
            {
                string key = satarow.getFieldValue("key");
                result.Add(key, new PetPosition(satarow));
            }
            return result;
        }

        /// <summary>
        /// Lookup ignores case, so "speed" finds Speed. The cast from object to T unboxes and needs
        /// the stored type exactly. Reading ReactionTime as float succeeds, while reading it as
        /// double throws InvalidCastException, which is caught and reported as false with
        /// default(T). An unrecognised name is also false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object va;
            bool success = true;
            if (String.Compare(fieldName, "key", true) == 0)
            {
                va = this.key;
            }
            else if (String.Compare(fieldName, "petID", true) == 0)
            {
                va = this.petID;
            }
            else if (String.Compare(fieldName, "distance", true) == 0)
            {
                va = this.distance;
            }
            else if (String.Compare(fieldName, "Speed", true) == 0)
            {
                va = this.Speed;
            }
            else if (String.Compare(fieldName, "ReactionTime", true) == 0)
            {
                va = this.ReactionTime;
            }
            else if (String.Compare(fieldName, "Acceleration", true) == 0)
            {
                va = this.Acceleration;
            }
            else if (String.Compare(fieldName, "maxIdleTime", true) == 0)
            {
                va = this.maxIdleTime;
            }
            else if (String.Compare(fieldName, "AccelerationTime", true) == 0)
            {
                va = this.AccelerationTime;
            }
            else
            {
                va = default(T);
                success = false;
            }

            try
            {
                value = (T)va;
            }
            catch (System.Exception)
            {
                value = default(T);
                success = false;
            }
            return success;
        }

        static PetPosition CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            return new PetPosition(csv);
        }

        /// <summary>
        /// Row numbers start at 1 for the first data record. Each row's exception is logged with
        /// its number and first cell, and then the loop moves on, so one bad row does not stop the
        /// rest.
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
        /// Nothing is opened when oneLine is null. Otherwise the reader for configName comes from
        /// AutoConfigMgr.UseResouce and is streamed by CustomLoader.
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
        /// hasHeaders true makes the first CSV line the column names. A failure outside a row
        /// callback, such as malformed text, is logged and not rethrown, so the caller keeps the
        /// rows already delivered.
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
        /// A repeated key throws inside the callback and is caught per row. So the first row with
        /// that key wins, and the later one is only logged. 8 is just the starting capacity.
        /// </summary>
        public static Dictionary<string, PetPosition> Create(TextReader reader)
        {
            var result = new Dictionary<string, PetPosition>(8);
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
        /// keyPred filters before the record is parsed, so rejected keys cost no parsing, and
        /// linePred filters the built record after. Either may be null to accept all rows.
        /// </summary>
        static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, PetPosition> dict, Predicate<string> keyPred, Predicate<PetPosition> linePred = null)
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
        /// Null is returned when both predicates are null. Otherwise the file at cfgfilename is
        /// read into a new dictionary, leaving cfgdict untouched.
        /// </summary>
        static Dictionary<string, PetPosition> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, PetPosition> dict, Predicate<string> keyPred, Predicate<PetPosition> linePred = null)
        {
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            var result = new Dictionary<string, PetPosition>();
            CreateByMeta((string[] headers, LumenWorks.Framework.IO.Csv.CsvReader lineCsv, int rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        /// <summary>
        /// Reads rows from the resource at cfgfilename, with the same first-key-wins duplicate
        /// handling as Create(TextReader).
        /// </summary>
        public static Dictionary<string, PetPosition> Create()
        {
            var result = new Dictionary<string, PetPosition>(8);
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
        /// After this the cache is empty, so the next GetByKey, Get, Keys or Values call parses the
        /// file again. The returned dictionary is the one just dropped, or null.
        /// </summary>
        public static Dictionary<string, PetPosition> UnLoad()
        {
            var old = cfgdict;
            cfgdict = null;
            return old;
        }

        /// <summary>
        /// act runs after the load attempt whether or not it threw, and a thrown exception is only
        /// logged through the Maybe result.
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
        /// A null key short-circuits, because TryGetValue rejects null with ArgumentNullException.
        /// A key not in the table gives null.
        /// </summary>
        public static PetPosition GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null)
                {
                    return null;
                }
                PetPosition item;
                cfgdict.TryGetValue(key, out item);
                return item;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, PetPosition>> Get(Predicate<KeyValuePair<string, PetPosition>> match)
        {
            Load();
            IEnumerable<KeyValuePair<string, PetPosition>> found;
            try
            {
                found = CollectionExtension.Filter<KeyValuePair<string, PetPosition>>(cfgdict, match);
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                found = null;
            }
            return found;
        }

        /// <summary>
        /// The key collection is a live view over the dictionary held in cfgdict at the time of the
        /// call.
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

        /// <summary>
        /// Any exception while building the list is logged, and null is returned instead.
        /// </summary>
        public static List<PetPosition> Values()
        {
            Load();
            List<PetPosition> values;
            try
            {
                values = CollectionExtension.ToList<PetPosition>(cfgdict.Values);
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
