/*
 * Loads a CSV table into read-only records keyed by the integer in column 0, and keeps them in one
 * static dictionary that every lookup shares. Rows arrive in one of two ways. The CsvReader path
 * runs CreateByMeta, then AutoConfigMgr.UseResouce, then CustomLoader, then CreateByLine, which
 * hands each record to a callback. The other path takes Adapter sources. Each Load overload builds
 * the dictionary only while it is null, and then calls DelegateExtension.DoOnceNull with
 * OnDictionaryCreated. UnLoad returns the table and clears it. GetByKey, Get, Keys and Values all
 * call Load first, so the first lookup triggers the read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using ConfigHelper;
using Common;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_PeakArena
{
    public class peakArenaPrize : MachineBase
    {
        /// <summary>
        /// Resource name that the parameterless CreateByMeta passes to AutoConfigMgr.UseResouce;
        /// the controller's name property returns the same literal, so change both together.
        /// </summary>
        public const string cfgfilename = "Assets/Config/PeakArena/peakArenaPrize.csv";
        /// <summary>
        /// Taken from column 0 and also used as the dictionary key, so a repeated value in the file
        /// makes Dictionary.Add throw for the later row.
        /// </summary>
        public readonly int key;
        /// <summary>
        /// Kept as the raw text of column 2; nothing here parses it, and a short row leaves it
        /// null.
        /// </summary>
        public readonly string range;
        /// <summary>
        /// Parsed from column 3; a blank or non-numeric cell leaves it at 0 because the TryParse
        /// result is ignored.
        /// </summary>
        public readonly int prizeCountPerHour;

        /// <summary>
        /// Null means not loaded; every Load overload tests exactly that, so a filled table is
        /// never replaced until UnLoad sets this back to null.
        /// </summary>
        static Dictionary<int, peakArenaPrize> cfgdict;


        /// <summary>
        /// Reads by column position, not by header name: column 1 is skipped, so reordering columns
        /// in the file shifts values into the wrong fields.
        /// </summary>
        peakArenaPrize(CsvReader csv)
        {
            int.TryParse(csv[0], out this.key);
            this.range = csv[2];
            int.TryParse(csv[3], out this.prizeCountPerHour);
            WhenConstructed ();
        }


        /// <summary>
        /// Adapter counterpart that reads fields by name through Headers, skipping index 1
        /// ("remarks") just as the CSV constructor skips column 1.
        /// </summary>
        public peakArenaPrize(Adapter adapter)
        {
            var keys = peakArenaPrize.Headers;
            adapter.tryGetFieldValue<int>(keys[0], out this.key);
            this.range = adapter.getFieldValue(keys[2]);
            adapter.tryGetFieldValue<int>(keys[3], out this.prizeCountPerHour);
            WhenConstructed ();
        }


        public static string[] Headers
        {
            get 
            {
                // The order matches the column indexes the CsvReader constructor uses. A new array
                // is built on every get, so a caller that changes its copy does not affect later
                // reads.
                string[] headers = {
"key", // Adapter.TYPE_INT 0
"remarks", // Adapter.TYPE_STRING 1
"range", // Adapter.TYPE_STRING 2
"prizeCountPerHour", // Adapter.TYPE_INT 3
};
                return headers;
            }
        }


        /// <summary>
        /// Builds from Adapter records only if nothing is loaded yet; if a table is already cached,
        /// sources is ignored.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources)
        {
            if (cfgdict == null) {
                cfgdict = peakArenaPrize.Create (sources);
                // Runs only after cfgdict is assigned, so any code reached from here that calls
                // Load finds the table set and does not rebuild it.
                DelegateExtension.DoOnceNull (OnDictionaryCreated);
            }
        }


        /// <summary>
        /// A duplicate key makes Dictionary.Add throw out of the loop, and no partial dictionary
        /// comes back; the CSV paths instead log the bad row and keep going.
        /// </summary>
        public static Dictionary<int, peakArenaPrize> Create (IEnumerable<Adapter> sources)
        {
            var dict = new Dictionary<int, peakArenaPrize>();
                    foreach (var source in sources) {
                        
                        var key = source.getFieldValue<int>(Headers[0]);
                        dict.Add (key, new peakArenaPrize(source));
                    }
            return dict;
        }


        /// <summary>
        /// Matches names case-insensitively, so "KEY" and "Key" both find key. It returns false for
        /// an unknown name, including "remarks", which is not stored.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object obj = null;
            bool result = true;
            if (String.Compare(fieldName,"key",true) == 0){
                obj = this.key;
            } else if (String.Compare(fieldName,"range",true) == 0){
                obj = this.range;
            } else if (String.Compare(fieldName,"prizeCountPerHour",true) == 0){
                obj = this.prizeCountPerHour;
            } else {
                obj = default(T);
                result = false;
            }
            try{
            // Unboxing needs T to be exactly the stored type or object. For example, asking for
            // "key" as long throws InvalidCastException, which the catch turns into false with
            // value 0.
            value = (T)obj;
            } catch(Exception e) {
                value = default(T);
                result = false;
            }
            return result;
        }


        static peakArenaPrize CreateFrom(CsvReader csv)
        {
		    return new peakArenaPrize(csv);
        }


        /// <summary>
        /// The header row is read once and passed with every record. rowCount is 1 for the first
        /// data row. An exception from one row is logged with its row number and column 0 text, and
        /// the loop continues, so only that row is dropped.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action<String[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Short rows give null for their missing columns instead of throwing.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var fields = csv.GetFieldHeaders();
            while (csv.ReadNextRecord()) {
                rowCount++;
                try {
                    oneLine(fields, csv, rowCount);
                } catch(Exception e) {
                    GameDebug.LogException (e, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }


        /// <summary>
        /// A null callback returns before the resource is touched. Otherwise the reader that
        /// UseResouce passes to the lambda goes through CustomLoader, and each data row of
        /// configName reaches oneLine.
        /// </summary>
        public static void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
        {
            if (oneLine == null) {
                return;
            }
            AutoConfigMgr.UseResouce (configName, reader => CustomLoader(reader, oneLine));
        }


        public static void CreateByMeta(Action<String[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }


        /// <summary>
        /// The true argument treats the first line as headers, so it is never handed to oneLine as
        /// data. Exceptions outside the per-row handling are logged and swallowed here, and callers
        /// keep whatever rows were already processed.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<String[], CsvReader, int> oneLine)
        {
            try {
                using (var csv = new CsvReader(reader, true)) 
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    peakArenaPrize.CreateByLine(csv, oneLine);
                }
            } catch(Exception e) {
                GameDebug.LogException(e);
            }
        }


        /// <summary>
        /// Collects rows into a new dictionary, where 6 is only a capacity hint. A non-integer
        /// column 0 makes int.Parse throw, and a repeated key makes Add throw. CreateByLine logs
        /// either one, so with keys 1, 2, 1 the first row with key 1 stays.
        /// </summary>
        public static Dictionary<int, peakArenaPrize> Create (TextReader reader)
        {
            var result = new Dictionary<int, peakArenaPrize>(6);
            CustomLoader(reader, (headers, csv, rowCount) => {
                int key = int.Parse(csv[0]);
                result.Add (key, CreateFrom(csv));

            });
            return result;
        }


        /// <summary>
        /// Reads from the caller's reader instead of the named resource; does nothing if a table is
        /// already cached.
        /// </summary>
        public static void Load(TextReader reader)
        {
            if (cfgdict == null) {
                cfgdict = Create (reader);
                DelegateExtension.DoOnceNull (OnDictionaryCreated);
            }
        }


        /// <summary>
        /// Checks keyPred against the parsed key before building anything, so a rejected row is
        /// never constructed; linePred then sees the finished record. A null predicate lets every
        /// row through, so with keyPred k =&gt; k &gt; 2 and keys 1 to 4, only keys 3 and 4 are
        /// added.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<int, peakArenaPrize> dict, Predicate<int> keyPred, Predicate<peakArenaPrize> linePred = null)
        {
            int key = int.Parse(csv[0]);
            if (keyPred != null && keyPred(key) == false) {
                return;
            }
            var cfg = CreateFrom(csv);
            if (linePred != null && linePred(cfg) == false) {
                return;
            }
            dict.Add (key, cfg);
        }


        /// <summary>
        /// Returns null, not an empty dictionary, when both predicates are null. Otherwise rows of
        /// cfgfilename go through CreateOneLine into a new dictionary that is separate from
        /// cfgdict.
        /// </summary>
        static Dictionary<int, peakArenaPrize> CreateByFilter(CsvReader csv, Dictionary<int, peakArenaPrize> dict, Predicate<int> keyPred, Predicate<peakArenaPrize> linePred = null)
        {
            if (keyPred == null && linePred == null){
                return null;
            }
            var result = new Dictionary<int, peakArenaPrize>();
            CreateByMeta(
                (headers, lineCsv, rowCount) => {
                    CreateOneLine(lineCsv, result, keyPred, linePred);
                });
            return result;
        }


        /// <summary>
        /// Reads cfgfilename into a new dictionary without touching cfgdict; bad rows are handled
        /// as in Create(TextReader).
        /// </summary>
        public static Dictionary<int, peakArenaPrize> Create ()
        {
            var result = new Dictionary<int, peakArenaPrize>(6);
            CreateByMeta((headers, csv, rowCount) => {
                int key = int.Parse(csv[0]);
                result.Add (key, CreateFrom(csv));

            });
            return result;
        }


        /// <summary>
        /// Once Create returns, cfgdict is non-null even if some rows were skipped, so those rows
        /// stay missing until UnLoad clears the cache.
        /// </summary>
        public static void Load()
        {
            if (cfgdict == null) {
                cfgdict = peakArenaPrize.Create ();
                DelegateExtension.DoOnceNull (OnDictionaryCreated);
            }
        }


        /// <summary>
        /// Returns the old table, or null if none was loaded; the next lookup reads the resource
        /// again and calls DoOnceNull again.
        /// </summary>
        public static Dictionary<int, peakArenaPrize> UnLoad()
        {
            var tmp = cfgdict;
            cfgdict = null;
            return tmp;
        }


        /// <summary>
        /// Built on the first LoadAsyn call and reused by later ones; it only runs the
        /// parameterless Load.
        /// </summary>
        static System.Action asyncLoadAction;


        /// <summary>
        /// Runs Load through RunNonUITask. In the completion callback it logs any value
        /// result.doIfSomething supplies, then calls act whether or not anything was logged.
        /// </summary>
        public static void LoadAsyn(System.Action act)
        {
            if (asyncLoadAction == null) {
                asyncLoadAction = () => {
                    Load();
                };
            }
            MultiTasks.UIThreadEventMgr.RunNonUITask(asyncLoadAction, result => {
                result.doIfSomething(arg => GameDebug.LogException(arg));
                if (act != null) {
                    act();
                }
            });
        }


        /// <summary>
        /// A missing key returns null because TryGetValue leaves cfg at its default; the catch also
        /// returns null, so a null result does not show which of the two happened.
        /// </summary>
        public static peakArenaPrize GetByKey(int key)
        {
            Load();
            try {
                peakArenaPrize cfg;
                cfgdict.TryGetValue(key, out cfg);
                return cfg;
		    } catch (System.Exception e) {
			    GameDebug.LogException (e);
                return null;
            }
        }


        /// <summary>
        /// Filter must be an extension method, since Dictionary has none of its own; an exception
        /// thrown from the call is logged and yields null rather than an empty sequence.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, peakArenaPrize>> Get(Predicate<KeyValuePair<int, peakArenaPrize>> match)
        {
            Load();
            try {
                return cfgdict.Filter (match);
		    } catch (System.Exception e) {
			    GameDebug.LogException (e);
                return null;
            }
        }


        /// <summary>
        /// Returns the dictionary's own key view, not a copy, so after UnLoad and a reload it still
        /// shows the old table.
        /// </summary>
        public static IEnumerable<int> Keys()
        {
            Load();
            try {
                return cfgdict.Keys;
		    } catch (System.Exception e) {
			    GameDebug.LogException (e);
                return null;
            }
        }


        /// <summary>
        /// Like Keys, this is a view over the cached dictionary's records, tied to the table that
        /// was loaded when it was called.
        /// </summary>
        public static IEnumerable<peakArenaPrize> Values()
        {
            Load();
            try {
                return cfgdict.Values;
		    } catch (System.Exception e) {
			    GameDebug.LogException (e);
                return null;
            }
        }


    }
}
