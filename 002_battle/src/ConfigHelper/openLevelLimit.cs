/*
 * Maps rows of a CSV table, keyed by the text in the first column, to read-only openLevelLimit
 * records holding a type, a level range, a description, a vip value and a checkpoint id. Rows
 * arrive either through a CsvReader over the file named by cfgfilename or through Adapter objects
 * that look fields up by header name, and both paths fill one static dictionary. Load fills that
 * dictionary only while it is null, and every lookup calls Load first, so the table is read on
 * first use. UnLoad hands the dictionary back and clears it, so the next lookup reads the table
 * again. A controller class exposes load, unload and per-line reading to the config system.
 */
using System;
using System.Collections.Generic;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;
using Common;
using System.IO;



namespace ConfigHelper
{
    /// <summary>
    /// Forwards each ConfigController operation to the matching static member of openLevelLimit,
    /// and reports the CSV path as its name.
    /// </summary>
    internal class openLevelLimitopenLevelLimitController:ConfigController
    {
        public override void Load()
        {
            CONFIG_openLevelLimit.openLevelLimit.Load();
        }
        public override void UnLoad()
        {
            CONFIG_openLevelLimit.openLevelLimit.UnLoad();
        }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_openLevelLimit.openLevelLimit.CreateByMeta(configName, oneLine);
        }
        public override string name
        {
            get
            {
                return CONFIG_openLevelLimit.openLevelLimit.cfgfilename;
            }
        }
    }
}
namespace CONFIG_openLevelLimit
{
    public class openLevelLimit : MachineBase
    {

        #region define

        /// <summary>
        /// Default path read by the parameterless Create, Load and CreateByMeta overloads.
        /// </summary>
        public const string cfgfilename = "Assets/Config/openLevelLimit/openLevelLimit.csv";
        #endregion

        #region MemberVariable



        public readonly int type;
        
        
        public readonly int minLevel;
        
        
        public readonly int maxLevel;
        
        
        public readonly string des;
        
        
        public readonly int vip;
        
        
        public readonly int checkPointID;
        
        
        
        #endregion



        #region 静态变量
        /// <summary>
        /// Null until the first Load and again after UnLoad; Load builds it only while it is null.
        /// </summary>
        private static Dictionary<string , openLevelLimit> cfgdict;
        #endregion


        #region 静态方法
        
        /// <summary>
        /// Reads columns by fixed position, 2 to 7, which must match the order in Headers; a cell
        /// that fails int.TryParse, such as an empty one, leaves that field at 0.
        /// </summary>
        private openLevelLimit(CsvReader csv)
        {

                int.TryParse(csv[2], out type);
            
                int.TryParse(csv[3], out minLevel);
            
                int.TryParse(csv[4], out maxLevel);
            
                des = csv[5];
            
                int.TryParse(csv[6], out vip);
            
                int.TryParse(csv[7], out checkPointID);
            
            
            // Runs only after every field has been assigned.
            WhenConstructed();
        }

        /// <summary>
        /// Looks each field up by its header name rather than by position, so column order in the
        /// source does not matter here.
        /// </summary>
        public openLevelLimit(ConfigHelper.Adapter adapter)
        {
         string[] headers = Headers;
         {
             adapter.tryGetFieldValue(headers[2],out type);
         }
         {
             adapter.tryGetFieldValue(headers[3],out minLevel);
         }
         {
             adapter.tryGetFieldValue(headers[4],out maxLevel);
         }
         {
             des = adapter.getFieldValue(headers[5]);
         }
         {
             adapter.tryGetFieldValue(headers[6],out vip);
         }
         {
             adapter.tryGetFieldValue(headers[7],out checkPointID);
         }
            WhenConstructed();
        }

        ///<summary>
        ///  表头  
        ///</summary>
        public static string[] Headers
        {
            get
            {
                // Ten columns; only the second through seventh are read into fields, "id" becomes
                // the dictionary key, and the last two are not read by either constructor.
                return new string[]{"id","remarks", "type", "minLevel", "maxLevel", "des", "vip", "checkPointID", "serviceId","submoduleId"};
            }
        }
        /// <summary>
        /// Ignored while a dictionary is already loaded, including one built from the CSV file;
        /// call UnLoad first to replace it.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// A duplicate or null id makes Dictionary.Add throw, and nothing here catches it, so the
        /// whole build fails.
        /// </summary>
        public static Dictionary<string , openLevelLimit> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            Dictionary<string , openLevelLimit> result = new Dictionary<string , openLevelLimit>();

            foreach (var adapter in sources)
            {
                // Reads the field of column 0, "id", as the CSV path does.
                string key = adapter.getFieldValue(Headers[0]);
                result.Add(key, new openLevelLimit(adapter));
            }
            
            return result;
        }
        /// <summary>
        /// Matches the name case-insensitively, so "MINLEVEL" finds minLevel; "id" and unknown
        /// names give default(T) and false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object Value = null;
            bool success = true;

            if (string.Compare(fieldName, "type", true) == 0)
            {
                Value = this.type;
            }
            else if (string.Compare(fieldName, "minLevel", true) == 0)
            {
                Value = this.minLevel;
            }
            else if (string.Compare(fieldName, "maxLevel", true) == 0)
            {
                Value = this.maxLevel;
            }
            else if (string.Compare(fieldName, "des", true) == 0)
            {
                Value = this.des;
            }
            else if (string.Compare(fieldName, "vip", true) == 0)
            {
                Value = this.vip;
            }
            else if (string.Compare(fieldName, "checkPointID", true) == 0)
            {
                Value = this.checkPointID;
            }
            else
            {
                Value = default(T);
                success = false;
            }
            // The boxed value only converts to its exact type: GetByFieldName<int>("vip")
            // succeeds, while GetByFieldName<long>("vip") or GetByFieldName<string>("vip") fails
            // the cast and yields default(T) and false.
            try
            {
                value = (T)Value;
            }
            catch (Exception)
            {
                T val = default(T);
                value = val;
                success = false;
            }
            return success;
        }
        ///<summary>
        ///  读取csv一行 
        ///</summary>
        static openLevelLimit CreateFrom(CsvReader csv)
        {
            openLevelLimit cfg = new openLevelLimit(csv);
            
            return cfg;
        }


        //生成器 和读取器 使用的方法
        static void CreateByLine(CsvReader csv, Action<string[],CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Short rows then yield empty strings instead of throwing, and the constructor turns
            // those into 0.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;

            var headerFileds = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                rowCount++;

                try
                {
                   
                    oneLine(headerFileds,csv,rowCount);
                }
                catch (Exception ex)
                {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }


        /// <summary>
        /// A null callback returns without opening the resource; otherwise the named config is
        /// handed to AutoConfigMgr.UseResouce, whose reader feeds CustomLoader.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[],CsvReader, int> oneLine)
        {
            if (oneLine == null)
            {
                return;
            }


            AutoConfigMgr.UseResouce(configName, delegate(TextReader reader)
            {
                CustomLoader(reader, oneLine);
            });
        }

        public static void CreateByMeta(Action<string[],CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }
        /// <summary>
        /// The reader's first record is taken as headers. Errors outside the per-row handling, such
        /// as a failure in opening the CSV, are logged and swallowed, so callers receive whatever
        /// was collected before the failure, possibly an empty result.
        /// </summary>
        public static void CustomLoader(System.IO.TextReader reader, Action<string[],CsvReader, int> oneLine)
        {
            try
            {
                using (CsvReader csv = new CsvReader(reader, true))
                {
                         csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                            
                         CreateByLine(csv,oneLine);
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return;
            }
        }

        /// <summary>
        /// The 70 is only the starting capacity of the dictionary, not a limit on rows.
        /// </summary>
        public static Dictionary<string , openLevelLimit> Create(System.IO.TextReader reader)
        {
            Dictionary<string , openLevelLimit> result = new Dictionary<string , openLevelLimit>(70);

            CustomLoader(reader, delegate(string[] headers, CsvReader csv, int rowCount)
            {
                string key = csv[0];

                result.Add(key, CreateFrom(csv));
            });
            
            return result;
        }

        public static void Load(System.IO.TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        /// <summary>
        /// The key filter runs before a record is built, so rejected keys cost no parsing; the
        /// record filter runs after. Rows that fail either filter are left out.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<string , openLevelLimit> dict, Predicate<string> keyPred, Predicate<openLevelLimit> linePred=null)
        {
            string key = csv[0];
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            openLevelLimit line = CreateFrom(csv);
            if (linePred != null && !linePred(line))
            {
                return;
            }
            dict.Add(key, line);

        }
        /// <summary>
        /// Returns null when neither filter is given. Otherwise reads the default file into a new
        /// dictionary that holds only the rows that pass the filters.
        /// </summary>
        static Dictionary<string , openLevelLimit> CreateByFilter(CsvReader csv, Dictionary<string , openLevelLimit> dict, Predicate<string> keyPred, Predicate<openLevelLimit> linePred=null)
        {

            if (keyPred == null && linePred == null)
            {
                return null;
            }

            Dictionary<string , openLevelLimit> result = new Dictionary<string , openLevelLimit>();

            CreateByMeta(delegate(string[] headers, CsvReader lineCsv, int rowCount)
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
           
        }


        /// <summary>
        /// Same row handling as Create(reader), but over the file at cfgfilename.
        /// </summary>
        public static Dictionary<string , openLevelLimit> Create()
        {
            Dictionary<string , openLevelLimit> result = new Dictionary<string , openLevelLimit>(70);

            CreateByMeta(delegate(string[] headers, CsvReader csv, int rowCount)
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
                OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// Returns the dictionary so the caller can keep it, and leaves the field null so the next
        /// lookup rebuilds it from the file.
        /// </summary>
        public static Dictionary<string , openLevelLimit> UnLoad()
        {
            var tmp = cfgdict;///把字典导出去 并且删掉
            cfgdict = null;
            return tmp;
        }

        /// <summary>
        /// Built once on the first LoadAsyn call and reused afterwards.
        /// </summary>
        static Action loadAction;
        /// <summary>
        /// Runs Load as a non-UI task, then logs any exception it produced and calls act whether or
        /// not loading succeeded.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if(loadAction==null)
            {
                loadAction = delegate()
                {
                    Load();
                };
            }
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction,delegate(FP.Maybe<Exception> result)
            {
                result.doIfSomething(arg=>
                {
                    GameDebug.LogException(arg);
                });
                if(act!=null)
                {
                    act();
                }
            });
        }


        /// <summary>
        /// Loads the table if needed; a null or absent key gives null, and an exception is logged
        /// and also gives null.
        /// </summary>
        public static openLevelLimit GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null)
                {
                    return null;
                }
                openLevelLimit cfg;
                cfgdict.TryGetValue(key, out cfg);
                return cfg;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// Loads the table if needed and returns the pairs chosen by match, or null after logging
        /// an exception.
        /// </summary>
        public static IEnumerable<KeyValuePair<string , openLevelLimit>> Get(Predicate<KeyValuePair<string , openLevelLimit>> match)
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

        
        /// <summary>
        /// Returns the live key collection of the current dictionary; after UnLoad it still belongs
        /// to the old dictionary.
        /// </summary>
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


        /// <summary>
        /// Like Keys, this is a live view of the dictionary's values, not a copy.
        /// </summary>
        public static IEnumerable<openLevelLimit> Values()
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




        #endregion
    }
}
