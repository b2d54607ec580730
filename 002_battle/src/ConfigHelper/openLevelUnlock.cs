/*
 * Loads the rows of a CSV table into a static dictionary keyed by the integer in each row's first
 * column, and serves lookups from it. A controller class forwards the generic Load, UnLoad,
 * CreateByMeta and name calls to the static members. CreateByMeta hands a header-aware CsvReader
 * to CreateByLine, which runs a callback for each row. Create's callback parses the key and builds
 * each row through the private constructor. Any lookup fills the dictionary on first use, and
 * after UnLoad drops it, the next lookup reads the file again.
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
    /// Lets a generic config manager drive this table through ConfigController without knowing its
    /// row type; every member forwards to openLevelUnlock.
    /// </summary>
    internal class openLevelLimitopenLevelUnlockController:ConfigController
    {
        public override void Load()
        {
            CONFIG_openLevelLimit.openLevelUnlock.Load();
        }
        public override void UnLoad()
        {
            CONFIG_openLevelLimit.openLevelUnlock.UnLoad();
        }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_openLevelLimit.openLevelUnlock.CreateByMeta(configName, oneLine);
        }
        public override string name
        {
            get
            {
                return CONFIG_openLevelLimit.openLevelUnlock.cfgfilename;
            }
        }
    }
}
namespace CONFIG_openLevelLimit
{
    /// <summary>
    /// One row of openLevelUnlock.csv, keyed by the integer in column 0.
    /// </summary>
    public class openLevelUnlock : MachineBase
    {

        #region define

        /// <summary>
        /// This is the path used by every read that names no file, and it is the value the
        /// controller reports as name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/openLevelLimit/openLevelUnlock.csv";
        #endregion

        #region MemberVariable



        public readonly int level;
        
        
        public readonly string icon;
        
        
        public readonly string des;
        
        
        
        #endregion



        #region 静态变量
        /// <summary>
        /// Null until the first Load and again after UnLoad; every lookup goes through Load, so the
        /// dictionary is rebuilt on demand.
        /// </summary>
        private static Dictionary<int, openLevelUnlock> cfgdict;
        #endregion


        #region 静态方法
        
        /// <summary>
        /// Columns 2 to 4 are read by position and must match Headers; an unparsable level becomes
        /// 0.
        /// </summary>
        private openLevelUnlock(CsvReader csv)
        {

                // Column 1, Remarks, is skipped. Because missing cells are replaced by empty
                // strings, a short row gives an empty icon and des rather than an exception.
                int.TryParse(csv[2], out level);
            
                icon = csv[3];
            
                des = csv[4];
            
            
            WhenConstructed();
        }

        ///<summary>
        ///  表头  
        ///</summary>
        public static string[] Headers
        {
            get
            {
                // A new array is built on each call, so a caller may change it without affecting
                // others. The order gives the column index the constructor reads: level at 2, icon
                // at 3, des at 4.
                return new string[]{"key","Remarks", "level", "icon", "des"};
            }
        }
        /// <summary>
        /// Name lookup ignores case; a miss or a bad cast gives default(T) and false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object Value = null;
            bool success = true;

            if (string.Compare(fieldName, "level", true) == 0)
            {
                Value = this.level;
            }
            else if (string.Compare(fieldName, "icon", true) == 0)
            {
                Value = this.icon;
            }
            else if (string.Compare(fieldName, "des", true) == 0)
            {
                Value = this.des;
            }
            else
            {
                // For a reference T this stores null, and for a value type a boxed default, so the
                // cast below still succeeds while success stays false.
                Value = default(T);
                success = false;
            }
            try
            {
                // This is an unboxing cast, so T must match exactly. Asking for level as long
                // throws InvalidCastException, which is caught below, while int or object
                // succeeds.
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
        static openLevelUnlock CreateFrom(CsvReader csv)
        {
            openLevelUnlock cfg = new openLevelUnlock(csv);
            
            return cfg;
        }


        //生成器 和读取器 使用的方法
        static void CreateByLine(CsvReader csv, Action<string[],CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Missing trailing cells become empty strings instead of throwing.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;

            // The header names are passed to every callback unchanged; the callbacks in this class
            // ignore them and read cells by position.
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
                    // A throwing row, such as a non-numeric or duplicate key, is logged with its
                    // row number and skipped.
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }


        public static void CreateByMeta(string configName, Action<string[],CsvReader, int> oneLine)
        {
            // With no callback the file is not opened at all.
            if (oneLine == null)
            {
                return;
            }


            // Open or read errors inside the callback are logged and swallowed, leaving whatever
            // rows were already added.
            AutoConfigMgr.UseResouce(configName, delegate(TextReader reader)
            {
                try
                {
                    // The true argument tells the reader that the first line holds headers, so
                    // that line is not returned as a data row.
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
            });
        }

        public static void CreateByMeta(Action<string[],CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        static void CreateOneLine(CsvReader csv, Dictionary<int, openLevelUnlock> dict, Predicate<int> keyPred, Predicate<openLevelUnlock> linePred=null)
        {
            // int.Parse throws on a non-integer key; CreateByLine catches it and the row is
            // dropped.
            int key = int.Parse(csv[0]);
            // The key predicate runs before the row is built, so rejected keys skip the
            // constructor; the row predicate then sees the built object.
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            openLevelUnlock line = CreateFrom(csv);
            if (linePred != null && !linePred(line))
            {
                return;
            }
            // Add throws on a repeated key and CreateByLine logs the error, so the first row with
            // that key is the one kept.
            dict.Add(key, line);

        }
        static Dictionary<int, openLevelUnlock> CreateByFilter(CsvReader csv, Dictionary<int, openLevelUnlock> dict, Predicate<int> keyPred, Predicate<openLevelUnlock> linePred=null)
        {

            // Returns null when no predicate is given; the csv and dict arguments are ignored.
            if (keyPred == null && linePred == null)
            {
                return null;
            }

            // Always reads the default file, whatever file the cache came from, and leaves the
            // cache untouched.
            Dictionary<int, openLevelUnlock> result = new Dictionary<int, openLevelUnlock>();

            CreateByMeta(delegate(string[] headers, CsvReader lineCsv, int rowCount)
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
           
        }


        public static Dictionary<int, openLevelUnlock> Create()
        {
            // The initial capacity is only a sizing hint, not a limit on row count.
            Dictionary<int, openLevelUnlock> result = new Dictionary<int, openLevelUnlock>(26);

            CreateByMeta(delegate(string[] headers, CsvReader csv, int rowCount)
            {
                // Unlike CreateOneLine, no predicates apply here, so every row with a parsable,
                // new key goes in. Example: keys 1, 2, 2 and x give a dictionary with keys 1 and 2
                // and two logged errors.
                int key = int.Parse(csv[0]);

                result.Add(key, CreateFrom(csv));
            });
            
            return result;
        }

        /// <summary>
        /// Unlike openLevelLimit.Load, this does not call OnDictionaryCreated.
        /// </summary>
        public static void Load()
        {
            // Only a null cache triggers a read, so a table that loaded empty is not re-read on
            // each lookup.
            if (cfgdict == null)
            {
                cfgdict = Create();
            }
        }


        /// <summary>
        /// Returns and clears the dictionary; later lookups trigger a fresh load.
        /// </summary>
        public static Dictionary<int, openLevelUnlock> UnLoad()
        {
            var tmp = cfgdict;///把字典导出去 并且删掉
            cfgdict = null;
            // Returns null if nothing was loaded; otherwise the caller now holds the only
            // reference to the returned dictionary.
            return tmp;
        }

        static Action loadAction;
        public static void LoadAsyn(Action act)
        {
            if(loadAction==null)
            {
                loadAction = delegate()
                {
                    // Load does nothing when the cache is already filled, so a second LoadAsyn
                    // call reads nothing before act runs.
                    Load();
                };
            }
            // act runs after the background load even if it failed; the exception is only logged.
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


        public static openLevelUnlock GetByKey(int key)
        {
            // Loads on demand, so the first call on an empty cache reads the whole file on the
            // calling thread.
            Load();
            try
            {
                openLevelUnlock cfg;
                cfgdict.TryGetValue(key, out cfg);
                // TryGetValue leaves cfg null on a miss, so an unknown key and a caught exception
                // both give null.
                return cfg;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<int, openLevelUnlock>> Get(Predicate<KeyValuePair<int, openLevelUnlock>> match)
        {
            Load();
            try
            {
                // Filtering is handed to the Filter extension on the cached dictionary; if it
                // throws, the exception is logged and null is returned instead of an empty
                // sequence.
                return cfgdict.Filter(match);
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        
        public static IEnumerable<int> Keys()
        {
            Load();
            try
            {
                // Returns the dictionary's live key view, not a copy; after UnLoad it still
                // reflects the old dictionary, not the reloaded one.
                return cfgdict.Keys;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }


        public static IEnumerable<openLevelUnlock> Values()
        {
            Load();
            try
            {
                // This is likewise a live view of the cached dictionary's values, in the
                // dictionary's own enumeration order.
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
