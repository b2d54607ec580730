/*
 * Loads the rows of a pve CSV table into copyInfo objects and keeps them in one static dictionary
 * keyed by each row's first column. Rows come either from a CsvReader, read by column position, or
 * from ConfigHelper.Adapter sources, read by header name. Both paths fill the same readonly fields
 * and then call WhenConstructed. Every Load overload fills the cache only while it is null, and
 * every query method calls Load first, so the first lookup builds the cache. UnLoad clears the
 * cache so that the next access rebuilds it. pvecopyInfoController routes ConfigController calls
 * to these static methods.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;

using FP;

namespace CONFIG_pve
{
    public class copyInfo: Common.MachineBase
    {
        public const string cfgfilename = "Assets/Config/pve/copyInfo.csv";

        /// <summary>
        /// An integer field stays 0 when its cell is null or fails int.TryParse, so a cell of "abc"
        /// and a missing cell both read as 0. String fields keep the raw cell text.
        /// </summary>
        public readonly int id;
        public readonly int type;
        public readonly string name;
        public readonly string titleIcon;
        public readonly string nameIcon;
        public readonly string degreeID;
        public readonly int count;
        public readonly int openLv;
        public readonly int bg;
        public readonly int cost;
        public readonly int sweepLv;
        public readonly string time;
        public readonly string prizeDes;
        public readonly string timeDes;
        public readonly string DropItem; 


        /// <summary>
        /// Reads the row by position. Columns 0 and 1 (key and remarks in Headers) are skipped, and
        /// columns 2 to 16 map in order onto the fields, so inserting a CSV column shifts every
        /// later field. Missing cells arrive as null because the reader is set to ReplaceByNull.
        /// </summary>
        copyInfo(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            {var __cs73 = csv[2];if(null!=__cs73) int.TryParse(__cs73, out this.id);}
            {var __cs74 = csv[3];if(null!=__cs74) int.TryParse(__cs74, out this.type);}
            this.name = csv[4];
            this.titleIcon = csv[5];
            this.nameIcon = csv[6];
            this.degreeID = csv[7];
            {var __cs75 = csv[8];if(null!=__cs75) int.TryParse(__cs75, out this.count);}
            {var __cs76 = csv[9];if(null!=__cs76) int.TryParse(__cs76, out this.openLv);}
            {var __cs77 = csv[10];if(null!=__cs77) int.TryParse(__cs77, out this.bg);}
            {var __cs78 = csv[11];if(null!=__cs78) int.TryParse(__cs78, out this.cost);}
            {var __cs79 = csv[12];if(null!=__cs79) int.TryParse(__cs79, out this.sweepLv);}
            this.time = csv[13];
            this.prizeDes = csv[14];
            this.timeDes = csv[15];
            this.DropItem = csv[16];

            // Runs only after every field is assigned, so the base-class hook sees a complete row.
            this.WhenConstructed();
        }
        
        /// <summary>
        /// Looks fields up by their names in Headers rather than by column index, using
        /// tryGetFieldValue for integers and getFieldValue for strings.
        /// </summary>
        public copyInfo(ConfigHelper.Adapter adapter)
        {
            var headers = copyInfo.Headers;
            adapter.tryGetFieldValue(headers[2], out this.id);
            adapter.tryGetFieldValue(headers[3], out this.type);
            this.name = adapter.getFieldValue(headers[4]);
            this.titleIcon = adapter.getFieldValue(headers[5]);
            this.nameIcon = adapter.getFieldValue(headers[6]);
            this.degreeID = adapter.getFieldValue(headers[7]);
            adapter.tryGetFieldValue(headers[8], out this.count);
            adapter.tryGetFieldValue(headers[9], out this.openLv);
            adapter.tryGetFieldValue(headers[10], out this.bg);
            adapter.tryGetFieldValue(headers[11], out this.cost);
            adapter.tryGetFieldValue(headers[12], out this.sweepLv);
            this.time = adapter.getFieldValue(headers[13]);
            this.prizeDes = adapter.getFieldValue(headers[14]);
            this.timeDes = adapter.getFieldValue(headers[15]);
            this.DropItem = adapter.getFieldValue(headers[16]);

            this.WhenConstructed();
        }

        /// <summary>
        /// Lists the column names in file order, and the adapter constructor's indices must line up
        /// with it. Each get builds a new array, so changing the result affects no other caller.
        /// </summary>
        public static string[] Headers
        {
             get
             {
                 string[] heads = {"key", "remarks", "id", "type", "name", "titleIcon", "nameIcon", "degreeID", "count", "openLv", "bg", "cost", "sweepLv", "time", "prizeDes", "timeDes", "DropItem", };
                 return heads;
             }
        }


        static Dictionary<string, copyInfo> cfgdict = null;        
        /// <summary>
        /// Builds the cache only on the first call. Later calls do nothing, even when given
        /// different sources.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if(null == cfgdict)
            {
                cfgdict = Create(sources);
                DelegateExtension.DoOnceNull(Common.MachineBase.OnDictionaryCreated);
            }      
        } 

        /// <summary>
        /// Keys each row by its "key" field. Dictionary.Add throws on a repeated key and nothing
        /// here catches it, so one duplicate aborts the whole build and Load leaves the cache null.
        /// </summary>
        public static Dictionary<string, copyInfo> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var ret = new Dictionary<string, copyInfo>();
            foreach(var adapter in sources)
            {
                var key = adapter.getFieldValue("key");
                ret.Add(key, new copyInfo(adapter));
            }
            return ret;
        }

#region instance

        /// <summary>
        /// Matches the name case-insensitively ("OPENLV" finds openLv) and casts the boxed value to
        /// T. An unknown name returns false with default(T). A type mismatch also returns false:
        /// asking for an int field as long fails, because a boxed int unboxes only to int.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object ret;

            bool bret = true;
            if(0 == String.Compare(fieldName, "id", true)) ret = this.id;
            else if(0 == String.Compare(fieldName, "type", true)) ret = this.type;
            else if(0 == String.Compare(fieldName, "name", true)) ret = this.name;
            else if(0 == String.Compare(fieldName, "titleIcon", true)) ret = this.titleIcon;
            else if(0 == String.Compare(fieldName, "nameIcon", true)) ret = this.nameIcon;
            else if(0 == String.Compare(fieldName, "degreeID", true)) ret = this.degreeID;
            else if(0 == String.Compare(fieldName, "count", true)) ret = this.count;
            else if(0 == String.Compare(fieldName, "openLv", true)) ret = this.openLv;
            else if(0 == String.Compare(fieldName, "bg", true)) ret = this.bg;
            else if(0 == String.Compare(fieldName, "cost", true)) ret = this.cost;
            else if(0 == String.Compare(fieldName, "sweepLv", true)) ret = this.sweepLv;
            else if(0 == String.Compare(fieldName, "time", true)) ret = this.time;
            else if(0 == String.Compare(fieldName, "prizeDes", true)) ret = this.prizeDes;
            else if(0 == String.Compare(fieldName, "timeDes", true)) ret = this.timeDes;
            else if(0 == String.Compare(fieldName, "DropItem", true)) ret = this.DropItem;

            else
            {
                ret = default(T);
                bret = false;
            }

            try
            {
                // A null string field cast to a value type throws here. The throw is caught,
                // giving false and default(T).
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

        static copyInfo CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            return new copyInfo(csv);
        }

        /// <summary>
        /// Walks the data records after the header row, numbering them from 1. An exception from
        /// oneLine is logged with that number and the row's first cell, and reading continues. A
        /// bad or duplicate row is therefore dropped instead of stopping the load.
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
        /// Treats the first line as headers (the true argument) and disposes the CsvReader
        /// afterwards. Failures outside the per-row handler are logged and swallowed, so the caller
        /// keeps whatever rows were handled before the failure.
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

        public static Dictionary<string, copyInfo> Create(System.IO.TextReader reader)
        {
            var dict = new Dictionary<string, copyInfo>(10);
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
        /// keyPred is tested before the row is parsed, and linePred is tested on the parsed row. A
        /// null predicate lets every row through.
        /// </summary>
        static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, copyInfo> dict, Predicate<string> keyPred, Predicate<copyInfo> linePred = null)
        {
            var key = csv[0];
            if(null != keyPred && !keyPred(key))
                return;

            var line = CreateFrom(csv);
            if(null != linePred && !linePred(line))
                return;

            dict.Add(key, line);
        }

        /// <summary>
        /// Returns null when both predicates are null. Otherwise it reads the default file through
        /// CreateByMeta and keeps the rows that pass CreateOneLine.
        /// </summary>
        static Dictionary<string, copyInfo> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, copyInfo> dict, Predicate<string> keyPred, Predicate<copyInfo> linePred = null)
        {
            if(null == keyPred && null == linePred)
                return null;

            var ret = new Dictionary<string, copyInfo>();
            CreateByMeta((headers, lineCsv, rowCount) => CreateOneLine(lineCsv, ret, keyPred, linePred));
            return ret;
        }


        public static Dictionary<string, copyInfo> Create()
        {
            var dict = new Dictionary<string, copyInfo>(10);
            CreateByMeta((headers, csv, rowCount) => {
                var key = csv[0];
                dict.Add(key, CreateFrom(csv));
            });
            return dict;
        }

        /// <summary>
        /// GetByKey, Get, Keys and Values all call this first, so the first query loads the default
        /// file.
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
        /// Returns the current dictionary, or null if nothing was loaded, and clears the cache so
        /// the next query reloads from the file.
        /// </summary>
        public static Dictionary<string, copyInfo> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        static System.Action loadAction = null;
        /// <summary>
        /// Runs Load on a non-UI task, cached once in loadAction. The completion callback passes
        /// what doIfSomething yields from the result to GameDebug.LogException, then invokes act if
        /// it is not null.
        /// </summary>
        public static void LoadAsyn(System.Action act)
        {
            if(null == loadAction)
            {
                loadAction = () => {
                    copyInfo.Load();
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
        /// A null key returns null before the lookup, because Dictionary.TryGetValue rejects null
        /// keys. An absent key also yields null through the default out value, and any other
        /// exception is logged and returns null.
        /// </summary>
        public static copyInfo GetByKey(string key)
        {
            Load();
            try
            {
                if(null == key)
                    return null;

                copyInfo result;
                cfgdict.TryGetValue(key, out result);
                return result;
            }
            catch(Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair <string, copyInfo> > Get(System.Predicate< KeyValuePair <string, copyInfo> > match)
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
        /// Returns the dictionary's live key view, not a copy. After UnLoad the view still refers
        /// to the old dictionary.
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

        public static IEnumerable<copyInfo> Values()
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
    /// Lets ConfigController code load and unload copyInfo, identify it by its file path and stream
    /// its rows.
    /// </summary>
    class pvecopyInfoController: ConfigController
    {
        public pvecopyInfoController()
        {
        }

        public override void Load()
        {
            CONFIG_pve.copyInfo.Load();
        }

        public override void UnLoad()
        {
            CONFIG_pve.copyInfo.UnLoad();
        }

        public override string name
        {
            get
            {
                return CONFIG_pve.copyInfo.cfgfilename;
            }
        }

        public override void CreateByMeta(string configName, Action<string[],LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CONFIG_pve.copyInfo.CreateByMeta(configName, oneLine);
        }
    }
}
