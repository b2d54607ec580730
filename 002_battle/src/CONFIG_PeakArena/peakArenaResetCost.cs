/*
 * Loads a CSV table of cost records into read-only objects keyed by the integer in column 0,
 * shared through one lazily built static dictionary. Records come from a CsvReader, through
 * CreateByMeta, AutoConfigMgr.UseResouce, CustomLoader and CreateByLine to a per-row callback, or
 * from Adapter sources. Each Load overload fills the dictionary only while it is null and then
 * calls DelegateExtension.DoOnceNull with OnDictionaryCreated. UnLoad hands back and clears the
 * table. GetByKey, Get, Keys and Values all call Load first.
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
    public class peakArenaResetCost : MachineBase
    {
        /// <summary>
        /// Default resource name for CreateByMeta; the matching controller's name property repeats
        /// this literal, so the two must stay equal.
        /// </summary>
        public const string cfgfilename = "Assets/Config/PeakArena/peakArenaResetCost.csv";
        /// <summary>
        /// Comes from column 0 and doubles as the dictionary key, so each value must appear once
        /// per file or the later row fails on Add.
        /// </summary>
        public readonly int key;
        /// <summary>
        /// Raw text from column 2, not parsed here; null when the row is too short.
        /// </summary>
        public readonly string time;
        /// <summary>
        /// Column 3 through TryParse, so an empty or non-numeric cell gives 0 rather than an error.
        /// </summary>
        public readonly int cost;
        /// <summary>
        /// Parsed from column 4 by member name, so the cell must name an eSpecialItemId member.
        /// </summary>
        public readonly eSpecialItemId coinType;

        /// <summary>
        /// Null until a Load overload builds it; since each overload checks only for null, it stays
        /// the same object until UnLoad.
        /// </summary>
        static Dictionary<int, peakArenaResetCost> cfgdict;


        /// <summary>
        /// Uses fixed column positions and skips column 1. The int fields never throw, but coinType
        /// does, so a row with a bad column 4 is dropped by CreateByLine's catch.
        /// </summary>
        peakArenaResetCost(CsvReader csv)
        {
            int.TryParse(csv[0], out this.key);
            this.time = csv[2];
            int.TryParse(csv[3], out this.cost);
            // Enum.Parse is case-sensitive here and throws for an unknown name or a null cell. A
            // numeric text such as "5" still parses, even if no member has that value.
            this.coinType = (eSpecialItemId)Enum.Parse(typeof(eSpecialItemId), csv[4]);
            WhenConstructed ();
        }


        /// <summary>
        /// Reads the same four fields by header name through the Adapter, again leaving out index 1
        /// ("remarks").
        /// </summary>
        public peakArenaResetCost(Adapter adapter)
        {
            var keys = peakArenaResetCost.Headers;
            adapter.tryGetFieldValue<int>(keys[0], out this.key);
            this.time = adapter.getFieldValue(keys[2]);
            adapter.tryGetFieldValue<int>(keys[3], out this.cost);
            this.coinType = adapter.getFieldValue<eSpecialItemId>(keys[4]);
            WhenConstructed ();
        }


        public static string[] Headers
        {
            get 
            {
                // Index order must match the column positions in the CsvReader constructor; every
                // get returns a fresh array.
                string[] headers = {
"key", // Adapter.TYPE_INT 0
"remarks", // Adapter.TYPE_STRING 1
"time", // Adapter.TYPE_STRING 2
"cost", // Adapter.TYPE_INT 3
"coinType", // Adapter.TYPE_STRING 4
};
                return headers;
            }
        }


        /// <summary>
        /// Uses sources only when nothing is cached yet.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources)
        {
            if (cfgdict == null) {
                cfgdict = peakArenaResetCost.Create (sources);
                // Runs after cfgdict is set, so a Load reached from here sees a filled table and
                // returns at once.
                DelegateExtension.DoOnceNull (OnDictionaryCreated);
            }
        }


        /// <summary>
        /// Any Dictionary.Add failure on a repeated key escapes this loop unlogged and discards the
        /// whole result, unlike the CSV paths, which skip just the row.
        /// </summary>
        public static Dictionary<int, peakArenaResetCost> Create (IEnumerable<Adapter> sources)
        {
            var dict = new Dictionary<int, peakArenaResetCost>();
                    foreach (var source in sources) {
                        
                        var key = source.getFieldValue<int>(Headers[0]);
                        dict.Add (key, new peakArenaResetCost(source));
                    }
            return dict;
        }


        /// <summary>
        /// Case-insensitive name match over key, time, cost and coinType; any other name, "remarks"
        /// included, returns false with value set to default.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object obj = null;
            bool result = true;
            if (String.Compare(fieldName,"key",true) == 0){
                obj = this.key;
            } else if (String.Compare(fieldName,"time",true) == 0){
                obj = this.time;
            } else if (String.Compare(fieldName,"cost",true) == 0){
                obj = this.cost;
            } else if (String.Compare(fieldName,"coinType",true) == 0){
                obj = this.coinType;
            } else {
                obj = default(T);
                result = false;
            }
            try{
            // The cast must unbox to the exact stored type, or to object. For example, asking for
            // "cost" as string throws, and the catch turns that into false with value null.
            value = (T)obj;
            } catch(Exception e) {
                value = default(T);
                result = false;
            }
            return result;
        }


        static peakArenaResetCost CreateFrom(CsvReader csv)
        {
		    return new peakArenaResetCost(csv);
        }


        /// <summary>
        /// oneLine gets the header array, the reader positioned on the current record, and a
        /// 1-based row number. A row that throws is logged with that number and its column 0 text,
        /// and later rows still load.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action<String[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Missing trailing cells become null, which matters for column 4: Enum.Parse then
            // throws and the row is skipped.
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
        /// Returns straight away for a null callback; otherwise the TextReader that UseResouce
        /// gives the lambda flows through CustomLoader.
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
        /// Treats the first line as headers, disposes the CsvReader when done, and logs rather than
        /// rethrows anything that escapes the row loop.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<String[], CsvReader, int> oneLine)
        {
            try {
                using (var csv = new CsvReader(reader, true)) 
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    peakArenaResetCost.CreateByLine(csv, oneLine);
                }
            } catch(Exception e) {
                GameDebug.LogException(e);
            }
        }


        /// <summary>
        /// Capacity 17 is only a sizing hint. A repeated or non-numeric column 0 throws inside the
        /// callback and is logged, so the earliest row with a given key is the one kept.
        /// </summary>
        public static Dictionary<int, peakArenaResetCost> Create (TextReader reader)
        {
            var result = new Dictionary<int, peakArenaResetCost>(17);
            CustomLoader(reader, (headers, csv, rowCount) => {
                int key = int.Parse(csv[0]);
                result.Add (key, CreateFrom(csv));

            });
            return result;
        }


        /// <summary>
        /// Same as Load() but reads from the given reader instead of the named resource.
        /// </summary>
        public static void Load(TextReader reader)
        {
            if (cfgdict == null) {
                cfgdict = Create (reader);
                DelegateExtension.DoOnceNull (OnDictionaryCreated);
            }
        }


        /// <summary>
        /// keyPred runs on the parsed key before the record is built; linePred runs on the built
        /// record. For example, linePred c =&gt; c.cost &gt; 0 leaves out rows whose cost cell was
        /// empty, because TryParse left cost at 0.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<int, peakArenaResetCost> dict, Predicate<int> keyPred, Predicate<peakArenaResetCost> linePred = null)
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
        /// Gives null when neither predicate is set; otherwise it filters the rows of cfgfilename
        /// into a new dictionary that never touches cfgdict.
        /// </summary>
        static Dictionary<int, peakArenaResetCost> CreateByFilter(CsvReader csv, Dictionary<int, peakArenaResetCost> dict, Predicate<int> keyPred, Predicate<peakArenaResetCost> linePred = null)
        {
            if (keyPred == null && linePred == null){
                return null;
            }
            var result = new Dictionary<int, peakArenaResetCost>();
            CreateByMeta(
                (headers, lineCsv, rowCount) => {
                    CreateOneLine(lineCsv, result, keyPred, linePred);
                });
            return result;
        }


        /// <summary>
        /// Builds a standalone dictionary from cfgfilename, with bad rows logged and skipped as in
        /// Create(TextReader).
        /// </summary>
        public static Dictionary<int, peakArenaResetCost> Create ()
        {
            var result = new Dictionary<int, peakArenaResetCost>(17);
            CreateByMeta((headers, csv, rowCount) => {
                int key = int.Parse(csv[0]);
                result.Add (key, CreateFrom(csv));

            });
            return result;
        }


        /// <summary>
        /// After Create returns, cfgdict is non-null even if rows were dropped, so those rows stay
        /// absent until UnLoad.
        /// </summary>
        public static void Load()
        {
            if (cfgdict == null) {
                cfgdict = peakArenaResetCost.Create ();
                DelegateExtension.DoOnceNull (OnDictionaryCreated);
            }
        }


        /// <summary>
        /// Clears the cache and returns what it held, or null, so the next lookup rebuilds from the
        /// resource.
        /// </summary>
        public static Dictionary<int, peakArenaResetCost> UnLoad()
        {
            var tmp = cfgdict;
            cfgdict = null;
            return tmp;
        }


        /// <summary>
        /// Set once on first use and reused by later LoadAsyn calls.
        /// </summary>
        static System.Action asyncLoadAction;


        /// <summary>
        /// Runs Load off the UI thread through RunNonUITask. The callback logs whatever
        /// doIfSomething supplies from the result, then calls act regardless.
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
        /// Null for an absent key and also null after a logged exception, so a null result alone
        /// does not show which happened.
        /// </summary>
        public static peakArenaResetCost GetByKey(int key)
        {
            Load();
            try {
                peakArenaResetCost cfg;
                cfgdict.TryGetValue(key, out cfg);
                return cfg;
		    } catch (System.Exception e) {
			    GameDebug.LogException (e);
                return null;
            }
        }


        /// <summary>
        /// On an exception from the Filter call, this logs and returns null, so callers should
        /// check for null before enumerating.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, peakArenaResetCost>> Get(Predicate<KeyValuePair<int, peakArenaResetCost>> match)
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
        /// A live view of the current dictionary's keys; it keeps referring to the old table after
        /// UnLoad and a reload.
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
        /// A live view of the record values, with the same behavior as Keys after UnLoad.
        /// </summary>
        public static IEnumerable<peakArenaResetCost> Values()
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
