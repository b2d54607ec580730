/*
 * Reads VersionInfo.csv into a static dictionary of VersionInfo records keyed by the first column,
 * each holding a channel and four version numbers. CreateByMeta opens the resource through
 * AutoConfigMgr, and CreateByLine feeds each record to a per-line callback; Create uses that
 * callback to fill a new dictionary. Load builds the shared cfgdict only once, and the getters
 * call Load first, so they work without an explicit load. UnLoad hands the dictionary back and
 * clears it, so the next access reloads. LoadAsyn runs the same Load off the UI thread.
 */
namespace CONFIG_VersionInfo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using FP;
    using LumenWorks.Framework.IO.Csv;
    using Common;
    using MultiTasks;
    using ConfigHelper;

    public class VersionInfo : MachineBase
    {
        public readonly string channel;

        public readonly int main;

        public readonly int sub;

        public readonly int third;

        public readonly int patch;

        private static Dictionary<string, VersionInfo> cfgdict;

        /// <summary>
        /// Per Headers, column 0 is the key and 1 the remarks, so columns 2 to 6 are channel, main,
        /// sub, third and patch; a number that fails to parse stays 0, so "x" in main gives main 0.
        /// </summary>
        private VersionInfo(CsvReader csv)
        {
            this.channel = csv[2];
            int.TryParse(csv[3], out this.main);
            int.TryParse(csv[4], out this.sub);
            int.TryParse(csv[5], out this.third);
            int.TryParse(csv[6], out this.patch);
            this.WhenConstructed();
        }

        public static string[] Headers
        {
            get { return new[] { "key", "remarks", "channel", "main", "sub", "third", "patch" }; }
        }

        /// <summary>
        /// Field names match case-insensitively, so "Main" finds main. The cast unboxes, so T must
        /// be the field's exact type: asking for long on main throws inside the try and yields
        /// default with false. An unknown name also returns false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object tmp;
            var isOk = true;
            if(String.Compare(fieldName, "channel", true) == 0)
            {
                tmp = this.channel;
            }
            else if(String.Compare(fieldName, "main", true) == 0)
            {
                tmp = this.main;
            }
            else if(String.Compare(fieldName, "sub", true) == 0)
            {
                tmp = this.sub;
            }
            else if(String.Compare(fieldName, "third", true) == 0)
            {
                tmp = this.third;
            }
            else if(String.Compare(fieldName, "patch", true) == 0)
            {
                tmp = this.patch;
            }
            else
            {
                tmp = default(T);
                isOk = false;
            }

            try
            {
                value = (T)tmp;
            }
            catch(Exception ex)
            {
                value = default(T);
                isOk = false;
            }

            return isOk;
        }

        public const string cfgfilename = "Assets/Config/VersionInfo/VersionInfo.csv";

        private static VersionInfo CreateFrom(CsvReader csv)
        {
            return new VersionInfo(csv);
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null)
            {
                return;
            }
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
            {
                try
                {
                    using(var csv = new CsvReader(reader, true))
                    {
                        // Missing trailing fields read as null instead of throwing, and any
                        // exception while reading is logged rather than passed to the caller.
                        csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                        CreateByLine(csv, oneLine);
                    }
                }
                catch(Exception ex)
                {
                    GameDebug.LogException(ex);
                }
            });
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        private static Action loadAction;

        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            // count is the 1-based record number after the header row; a callback that throws is
            // logged with that number and the key in column 0, and reading goes on with the next
            // record.
            var count = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var headers = csv.GetFieldHeaders();
            while(csv.ReadNextRecord())
            {
                ++count;
                try
                {
                    oneLine(headers, csv, count);
                }
                catch(Exception ex)
                {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", count, csv[0]);
                }
            }
        }

        private static void CreateOneLine(CsvReader csv, Dictionary<string, VersionInfo> dict, Predicate<string> keyPred,
            Predicate<VersionInfo> linePred = null)
        {
            // keyPred filters on the raw key before a record is built, linePred on the built
            // record; dict.Add throws for a key already present, and CreateByLine logs that.
            var key = csv[0];
            if(keyPred != null && !keyPred(key))
            {
                return;
            }

            var newInfo = CreateFrom(csv);

            if(linePred != null && !linePred(newInfo))
            {
                return;
            }
            dict.Add(key, newInfo);
        }

        private static Dictionary<string, VersionInfo> CreateByFilter(CsvReader csv,
            Dictionary<string, VersionInfo> dict, Predicate<string> keyPred, Predicate<VersionInfo> linePred = null)
        {
            // Returns null rather than an empty dictionary when neither predicate is given;
            // otherwise it reads the default file through CreateByMeta into a fresh dictionary.
            if(keyPred == null && linePred == null)
            {
                return null;
            }
            var dictFiltered = new Dictionary<string, VersionInfo>();
            CreateByMeta((headers, lineCsv, count) =>
            {
                CreateOneLine(lineCsv, dictFiltered, keyPred, linePred);
            });
        return dictFiltered;
        }

        public static Dictionary<string, VersionInfo> Create()
        {
            var result = new Dictionary<string, VersionInfo>(5);
            CreateByMeta((headers, csv, count) =>
            {
                var key = csv[0];
                // A repeated key makes Add throw; CreateByLine logs it, so the earlier row is
                // kept.
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        public static void Load()
        {
            // Builds only while cfgdict is null, so later calls reuse the same dictionary until
            // UnLoad clears it.
            if(cfgdict == null)
            {
                cfgdict = Create();
            }
        }

        public static Dictionary<string, VersionInfo> UnLoad()
        {
            // The old dictionary is returned so the caller can keep using it after it is dropped
            // here.
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }
        
        /// <summary>
        /// loadAction is built once and reused, so every call runs the same Load on a worker thread; act
        /// runs after it, even if Load failed.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if(loadAction == null)
            {
                loadAction = () =>
                {
                    Load();
                };
            }
            UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
            {
                // Any exception carried in the result is logged before act is called.
                result.doIfSomething(arg =>
                {
                    GameDebug.LogException(arg);
                });
                if(act != null)
                {
                    act();
                }
            });
        }

        public static VersionInfo GetByKey(string key)
        {
            Load();
            try
            {
                // A null key, or one not in the table, returns null, since TryGetValue leaves ret
                // null when the key is absent.
                if(key == null)
                {
                    return null;
                }
                VersionInfo ret;
                cfgdict.TryGetValue(key, out ret);
                return ret;
            }
            catch(Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, VersionInfo>> Get(Predicate<KeyValuePair<string, VersionInfo>> match)
        {
            Load();
            try
            {
                // Filter runs over the loaded dictionary; an exception is logged and turned into a
                // null result, so callers must allow for null.
                return cfgdict.Filter(match);
            }
            catch(Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                // This is the dictionary's live key view, not a copy.
                return cfgdict.Keys;
            }
            catch(Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<VersionInfo> Values()
        {
            Load();
            try
            {
                return cfgdict.Values;
            }
            catch(Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
    }
}
