/*
 * Reads a CSV config into FortuneResult rows keyed by column 0 and caches them in a static
 * dictionary. Columns 2 to 5 fill id, percent, max and image, and the remarks column is skipped.
 * CreateByMeta opens the resource through AutoConfigMgr.UseResouce and wraps it in a CsvReader
 * that has headers. CreateByLine then hands each record to a callback and logs and skips any row
 * that throws. Every lookup calls Load first, so the cache is built on first use, and UnLoad hands
 * the cache back and clears it so the next lookup reads the file again.
 */
using System;
using System.Collections.Generic;

using LumenWorks.Framework.IO.Csv;
using Common;
using FP;
using ConfigHelper;

namespace CONFIG_copy
{ 
    public class FortuneResult : MachineBase
    {
        public const string cfgfilename = "Assets/Config/copy/FortuneResult.csv";
            public readonly string id;
            public readonly string percent;
            public readonly int max;
            public readonly string image;

        private static Dictionary<string, FortuneResult> cfgdict;
        private static Action loadAction;

        /// <summary>
        /// The constructor is private, so rows are only built from a CsvReader positioned on a
        /// record, through CreateFrom.
        /// </summary>
        private FortuneResult(CsvReader csv):base()
        {
            id = csv[2];
            percent = csv[3];
            // A missing or non-numeric max column leaves max at 0, since int.TryParse writes 0 on
            // failure.
            int.TryParse(csv[4], out max);
            
            image = csv[5];
            
            WhenConstructed();
        }

        /// <summary>
        /// A new array is built on each call; its order matches the column indices the constructor
        /// reads.
        /// </summary>
        public static string[] Headers
        {
            get { return new string[] {
				"key",
				"Remarks",
				"id",
				"percent",
				"max",
				"image",
				};
            }
        }

        /// <summary>
        /// Field names match without regard to case. The result is false for an unknown name or
        /// when the stored value cannot be cast to T. GetByFieldName&lt;int&gt;("MAX", out v)
        /// succeeds, while GetByFieldName&lt;long&gt;("max", out v) fails, because unboxing an int
        /// as long throws InvalidCastException, which is caught here.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object objValue;
            bool isMatched = true;
            if (string.Compare(fieldName, "id", true) == 0)
            {
                objValue = id;
            }
            else if (string.Compare(fieldName, "percent", true) == 0)
            {
                objValue = percent;
            }
            else if (string.Compare(fieldName, "max", true) == 0)
            {
                objValue = max;
            }
            else if (string.Compare(fieldName, "image", true) == 0)
            {
                objValue = image;
            }
            else
            {
                objValue = default(T);
                isMatched = false;
            }
            try
            {
                value = (T)objValue;
            }
            catch (Exception)
            {
                value = default(T);
                isMatched = false;
            }
            return isMatched;
        }
        
    #region help method

        private static FortuneResult CreateFrom(CsvReader csv)
        {
            return new FortuneResult(csv);
        }
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int lineNumber = 0;
            // Short rows yield null for the missing fields instead of throwing, so they still
            // construct, with max falling to 0.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            
            var headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                // Numbering counts data records from 1; the header row is not counted.
                ++lineNumber;
                try
                {
                    oneLine(headers, csv, lineNumber);
                }
                catch (Exception e)
                {
                    // In the message, {0} takes lineNumber and {1} takes the row's key from column
                    // 0.
                    GameDebug.LogException(e, "key name={1}, line = {0}", lineNumber, csv[0]);
                }
            }
        }
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if (oneLine == null)
                return;
            AutoConfigMgr.UseResouce(configName, reader =>  {
                try { 
                    // The true argument tells CsvReader that the first row is a header. Failures
                    // while opening or reading are logged by the outer catch, which leaves
                    // whatever rows were already handed to the callback.
                    using (var csv = new CsvReader(reader, true)) { 
                        csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                        CreateByLine(csv, oneLine);
                    }    
                } catch (Exception e) {
                    GameDebug.LogException(e);
                }
            });
        }
        public static void CreateByMeta( Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        //用于每行的处理 linePred : delegate(FortuneResult aline){ //return true/false; }
        //符合条件的被加入集合内
        private static void CreateOneLine(CsvReader csv, Dictionary<string, FortuneResult> dict, Predicate<string> keyPred, Predicate<FortuneResult> linePred = null)
        {
            var key = csv[0];
            // The key filter runs before the row object is built and the line filter runs after
            // it, so rows are only constructed for keys that pass.
            if (keyPred != null && !keyPred(key))
                return;
            var aline = CreateFrom(csv);

            if (linePred != null && !linePred(aline))
                return;

            // Dictionary.Add throws on a repeated key; under CreateByLine that exception is logged
            // for the row, so the first row with a given key is kept.
            dict.Add(key, aline);
        }
        private static Dictionary<string, FortuneResult> CreateByFilter(CsvReader csv, Dictionary<string, FortuneResult> dict, Predicate<string> keyPred, Predicate<FortuneResult> linePred = null)
        {
            // With neither filter given the result is null; otherwise the file is read again into
            // a new dictionary that holds only the rows passing both filters.
            if (keyPred == null && linePred == null)
                return null;
            var ret = new Dictionary<string, FortuneResult>();
            CreateByMeta((headers, lineCsv, rowCount) => 
            {
                CreateOneLine(lineCsv, ret, keyPred, linePred);
            });

            return ret;
        }

        public static Dictionary<string, FortuneResult> Create()
        {
            // 9 is only the starting capacity; the dictionary grows as rows are added.
            var ret = new Dictionary<string, FortuneResult>(9);
            CreateByMeta((headers, csv, rowCount)=>
            {
                var key = csv[0];
                // Duplicate keys throw here and are logged per row by CreateByLine, as in
                // CreateOneLine.
                ret.Add(key, CreateFrom(csv));
            });

            return ret;
        }

        #endregion //help method

        #region interface

        //cache all row
        public static void Load()
        {
            // The file is read only when no cache exists; after UnLoad the next call reads it
            // again.
            if (cfgdict == null)
                cfgdict = Create();
        }

        /// <summary>
        /// The caller receives the old dictionary, and the next lookup builds a fresh one.
        /// </summary>
        public static Dictionary<string, FortuneResult> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        public static void LoadAsyn(Action act)
        {
            // The wrapper delegate is built once and reused on every call.
            if (loadAction == null)
            {
                loadAction = () => { Load(); };
            }
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (Maybe<Exception> result) =>
            {
                // act runs whether or not the load reported an exception, so callers cannot infer
                // success from the callback alone.
                result.doIfSomething((arg) =>
                {
                    GameDebug.LogException(arg);

                });

                if (act != null) act();
            });
        }

        //uses hash directly locate
        public static FortuneResult GetByKey(string key)
        {
            Load();
            try
            {
                // A null key returns null instead of letting TryGetValue throw; a key that is not
                // present also yields null.
                if (key == null)
                    return null;
                FortuneResult ret;
                cfgdict.TryGetValue(key, out ret);
                return ret;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, FortuneResult>> Get(Predicate<KeyValuePair<string, FortuneResult>> match)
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

        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                return cfgdict.Keys;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<FortuneResult> Values()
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

        #endregion //interface
    }
}
