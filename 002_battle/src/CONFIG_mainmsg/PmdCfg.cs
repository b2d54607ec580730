 /*
  * Keeps one marquee message row per Key from the mainmsg Pmd CSV in a static table that loads on
  * first lookup. CreateByMeta opens the resource and feeds each record to a callback. Create uses
  * that callback to build a Dictionary keyed by column 0, Load stores it once, and GetByKey, Get,
  * Keys and Values all call Load before reading. Unlike NoticeCfg there is no adapter or
  * TextReader path, and Load does not touch MachineBase.OnDictionaryCreated.
  */
 using System;
 using System.Collections.Generic;
 using LumenWorks.Framework.IO.Csv;
 using Common;
 using ConfigHelper;

namespace CONFIG_mainmsg
{
    public class  PmdCfg :  MachineBase
    {
        public const string cfgfilename = "Assets/Config/mainmsg/PmdCfg.csv";
        public readonly int id;
        public readonly string title;
        public readonly int index;
        /// <summary>
        /// Format string whose placeholders {0} to {4} MainMsgHelper.ReplaceContent fills with the
        /// five info values of a message.
        /// </summary>
        public readonly string content;
        /// <summary>
        /// Number that ReplaceContent checks against per-slot lists to decide which info values are
        /// item ids or hero ids.
        /// </summary>
        public readonly int type;
        public readonly string goods;
        private static Dictionary<string, PmdCfg> cfgdict;

         /// <summary>
         /// Positional read: columns 0 and 1 are skipped and columns 2 to 7 follow Headers; numeric
         /// cells that fail to parse become 0.
         /// </summary>
         private PmdCfg(CsvReader csv)
        {
            Int32.TryParse(csv[2], out this.id);
            this.title = (csv[3]);
            Int32.TryParse(csv[4], out this.index);
            this.content = (csv[5]);
            Int32.TryParse(csv[6], out this.type);
            this.goods = (csv[7]);
            this.WhenConstructed();
        }


        static PmdCfg()
        {}

        public static string[] Headers
        {
            get 
            {
                return new string[]{"Key","Remarks","id","title","index","content","type","goods",};
            }
        }

        /// <summary>
        /// Case-insensitive lookup. A boxed int field comes out only as int or object, so any other
        /// T ends in default(T) and false, as does an unknown name.
        /// </summary>
        public  bool GetByFieldName<T>(string fieldName, out T value)
        {
            bool ret = true;
            object valueobj;
            if(string.Compare(fieldName,"id", true) == 0)
            {
                valueobj = this.id;
            }
            else if(string.Compare(fieldName,"title", true) == 0)
            {
                valueobj = this.title;
            }
            else if(string.Compare(fieldName,"index", true) == 0)
            {
                valueobj = this.index;
            }
            else if(string.Compare(fieldName,"content", true) == 0)
            {
                valueobj = this.content;
            }
            else if(string.Compare(fieldName,"type", true) == 0)
            {
                valueobj = this.type;
            }
            else if(string.Compare(fieldName,"goods", true) == 0)
            {
                valueobj = this.goods;
            }
            else
            {
                valueobj = default(T);
                ret = false;
            }
            try
            {
                value = (T)valueobj;
            }
            catch (Exception e)
            {
                value = default(T);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        ///指定前置的RowCount行。获得指定的数据（！！！不影响当前CsvReader状态） 
        /// </summary>
        private static PmdCfg CreateFrom(CsvReader csv)
        {
            return new PmdCfg(csv);
        }
        /// <summary>
        /// 按行遍历并对指定函数处理。对行数出错的给出异常。
        /// </summary>
        private static void CreateByLine
            (CsvReader csv,
             Action<string[], CsvReader, int> oneLine)
        {
            var count = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var headers = csv.GetFieldHeaders();
            // Headers are read before the loop. Each record gets a 1-based line number and its own
            // try, so a row that throws is logged and skipped while reading continues.
            while(csv.ReadNextRecord())
            {
                count += 1;
                try
                {
                    oneLine(headers, csv, count);
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e, "key name={1}, line = {0}", count, csv[0]);
                }
            }
        }
        /// <summary>
        /// CSV文本文件加载
		/// oneLine actionParm1--字段名数组 parm2--字段访问 parm3--行数
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null) return;
            // The reader setup is written inline here. A failure outside a single row, such as
            // while reading headers, is logged and ends the pass with whatever the callback has
            // collected so far.
            AutoConfigMgr.UseResouce(configName, (reader)=>{
                try
                {
                    using (var csvreader = new CsvReader(reader, true))
                    {
                        csvreader.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                        CreateByLine(csvreader, oneLine);
                    }
                }
                catch (Exception e) 
                {
                    GameDebug.LogException(e);
                }

            });
        }

        /// <summary>
        /// CSV文本文件加载
		/// oneLine actionParm1--字段名数组 parm2--字段访问 parm3--行数
        /// </summary>
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

		
        private static void CreateOneLine
            (CsvReader csv, 
             Dictionary<string, PmdCfg> dict,
             Predicate<string> keyPred, 
             Predicate<PmdCfg> linePred = null)
        {
            var key = csv[0];

            if ((keyPred != null) && !keyPred(key))
                return;	

            var cfg = CreateFrom(csv);
            if ((linePred != null) && !linePred(cfg))
                return;
            dict.Add(key, cfg);
        }

        private static Dictionary<string, PmdCfg> CreateByFilter
            (CsvReader csv,
             Dictionary<string, PmdCfg> dict,
             Predicate<string> keyPred, 
             Predicate<PmdCfg> linePred = null)
        {
            // Returns null when no filter is given. Otherwise it rereads the file into a new
            // dictionary of rows that pass both tests, leaving the shared table alone.
            if ((keyPred == null) && (linePred == null))
                return null;
            var result = new Dictionary<string, PmdCfg>();
            CreateByMeta((headers, lineCsv, rowCount) => 
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        
        }

        /// <summary>
        /// CSV文本文件加载
		///返回 {0}---行数为key {1}--PmdCfg
        /// </summary>
        public static Dictionary<string, PmdCfg> Create()
        {
           // Capacity 17 is only a sizing hint. Keys are the text of column 0, so the row keyed
           // "24" is what MainMsgHelper.getPmdCfg finds for id 24.
           var cfgdict = new Dictionary<string, PmdCfg>(17);

            CreateByMeta((headers, csv, rowCount)  =>
            {
                        var key = csv[0];
                        cfgdict.Add(key, CreateFrom(csv));	
            });
            
            return cfgdict;
        }
        /// <summary>
        /// Fills the table once; later calls return at once until UnLoad sets it back to null.
        /// </summary>
        public static void Load()
        {
            if (cfgdict == null)       
            {	
               cfgdict = Create();
            } 
           return;
        }

        public static Dictionary<string, PmdCfg> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        private static Action loadAction;
        /// <summary>
        /// Runs Load through the non-UI task runner with a delegate cached on first use, logs
        /// whatever the result carries, then calls act if it is non-null.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
                loadAction = () => Load();
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
            {
                result.doIfSomething((arg) =>
                {
                    GameDebug.LogException(arg);
                });
                if (act != null)
                    act();
            });
        }

        /// <summary>
        /// Loads on demand; a null or unknown key gives null, and an exception during the lookup is
        /// logged and also gives null.
        /// </summary>
        public static PmdCfg GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null)
                    return null;
                PmdCfg ret;
                cfgdict.TryGetValue(key, out ret);
                  return ret;                
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }

        }

        public static IEnumerable<KeyValuePair<string, PmdCfg>> Get(Predicate<KeyValuePair<string, PmdCfg>> match)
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

        /// <summary>
        /// Returns the dictionary's live ValueCollection, so values read after UnLoad still come
        /// from the table that was loaded before it.
        /// </summary>
        public static IEnumerable<PmdCfg> Values()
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

         
    }

}

namespace ConfigHelper
{
    /// <summary>
    /// Adapter for ConfigController: forwards Load, UnLoad and CreateByMeta to PmdCfg and reports
    /// the CSV path as its name.
    /// </summary>
    class mainmsgPmdCfgController : ConfigController
    {
        public mainmsgPmdCfgController()
        {

        }
        public override void Load() 
        {
            CONFIG_mainmsg.PmdCfg.Load();
        }
        public override void UnLoad()
        {
            CONFIG_mainmsg.PmdCfg.UnLoad();
        }
        public override string name { get { return CONFIG_mainmsg.PmdCfg.cfgfilename; }}

        public override void CreateByMeta(string configName, global::System.Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_mainmsg.PmdCfg.CreateByMeta(configName, oneLine);
        }
    }
}
