/*
 * Holds the rows of the pve copyEntry table keyed by the raw column 0 string: type, sort number,
 * texts, icons, cooldown and consume value. The loading pattern matches the store privilege table.
 * Rows come from CSV text read record by record through CustomLoader and CreateByLine, or from
 * ConfigHelper.Adapter sources. cfgdict is built only while null, and every lookup first calls the
 * parameterless Load. CopyInfoCfgHelper reads Values() and groups rows by copyType.
 */
namespace CONFIG_pve
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using LumenWorks.Framework.IO.Csv;
    
    using Common;
    using MultiTasks;

    public class copyEntry : MachineBase
    {
        public const string cfgfilename = @"Assets/Config/pve/copyEntry.csv";

        /// <summary>
        /// CopyInfoCfgHelper puts rows up to 10 in its PVE list and rows from 21 up in its PVP
        /// list.
        /// </summary>
        public readonly int copyType;
        public readonly int sortNum;
        public readonly string name;
        public readonly string titleIcon;
        public readonly string icon;
        public readonly string intro;
        public readonly string des;
        /// <summary>
        /// Stays 0 when the column does not parse as an int.
        /// </summary>
        public readonly int cdSeconds;
        public readonly string consume;

        /// <summary>
        /// Keys are compared case-sensitively, exactly as written in column 0.
        /// </summary>
        static Dictionary<string, copyEntry> cfgdict = null;
        static Action loadAction;

        /// <summary>
        /// Column 0 is the key and is not stored on the row; column 1, "remarks", is not read.
        /// int.TryParse sets its out field to 0 on failure, so a cdSeconds cell of "" or "5s" gives
        /// 0 with no error.
        /// </summary>
        copyEntry(CsvReader csv)
        {
            int.TryParse(csv[2], out copyType);
            int.TryParse(csv[3], out sortNum);
            name = (csv[4]);
            titleIcon = (csv[5]);
            icon = (csv[6]);
            intro = (csv[7]);
            des = (csv[8]);
            int.TryParse(csv[9], out cdSeconds);
            consume = (csv[10]);
            WhenConstructed();
        }

        /// <summary>
        /// Looks fields up by the names at the matching positions in Headers.
        /// </summary>
        public copyEntry(ConfigHelper.Adapter adapter)
        {
            string[] headers = copyEntry.Headers;
            adapter.tryGetFieldValue<int>(headers[2], out copyType);
            adapter.tryGetFieldValue<int>(headers[3], out sortNum);
            name = adapter.getFieldValue(headers[4]);
            titleIcon = adapter.getFieldValue(headers[5]);
            icon = adapter.getFieldValue(headers[6]);
            intro = adapter.getFieldValue(headers[7]);
            des = adapter.getFieldValue(headers[8]);
            adapter.tryGetFieldValue<int>(headers[9], out cdSeconds);
            consume = adapter.getFieldValue(headers[10]);
            WhenConstructed();
        }

        public static string[] Headers
        {
            get
            {
                return new string[] { "key","remarks","copyType","sortNum","name","titleIcon","icon","intro","des","cdSeconds","consume" };
            }
        }

        /// <summary>
        /// Any error from Create propagates out of this call, and cfgdict stays null.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict  = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<string, copyEntry> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var result = new Dictionary<string, copyEntry>();
            foreach (var adapter in sources)
            {
                var key = adapter.getFieldValue("key");
                // A repeated key makes Add throw and ends the whole build.
                result.Add(key, new copyEntry(adapter));
            }
            return result;
        }

        /// <summary>
        /// Matches fieldName ignoring case. The unboxing cast needs T to be the stored type
        /// exactly: asking for "cdSeconds" as int succeeds, but as long it fails and returns false
        /// with 0. "key" and "remarks" are not listed and return false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object v;
            bool r = true;
            if (String.Compare(fieldName, "copyType", true) == 0)
            {
                v = copyType;
            }
            else if (String.Compare(fieldName, "sortNum", true) == 0)
            {
                v = sortNum;
            }
            else if (String.Compare(fieldName, "name", true) == 0)
            {
                v = name;
            }
            else if (String.Compare(fieldName, "titleIcon", true) == 0)
            {
                v = titleIcon;
            }
            else if (String.Compare(fieldName, "icon", true) == 0)
            {
                v = icon;
            }
            else if (String.Compare(fieldName, "intro", true) == 0)
            {
                v = intro;
            }
            else if (String.Compare(fieldName, "des", true) == 0)
            {
                v = des;
            }
            else if (String.Compare(fieldName, "cdSeconds", true) == 0)
            {
                v = cdSeconds;
            }
            else if (String.Compare(fieldName, "consume", true) == 0)
            {
                v = consume;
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

        static copyEntry CreateFrom(CsvReader csv)
        {
            return new copyEntry(csv);
        }

        /// <summary>
        /// Record numbers start at 1 after the header record. A failing callback is logged with
        /// that number and the column 0 key, and the next record is still read.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action <string[], CsvReader, int> oneLine)
        {
            int count = 0;
            // With ParseError, a record with too few columns raises a parse error instead of
            // giving null or empty fields.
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
        /// A null callback means nothing is opened.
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
        /// Exceptions that escape the record loop are logged and end the read, keeping rows already
        /// added.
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

        static public Dictionary<string, copyEntry> Create(TextReader reader)
        {
            var result = new Dictionary<string, copyEntry>(13);
            CustomLoader(reader, (headers, csv, rowCount)=>
            {
                var key = csv[0];
                // A repeated key throws here; the loop logs it and the first row for that key
                // stays.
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
        /// A key is tested before the row is built and the row after. A null test passes, and a row
        /// failing either test is dropped.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<string, copyEntry> dict, 
            Predicate<string> keyPred, Predicate<copyEntry> linePred = null)
        {
            var key = csv[0];

            if (keyPred != null && ! keyPred(key))
                return;

            var policy = CreateFrom(csv);
            if (linePred != null && ! linePred(policy))
                return;

            dict.Add(key, policy);
        }

        /// <summary>
        /// Returns null when both filters are null. Otherwise it reads cfgfilename into a new
        /// dictionary without touching cfgdict.
        /// </summary>
        static Dictionary<string, copyEntry> CreateByFilter(CsvReader csv, 
            Dictionary<string, copyEntry> dict, Predicate<string> keyPred,
            Predicate<copyEntry> linePred = null)
        {
            if (keyPred == null && linePred == null)
                return null;
            var result = new Dictionary<string, copyEntry>();
            CreateByMeta((headers, lineCsv, rowCount)=> 
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
                return;
            });
            return result;
        }
        
        static public Dictionary<string, copyEntry> Create()
        {
            var result = new Dictionary<string, copyEntry>(13);
            CreateByMeta((headers, csv, rowCount)=>
            {
                var key = csv[0];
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
        /// The returned table stays usable by the caller; the next lookup reads the file again.
        /// </summary>
        static public Dictionary<string, copyEntry> UnLoad()
        {
            var result = cfgdict;
            cfgdict = null;
            return result;
        }

        /// <summary>
        /// act runs in the completion callback after any error has been logged, whether or not Load
        /// succeeded.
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
        /// A null key returns null before TryGetValue, which throws on a null key. A key with no
        /// row also gives null.
        /// </summary>
        static public copyEntry GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null)
                    return null;
                copyEntry result;
                cfgdict.TryGetValue(key, out result);
                return result;
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        static public IEnumerable<KeyValuePair<string, copyEntry>> Get(Predicate <KeyValuePair <string, copyEntry>> match)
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
        /// Keys() and Values() return live views of the dictionary, not copies.
        /// </summary>
        static public IEnumerable<string> Keys()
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
        static public IEnumerable<copyEntry> Values()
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

    }
}
