/*
 * Holds one store privilege config row per StorePrivilegeNames value, with three tip strings, and
 * keeps the whole table in one static dictionary. Rows come either from CSV text or from
 * ConfigHelper.Adapter sources. CSV text is read by CustomLoader and CreateByLine, which hand each
 * record to a callback. Each Load overload fills cfgdict only while it is null and then calls
 * OnDictionaryCreated.DoOnceNull. GetByKey, Get, Keys and Values call the parameterless Load
 * first, so the first lookup reads cfgfilename. UnLoad clears the table, so the next lookup reads
 * the file again.
 */
namespace CONFIG_Privilege
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using LumenWorks.Framework.IO.Csv;

    using Common;
    using MultiTasks;
    
    using Privilege;

    public class storePrivilegeProperties : MachineBase, IPrivilegeProperty
    {
        public const string cfgfilename = @"Assets/Config/Privilege/storePrivilegeProperties.csv";

        /// <summary>
        /// Parsed from column 0 and also used as this row's dictionary key.
        /// </summary>
        public readonly StorePrivilegeNames name;
        public readonly string buyTip;
        public readonly string nomoreTip;
        public readonly string enableTip;

        /// <summary>
        /// Null means not loaded, and only in that state does a Load call read anything.
        /// </summary>
        static Dictionary<StorePrivilegeNames, storePrivilegeProperties> cfgdict = null;
        /// <summary>
        /// Built on the first LoadAsyn call and reused by later calls.
        /// </summary>
        static Action loadAction;

        /// <summary>
        /// Reads columns by position: 0 is parsed as the enum name and 3 to 5 are the tips. Columns
        /// 1 and 2, "Remarks" and "threshold" in Headers, are not read. A name that is not a
        /// StorePrivilegeNames member makes Enum.Parse throw.
        /// </summary>
        storePrivilegeProperties(CsvReader csv)
        {
            name = (StorePrivilegeNames)Enum.Parse(typeof(StorePrivilegeNames), csv[0]);
            buyTip = (csv[3]);
            nomoreTip = (csv[4]);
            enableTip = (csv[5]);
            WhenConstructed();
        }

        /// <summary>
        /// Looks fields up by the names at the same positions in Headers, so Headers and this
        /// constructor must change together.
        /// </summary>
        public storePrivilegeProperties(ConfigHelper.Adapter adapter)
        {
            string[] headers = storePrivilegeProperties.Headers;
            name = adapter.getFieldValue<StorePrivilegeNames>(headers[0]);
            buyTip = adapter.getFieldValue(headers[3]);
            nomoreTip = adapter.getFieldValue(headers[4]);
            enableTip = adapter.getFieldValue(headers[5]);
            WhenConstructed();
        }

        /// <summary>
        /// A new array is built on every get, so a caller that changes it affects no one else.
        /// </summary>
        public static string[] Headers
        {
            get
            {
                return new string[] { "name","Remarks","threshold","buyTip","nomoreTip","enableTip" };
            }
        }

        /// <summary>
        /// Nothing here catches errors row by row: a repeated key makes Create throw, and cfgdict
        /// then stays null.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {

            if (cfgdict == null)
            {
                cfgdict  = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<StorePrivilegeNames, storePrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var result = new Dictionary<StorePrivilegeNames, storePrivilegeProperties>();
            
            foreach (var adapter in sources)
            {
                // Looks up the key under the first column name in Headers, "name".
                var key = adapter.getFieldValue<StorePrivilegeNames>("name");
                result.Add(key, new storePrivilegeProperties(adapter));
            }
            
            return result;
        }

        /// <summary>
        /// Matches fieldName ignoring case, so "BUYTIP" selects buyTip. The cast needs T to fit the
        /// stored value. GetByFieldName&lt;string&gt;("buyTip", out s) returns true, while asking
        /// for "buyTip" as int fails the cast and returns false with default(T). Names not listed,
        /// such as "Remarks", also return false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object v;
            bool r = true;
            if (String.Compare(fieldName, "name", true) == 0)
            {
                v = name;
            }
            else if (String.Compare(fieldName, "buyTip", true) == 0)
            {
                v = buyTip;
            }
            else if (String.Compare(fieldName, "nomoreTip", true) == 0)
            {
                v = nomoreTip;
            }
            else if (String.Compare(fieldName, "enableTip", true) == 0)
            {
                v = enableTip;
            }
            else
            {
                value = default(T);
                return false;
            }
            try
            {
                value = (T)v;
            }
            catch (Exception)
            {
                value = default(T);
                r = false;
            }
            return r;
        }

        static storePrivilegeProperties CreateFrom(CsvReader csv)
        {
            return new storePrivilegeProperties(csv);
        }

        /// <summary>
        /// Data records are numbered from 1, since GetFieldHeaders takes the header record. Each
        /// callback runs in its own try, so a failing record is logged with its number and column 0
        /// value and reading goes on.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action <string[], CsvReader, int> oneLine)
        {
            int count = 0;
            csv.MissingFieldAction = MissingFieldAction.ParseError;
            var headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                count++;
                try
                {
                    oneLine(headers, csv, count);
                }
                catch (Exception ex)
                {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", count, csv[0]);
                }
            }
        }

        /// <summary>
        /// A null callback returns before anything is opened. Otherwise the reader that
        /// AutoConfigMgr.UseResouce gives for configName goes through CustomLoader.
        /// </summary>
        static public void CreateByMeta(string configName, Action <string[], CsvReader, int> oneLine)
        {
            if (oneLine == null)
                return;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
            {
                CustomLoader(reader, oneLine);
                return;
            });
        }

        static public void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
            return;
        }

        /// <summary>
        /// The true argument treats the first record as headers. An exception that escapes
        /// CreateByLine is logged and ends the read, and callers keep the rows added before it.
        /// </summary>
        static public void CustomLoader(TextReader reader, Action <string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ParseError;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return;
            }
        }

        static public Dictionary<StorePrivilegeNames, storePrivilegeProperties> Create(TextReader reader)
        {
            // This is only the starting capacity; the dictionary grows past it.
            var result = new Dictionary<StorePrivilegeNames, storePrivilegeProperties>(9);
            CustomLoader(reader, (headers, csv, rowCount)=>
            {
                StorePrivilegeNames key = (StorePrivilegeNames)Enum.Parse(typeof(StorePrivilegeNames), csv[0]);
                // A repeated name makes Add throw; CreateByLine logs it and the first row for that
                // name stays.
                result.Add(key, CreateFrom(csv));
                return;
            });
            return result;
        }

        static public void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// A row is added only if it passes both filters, and a null filter passes everything. The
        /// key test runs before the row object is built.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<StorePrivilegeNames, storePrivilegeProperties> dict, 
            Predicate<StorePrivilegeNames> keyPred, Predicate<storePrivilegeProperties> linePred = null)
        {
            StorePrivilegeNames key = (StorePrivilegeNames)Enum.Parse(typeof(StorePrivilegeNames), csv[0]);

            if (keyPred != null && ! keyPred(key))
                return;

            var policy = CreateFrom(csv);
            if (linePred != null && ! linePred(policy))
                return;

            dict.Add(key, policy);
        }

        /// <summary>
        /// Returns null when both filters are null. Otherwise it reads cfgfilename through
        /// CreateByMeta into a new dictionary and leaves cfgdict untouched.
        /// </summary>
        static Dictionary<StorePrivilegeNames, storePrivilegeProperties> CreateByFilter(CsvReader csv, 
            Dictionary<StorePrivilegeNames, storePrivilegeProperties> dict, Predicate<StorePrivilegeNames> keyPred,
            Predicate<storePrivilegeProperties> linePred = null)
        {
            if (keyPred == null && linePred == null)
                return null;
            var result = new Dictionary<StorePrivilegeNames, storePrivilegeProperties>();
            CreateByMeta((headers, lineCsv, rowCount)=> 
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
                return;
            });
            return result;
        }
        
        /// <summary>
        /// Handles rows as Create(TextReader) does, but reads them from cfgfilename.
        /// </summary>
        static public Dictionary<StorePrivilegeNames, storePrivilegeProperties> Create()
        {
            var result = new Dictionary<StorePrivilegeNames, storePrivilegeProperties>(9);
            CreateByMeta((headers, csv, rowCount)=>
            {
                StorePrivilegeNames key = (StorePrivilegeNames)Enum.Parse(typeof(StorePrivilegeNames), csv[0]);
                result.Add(key, CreateFrom(csv));
                return;
            });
            return result;
        }

        static public void Load()
        {
            if (cfgdict == null)
            {
                cfgdict = Create();
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Returns the old table, or null if none was loaded.
        /// </summary>
        static public Dictionary<StorePrivilegeNames, storePrivilegeProperties> UnLoad()
        {
            var result = cfgdict;
            cfgdict = null;
            return result;
        }

        /// <summary>
        /// Runs Load through UIThreadEventMgr.RunNonUITask. The completion callback passes the
        /// result's content to GameDebug.LogException through doIfSomething. It then calls act,
        /// whether or not the load failed.
        /// </summary>
        static public void LoadAsyn(Action act)
        {
            if (loadAction == null)
                loadAction = () => { Load(); };
            UIThreadEventMgr.RunNonUITask(loadAction, (result)=> 
                {
                    result.doIfSomething(e => GameDebug.LogException(e));
                    if (act != null)
                        act();
                    return;
                }
            );
        }

        /// <summary>
        /// A name with no row gives null, because TryGetValue leaves result at default.
        /// </summary>
        static public storePrivilegeProperties GetByKey(StorePrivilegeNames key)
        {
            Load();
            try
            {
                storePrivilegeProperties result;
                cfgdict.TryGetValue(key, out result);
                return result;
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// The table is filtered with match through the Filter extension; any exception is logged
        /// and null is returned instead of a sequence.
        /// </summary>
        static public IEnumerable<KeyValuePair<StorePrivilegeNames, storePrivilegeProperties>> Get(Predicate <KeyValuePair <StorePrivilegeNames, storePrivilegeProperties>> match)
        {
            Load();
            try
            {
                return cfgdict.Filter(match);
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the dictionary's own key view, not a copy. After UnLoad, that view still
        /// reflects the table that was dropped.
        /// </summary>
        static public IEnumerable<StorePrivilegeNames> Keys()
        {
            Load();
            try
            {
                return cfgdict.Keys;
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
        static public IEnumerable<storePrivilegeProperties> Values()
        {
            Load();
            try
            {
                return cfgdict.Values;
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public string getBuyTip()
        {
            return buyTip;
        }

        public string getNomoreTip()
        {
            return nomoreTip;
        }

        public string getEnableTip()
        {
            return enableTip;
        }
    }
}
