 /*
  * Keeps one notice row per Key from the mainmsg notice CSV in a static table that loads on first
  * use. Rows can be built from a CsvReader positioned on a record, from a ConfigHelper.Adapter by
  * header name, or through a per-line callback; each path ends in a Dictionary keyed by the first
  * column. The Load overloads fill the shared table only while it is null. GetByKey, Get, Keys and
  * Values all call the parameterless Load first, and UnLoad clears the table so the next lookup
  * reads the file again.
  */
 using System;
 using System.Collections.Generic;
 using LumenWorks.Framework.IO.Csv;
 using Common;
 using ConfigHelper;
 using System.IO;

namespace CONFIG_mainmsg
{
    public class  NoticeCfg :  MachineBase
    {
        public const string cfgfilename = "Assets/Config/mainmsg/NoticeCfg.csv";
        public readonly int id;
        public readonly string title;
        public readonly int type;
        public readonly string content;
        public readonly string pic;
        /// <summary>
        /// Minimum main role level for the notice; MainMsgHelper.PassLvCheck passes when the role
        /// level is at least this value.
        /// </summary>
        public readonly int pushLevel;
        /// <summary>
        /// Colon-separated time rule read by PassTimeCheck: the first part picks the rule type and
        /// the next two give the start and end.
        /// </summary>
        public readonly string pushTime;
        /// <summary>
        /// Colon-separated jump target read by PassActiCheck: the first part is an eGoToType
        /// number, and the second is an activity id when that type is Activity.
        /// </summary>
        public readonly string gotoType;
        private static Dictionary<string, NoticeCfg> cfgdict;

         /// <summary>
         /// Reads columns by position: 0 (Key) and 1 (Remarks) are skipped, and 2 to 9 follow the
         /// Headers order. Int32.TryParse leaves 0 in a numeric field whose cell is empty, missing
         /// (null under ReplaceByNull) or not a number, so a bad cell never stops the row.
         /// </summary>
         private NoticeCfg(CsvReader csv)
        {
            Int32.TryParse(csv[2], out this.id);
            this.title = (csv[3]);
            Int32.TryParse(csv[4], out this.type);
            this.content = (csv[5]);
            this.pic = (csv[6]);
            Int32.TryParse(csv[7], out this.pushLevel);
            this.pushTime = (csv[8]);
            this.gotoType = (csv[9]);
            this.WhenConstructed();
        }

        public NoticeCfg(ConfigHelper.Adapter adapter)
        {
                     // Headers builds a new array on every get, so it is fetched once here. Fields
                     // are looked up by header text, so the adapter's field order need not match
                     // the CSV column order.
                     string[] Headers = NoticeCfg.Headers;
                     adapter.tryGetFieldValue(Headers[2],out this.id);
                     this.title = (adapter.getFieldValue(Headers[3]));
                     adapter.tryGetFieldValue(Headers[4],out this.type);
                     this.content = (adapter.getFieldValue(Headers[5]));
                     this.pic = (adapter.getFieldValue(Headers[6]));
                     adapter.tryGetFieldValue(Headers[7],out this.pushLevel);
                     this.pushTime = (adapter.getFieldValue(Headers[8]));
                     this.gotoType = (adapter.getFieldValue(Headers[9]));
                     this.WhenConstructed();
        }
         
        static NoticeCfg()
        {}

        public static string[] Headers
        {
            get 
            {
                return new string[]{"Key","Remarks","id","title","type","content","pic","pushLevel","pushTime","gotoType",};
            }
        }

        /// <summary>
        /// Fills the shared table from adapters only if nothing is loaded yet; a table already
        /// loaded from any source is kept and the sources are ignored.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)       
            {	
               cfgdict = Create(sources);
                (MachineBase.OnDictionaryCreated).DoOnceNull();

            }
        }

        public static Dictionary<string, NoticeCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
           var cfgdict = new Dictionary<string, NoticeCfg>();

            foreach (var item in sources)
            {
                // Adapter rows are keyed by the field named "key". Dictionary.Add throws on a
                // repeated key and nothing here catches it, so the exception leaves Create and
                // Load with the table still null.
                var key = item.getFieldValue("key");
                cfgdict.Add(key, new NoticeCfg(item));
            }
            return cfgdict;
        }

        /// <summary>
        /// Finds a field by case-insensitive name, so "PUSHLEVEL" finds pushLevel. The cast unboxes
        /// exactly: id read as int succeeds, but read as long or string it throws inside the try
        /// and yields default(T) with false. An unknown name also yields default(T) and false.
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
            else if(string.Compare(fieldName,"type", true) == 0)
            {
                valueobj = this.type;
            }
            else if(string.Compare(fieldName,"content", true) == 0)
            {
                valueobj = this.content;
            }
            else if(string.Compare(fieldName,"pic", true) == 0)
            {
                valueobj = this.pic;
            }
            else if(string.Compare(fieldName,"pushLevel", true) == 0)
            {
                valueobj = this.pushLevel;
            }
            else if(string.Compare(fieldName,"pushTime", true) == 0)
            {
                valueobj = this.pushTime;
            }
            else if(string.Compare(fieldName,"gotoType", true) == 0)
            {
                valueobj = this.gotoType;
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
        private static NoticeCfg CreateFrom(CsvReader csv)
        {
            return new NoticeCfg(csv);
        }
        /// <summary>
        /// 按行遍历并对指定函数处理。对行数出错的给出异常。
        /// </summary>
        private static void CreateByLine
            (CsvReader csv,
             Action<string[], CsvReader, int> oneLine)
        {
            // count is 1 for the first data record, because the reader was built with hasHeaders
            // true and the header row is not counted.
            var count = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var headers = csv.GetFieldHeaders();
            while(csv.ReadNextRecord())
            {
                count += 1;
                // Each row runs in its own try, so a row that throws, such as one with a duplicate
                // key, is logged with its key and line number and the remaining rows still load.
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
            // A null callback returns before the resource is opened.
            if(oneLine == null) return;
            AutoConfigMgr.UseResouce(configName,reader=>{
                CustomLoader(reader,oneLine);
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

		
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader,int> oneLine)
        {
            try
            {
                // Exceptions outside the per-row handler, such as while reading headers, are
                // logged here, and the caller keeps whatever rows were added before the failure.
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

        }

        public static Dictionary<string, NoticeCfg> Create(TextReader reader)
        {
           var cfgdict = new Dictionary<string, NoticeCfg>(9);

            CustomLoader(reader,(headers,csv,rowCount)=>
            {
                        // The key is the text of column 0; for a duplicate, Add throws,
                        // CreateByLine logs it and the first row stays.
                        var key = csv[0];
                        cfgdict.Add(key, CreateFrom(csv));	
            });
            
            return cfgdict;
        }


        public static void Load(TextReader reader)
        {
            if (cfgdict == null)       
            {	
               cfgdict = Create(reader);
                (MachineBase.OnDictionaryCreated).DoOnceNull();
            }
        }

        private static void CreateOneLine
            (CsvReader csv, 
             Dictionary<string, NoticeCfg> dict,
             Predicate<string> keyPred, 
             Predicate<NoticeCfg> linePred = null)
        {
            var key = csv[0];

            // The key test runs before the row is built, so rejected keys cost no construction;
            // the row test then sees the built object.
            if ((keyPred != null) && !keyPred(key))
                return;	

            var cfg = CreateFrom(csv);
            if ((linePred != null) && !linePred(cfg))
                return;
            dict.Add(key, cfg);
        }

        private static Dictionary<string, NoticeCfg> CreateByFilter
            (CsvReader csv,
             Dictionary<string, NoticeCfg> dict,
             Predicate<string> keyPred, 
             Predicate<NoticeCfg> linePred = null)
        {
            // With neither predicate this returns null. Otherwise it rereads the file at
            // cfgfilename into a new dictionary of rows that pass both given tests, leaving the
            // shared table alone.
            if ((keyPred == null) && (linePred == null))
                return null;
            var result = new Dictionary<string, NoticeCfg>();
            CreateByMeta((headers, lineCsv, rowCount) => 
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        
        }

        /// <summary>
        /// CSV文本文件加载
		///返回 {0}---行数为key {1}--NoticeCfg
        /// </summary>
        public static Dictionary<string, NoticeCfg> Create()
        {
           var cfgdict = new Dictionary<string, NoticeCfg>(9);

            CreateByMeta((headers, csv, rowCount)  =>
            {
                        var key = csv[0];
                        cfgdict.Add(key, CreateFrom(csv));	
            });
            
            return cfgdict;
        }
        public static void Load()
        {
            if (cfgdict == null)       
            {	
               cfgdict = Create();
                (MachineBase.OnDictionaryCreated).DoOnceNull();

            } 
           return;
        }

        /// <summary>
        /// Returns the table that was loaded, or null if none, and resets the shared field so the
        /// next lookup reloads from the file.
        /// </summary>
        public static Dictionary<string, NoticeCfg> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        private static Action loadAction;
        /// <summary>
        /// The Load delegate is cached on the first call and run off the UI thread. The completion
        /// handler passes what the result carries to GameDebug.LogException and then calls act, if
        /// one was given.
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

        public static NoticeCfg GetByKey(string key)
        {
            Load();
            try
            {
                // Load has already run, so a null key is the only early exit; a key that is not
                // present returns null through TryGetValue's default.
                if (key == null)
                    return null;
                NoticeCfg ret;
                cfgdict.TryGetValue(key, out ret);
                  return ret;                
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }

        }

        public static IEnumerable<KeyValuePair<string, NoticeCfg>> Get(Predicate<KeyValuePair<string, NoticeCfg>> match)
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

        public static IEnumerable<NoticeCfg> Values()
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
    /// Connects this table to the ConfigController machinery by forwarding Load, UnLoad and
    /// CreateByMeta, and uses the CSV path as its name.
    /// </summary>
    class mainmsgNoticeCfgController : ConfigController
    {
        public mainmsgNoticeCfgController()
        {

        }
        public override void Load() 
        {
            CONFIG_mainmsg.NoticeCfg.Load();
        }
        public override void UnLoad()
        {
            CONFIG_mainmsg.NoticeCfg.UnLoad();
        }
        public override string name { get { return CONFIG_mainmsg.NoticeCfg.cfgfilename; }}

        public override void CreateByMeta(string configName, global::System.Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_mainmsg.NoticeCfg.CreateByMeta(configName, oneLine);
        }
    }
}
