/*
 * Reads the rows of a pve CSV table into copyLevel objects cached in one static dictionary keyed
 * by the first column. Each row is built either by column position from a CsvReader or by header
 * name from an adapter, and then WhenConstructed is called. The CSV path opens the file through
 * AutoConfigMgr.UseResouce and wraps it in a CsvReader. It then walks the rows, catching each
 * row's failure so that the remaining rows still load. Queries load the cache lazily, and UnLoad
 * releases it.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;

using FP;

namespace CONFIG_pve
{
    public class copyLevel: Common.MachineBase
    {
        /// <summary>
        /// Serves as the default resource for CreateByMeta and as the controller's name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/pve/copyLevel.csv";

        public readonly string degreeID;
        public readonly string levelID;
        public readonly string intro;
        public readonly string recommend;
        /// <summary>
        /// This is the only integer field. Reads of "3a" or a missing cell both leave it at 0.
        /// </summary>
        public readonly int openLv;
        public readonly string degreeIcon;
        public readonly string bossIcon;
        public readonly string recHeroId;
        public readonly string firstPrize;
        public readonly string killPrize;


        /// <summary>
        /// Maps columns 2 to 11 in order and ignores key and remarks at 0 and 1. Header names are
        /// not consulted here, so only column order matters.
        /// </summary>
        copyLevel(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            this.degreeID = csv[2];
            this.levelID = csv[3];
            this.intro = csv[4];
            this.recommend = csv[5];
            {var __cs80 = csv[6];if(null!=__cs80) int.TryParse(__cs80, out this.openLv);}
            this.degreeIcon = csv[7];
            this.bossIcon = csv[8];
            this.recHeroId = csv[9];
            this.firstPrize = csv[10];
            this.killPrize = csv[11];

            this.WhenConstructed();
        }
        
        public copyLevel(ConfigHelper.Adapter adapter)
        {
            // Takes names from Headers by index, so index 6 must stay "openLv" for the integer
            // read to hit the right column.
            var headers = copyLevel.Headers;
            this.degreeID = adapter.getFieldValue(headers[2]);
            this.levelID = adapter.getFieldValue(headers[3]);
            this.intro = adapter.getFieldValue(headers[4]);
            this.recommend = adapter.getFieldValue(headers[5]);
            adapter.tryGetFieldValue(headers[6], out this.openLv);
            this.degreeIcon = adapter.getFieldValue(headers[7]);
            this.bossIcon = adapter.getFieldValue(headers[8]);
            this.recHeroId = adapter.getFieldValue(headers[9]);
            this.firstPrize = adapter.getFieldValue(headers[10]);
            this.killPrize = adapter.getFieldValue(headers[11]);

            this.WhenConstructed();
        }

        public static string[] Headers
        {
             get
             {
                 string[] heads = {"key", "remarks", "degreeID", "levelID", "intro", "recommend", "openLv", "degreeIcon", "bossIcon", "recHeroId", "firstPrize", "killPrize", };
                 return heads;
             }
        }


        /// <summary>
        /// Holds the loaded rows, or null when nothing is loaded. It is set by the three Load
        /// overloads and cleared by UnLoad.
        /// </summary>
        static Dictionary<string, copyLevel> cfgdict = null;        
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if(null == cfgdict)
            {
                cfgdict = Create(sources);
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }      
        } 

        /// <summary>
        /// Does not catch a repeated "key": the exception from Dictionary.Add leaves this method
        /// and no dictionary is returned.
        /// </summary>
        public static Dictionary<string, copyLevel> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var ret = new Dictionary<string, copyLevel>();
            foreach(var adapter in sources)
            {
                var key = adapter.getFieldValue("key");
                ret.Add(key, new copyLevel(adapter));
            }
            return ret;
        }

#region instance

        /// <summary>
        /// Finds the field whose name matches case-insensitively and casts it to T. For example,
        /// ("levelid", out string s) returns true, while ("levelID", out int n) fails the cast and
        /// returns false with n = 0. Names such as "key" that are not fields also return false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object ret;

            bool bret = true;
            if(0 == String.Compare(fieldName, "degreeID", true)) ret = this.degreeID;
            else if(0 == String.Compare(fieldName, "levelID", true)) ret = this.levelID;
            else if(0 == String.Compare(fieldName, "intro", true)) ret = this.intro;
            else if(0 == String.Compare(fieldName, "recommend", true)) ret = this.recommend;
            else if(0 == String.Compare(fieldName, "openLv", true)) ret = this.openLv;
            else if(0 == String.Compare(fieldName, "degreeIcon", true)) ret = this.degreeIcon;
            else if(0 == String.Compare(fieldName, "bossIcon", true)) ret = this.bossIcon;
            else if(0 == String.Compare(fieldName, "recHeroId", true)) ret = this.recHeroId;
            else if(0 == String.Compare(fieldName, "firstPrize", true)) ret = this.firstPrize;
            else if(0 == String.Compare(fieldName, "killPrize", true)) ret = this.killPrize;

            else
            {
                ret = default(T);
                bret = false;
            }

            try
            {
                // Casting a string field to object or string always succeeds, even when the field
                // is null.
                value = (T)ret;
            }
            catch(Exception)
            {
                value = default(T);
                bret = false;
            }

            return bret;
        }



#endregion

#region basic

        static copyLevel CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            return new copyLevel(csv);
        }

        /// <summary>
        /// Reads the header row once, then passes the same headers array with each record. Each
        /// row's exception is logged with its 1-based number and key, and the loop goes on.
        /// </summary>
        static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            var rowCount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var headers = csv.GetFieldHeaders();

            while (csv.ReadNextRecord())
            {
                rowCount++;
                try
                {
                    oneLine(headers, csv, rowCount);
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }

        /// <summary>
        /// Does nothing for a null callback. Otherwise it asks AutoConfigMgr for a reader on
        /// configName and streams every row through CustomLoader.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[] ,LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            if(null == oneLine)
                return;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
        }

        public static void CreateByMeta(Action<string[] ,LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// Swallows and logs exceptions from opening or reading the CSV, so callers see partial or
        /// empty results rather than an exception.
        /// </summary>
        public static void CustomLoader(System.IO.TextReader reader, Action<string[] ,LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            try
            {
                using(var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }
            catch(Exception e)
            {
                GameDebug.LogException(e);
            }
        }

        /// <summary>
        /// Starts the dictionary at capacity 24, which only presizes it. Rows that throw,
        /// duplicates included, are left out.
        /// </summary>
        public static Dictionary<string, copyLevel> Create(System.IO.TextReader reader)
        {
            var dict = new Dictionary<string, copyLevel>(24);
            CustomLoader(reader, (headers, csv, rowCount) => {
                var key = csv[0];
                dict.Add(key, CreateFrom(csv));
            });
            return dict;
        }

        public static void Load(System.IO.TextReader reader)
        {
            if(null == cfgdict)
            {
                cfgdict = Create(reader);
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }
        }

        /// <summary>
        /// Adds the row only when both predicates accept it or are null. A duplicate key throws
        /// from Add and is caught by CreateByLine.
        /// </summary>
        static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, copyLevel> dict, Predicate<string> keyPred, Predicate<copyLevel> linePred = null)
        {
            var key = csv[0];
            if(null != keyPred && !keyPred(key))
                return;

            var line = CreateFrom(csv);
            if(null != linePred && !linePred(line))
                return;

            dict.Add(key, line);
        }

        static Dictionary<string, copyLevel> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, copyLevel> dict, Predicate<string> keyPred, Predicate<copyLevel> linePred = null)
        {
            if(null == keyPred && null == linePred)
                return null;

            var ret = new Dictionary<string, copyLevel>();
            CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, ret, keyPred, linePred));
            return ret;
        }


        public static Dictionary<string, copyLevel> Create()
        {
            var dict = new Dictionary<string, copyLevel>(24);
            CreateByMeta((headers, csv, rowCount) => {
                var key = csv[0];
                dict.Add(key, CreateFrom(csv));
            });
            return dict;
        }

        /// <summary>
        /// Loads from the default file only while the cache is null, so a failed or empty read
        /// still leaves an empty dictionary that later calls keep.
        /// </summary>
        public static void Load()
        {
            if(null == cfgdict)
            {
                cfgdict = Create();
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }
        }

        /// <summary>
        /// After this call, any query reads the file again.
        /// </summary>
        public static Dictionary<string, copyLevel> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        static System.Action loadAction = null;
        /// <summary>
        /// Queues Load off the UI thread. Since Load is a no-op once the cache exists, later calls
        /// just run the callback. act is invoked after any exception from the task has been logged.
        /// </summary>
        public static void LoadAsyn(System.Action act)
        {
            if(null == loadAction)
            {
                loadAction = () => {
                    copyLevel.Load();
                };
            }

            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => {
                result.doIfSomething(arg => 
                    GameDebug.LogException(arg)
                );

                if(null != act)
                    act();
            });
        }

        /// <summary>
        /// Returns null for a null or unknown key, and logs and returns null on any exception
        /// raised inside the call.
        /// </summary>
        public static copyLevel GetByKey(string key)
        {
            Load();
            try
            {
                if(null == key)
                    return null;

                copyLevel result;
                cfgdict.TryGetValue(key, out result);
                return result;
            }
            catch(Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// Applies match through the Filter extension on the cache, and logs and returns null for
        /// exceptions raised inside this call.
        /// </summary>
        public static IEnumerable<KeyValuePair <string, copyLevel> > Get(System.Predicate< KeyValuePair <string, copyLevel> > match)
        {
            Load();
            try
            {
                return cfgdict.Filter(match);
            }
            catch(Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// Exposes the cache's own key and value views, so they reflect the dictionary current when
        /// called.
        /// </summary>
        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                return cfgdict.Keys; 
            }
            catch(Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<copyLevel> Values()
        {
            Load();
            try
            {
                return cfgdict.Values; 
            }
            catch(Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

#endregion
    }
}



namespace ConfigHelper
{
    /// <summary>
    /// Forwards ConfigController's Load, UnLoad, name and CreateByMeta to the static copyLevel
    /// members.
    /// </summary>
    class pvecopyLevelController: ConfigController
    {
        public pvecopyLevelController()
        {
        }

        public override void Load()
        {
            CONFIG_pve.copyLevel.Load();
        }

        public override void UnLoad()
        {
            CONFIG_pve.copyLevel.UnLoad();
        }

        public override string name
        {
            get
            {
                return CONFIG_pve.copyLevel.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[],LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_pve.copyLevel.CreateByMeta(configName, oneLine);
        }
    }
}
