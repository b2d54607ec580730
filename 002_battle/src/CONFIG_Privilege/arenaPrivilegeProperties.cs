/*
 * Loads arena privilege rows into a static dictionary keyed by the enum parsed from the first
 * column, and serves lookups from that dictionary. Rows come either from CSV text or from adapter
 * sources. Every static accessor calls Load first, so the table is built on first use and built
 * again after UnLoad clears it. CSV text flows CreateByMeta → AutoConfigMgr.UseResouce →
 * CustomLoader → CreateByLine, which hands each record to a per-row callback that parses the key
 * and constructs an instance. The ConfigHelper controller exposes Load, UnLoad and CreateByMeta to
 * a ConfigController caller.
 */
using System ;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using Object = UnityEngine.Object;
using UObject = UnityEngine.Object;

using CONFIG_Privilege;
using ConfigHelper;
using MultiTasks;
using Common;

namespace CONFIG_Privilege {
    public class arenaPrivilegeProperties : MachineBase, IPrivilegeProperty
    {
        /// <summary>
        /// Resource path used by the parameterless CreateByMeta and returned as the controller's
        /// name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/Privilege/arenaPrivilegeProperties.csv";
        public readonly Privilege.ArenaPrivilegeNames name;
        public readonly string buyTip;
        public readonly string nomoreTip;
        public readonly string enableTip;
        
        /// <summary>
        /// Null until a Load overload assigns it, and null again after UnLoad; the null check in
        /// each Load keeps a second call from rereading the source.
        /// </summary>
        static Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> cfgdict;
        /// <summary>
        /// Columns are read by position in Headers order: 0 is the name and 3 to 5 are the tips,
        /// while columns 1 and 2 are not stored. Enum.Parse is case-sensitive and throws for a name
        /// that is not a member; CreateByLine catches that, logs it and skips the row. Under
        /// MissingFieldAction.ReplaceByNull a short row gives null tips instead of throwing.
        /// </summary>
        arenaPrivilegeProperties(CsvReader csv)
        {
            name = (Privilege.ArenaPrivilegeNames)Enum.Parse(typeof(Privilege.ArenaPrivilegeNames), csv[0]);
            buyTip = csv[3];
            nomoreTip = csv[4];
            enableTip = csv[5];
            WhenConstructed();
        }

        /// <summary>
        /// Same layout as the CSV constructor, but each field is fetched by header name through the
        /// adapter, so column order in the source does not decide which field gets which value.
        /// </summary>
        public arenaPrivilegeProperties(ConfigHelper.Adapter adapter) {
            var headers = Headers;
            name = adapter.getFieldValue<Privilege.ArenaPrivilegeNames>(headers[0]);
            buyTip = adapter.getFieldValue(headers[3]);
            nomoreTip = adapter.getFieldValue(headers[4]);
            enableTip = adapter.getFieldValue(headers[5]);
            WhenConstructed();
        }
        /// <summary>
        /// A new array is built on every get. Both constructors and Create(sources) index into it,
        /// so reordering entries changes which column feeds which field.
        /// </summary>
        public static string[] Headers
        {
            get
            {
                return new string[]{"name","Remarks","threshold","buyTip","nomoreTip","enableTip",};
            }
        }

        /// <summary>
        /// cfgdict is assigned only after Create returns; if Create throws, for example on a
        /// repeated key, cfgdict stays null and the next Load tries again.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties>();

            foreach (var source in sources)
            {
                // The dictionary key is read from the same column as the name field set in the
                // constructor; a repeated key throws out of Add.
                var key= source.getFieldValue<Privilege.ArenaPrivilegeNames>(Headers[0]);
                dict.Add(key,new arenaPrivilegeProperties(source));
            }

            return dict;
        }
        /// <summary>
        /// Matches fieldName case-insensitively and casts the field to T. An unknown name,
        /// including Remarks and threshold, yields default(T) and false. A failed cast also yields
        /// default(T) and false: asking for buyTip as int throws inside the try and is caught,
        /// while asking for it as string or object succeeds.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object obj;
            var isSuccess = true;
            if(string.Compare(fieldName,"name", true) == 0){
                obj= name;
            }
            else if(string.Compare(fieldName,"buyTip", true) == 0){
                obj= buyTip;
            }
            else if(string.Compare(fieldName,"nomoreTip", true) == 0){
                obj= nomoreTip;
            }
            else if(string.Compare(fieldName,"enableTip", true) == 0){
                obj= enableTip;
            }
            else
            {
                // Casting a boxed default(T) back to T cannot fail, so the false result here comes
                // only from isSuccess.
                obj =default(T);
                isSuccess = false;
            }
            try
            {
                value = (T)obj;

            }
            catch(Exception ) {
                T perfect_init;
                perfect_init =default(T);
                value = perfect_init;
                isSuccess = false;
            }

            return isSuccess;
        }
        static arenaPrivilegeProperties CreateFrom(CsvReader csv)
        {
            return new arenaPrivilegeProperties(csv);
        }

        /// <summary>
        /// GetFieldHeaders has already consumed the header line, so rowCount is 1 on the first data
        /// record. A throw from oneLine is logged with the first-column text and the row number,
        /// then the loop goes on, so one bad row drops only itself.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            //读取标题
             var headers = csv.GetFieldHeaders();
             while (csv.ReadNextRecord())
             {
                 rowCount++;
                 try
                 {
                     oneLine(headers,csv,rowCount);
                 }catch(Exception exception){
                     GameDebug.LogException(exception,"key name={1}, line = {0}",rowCount,csv[0]);
                     continue;
                 }
             }

        }
        /// <summary>
        /// A null callback returns before any resource is requested.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null)
                return ;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
                CustomLoader(reader, oneLine);
            });
        }
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }
        /// <summary>
        /// The true argument tells CsvReader that the first line holds headers. Failures outside a
        /// single row's callback, such as a malformed file, are logged here and not rethrown, so
        /// callers keep whatever rows were added before the failure.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    //指定缺少字段时如何反馈
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv,oneLine);
                }//end of using
            }catch(System.Exception exception){
                GameDebug.LogException(exception);
            }
        }
        /// <summary>
        /// For a header line followed by rows whose first fields are two distinct enum names, the
        /// result has two entries. A row that repeats an earlier name fails in Add, is logged and
        /// skipped, so the first row with that name is kept.
        /// </summary>
        public static Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> Create(TextReader reader)
        {
            var result = new Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties>(8 );

            CustomLoader(reader, (headers,csv,rowCount) =>
            {
                var key = (Privilege.ArenaPrivilegeNames)Enum.Parse(typeof(Privilege.ArenaPrivilegeNames), csv[0]);
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }
        public static void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// keyPred is tested before construction, so a rejected key costs no object; linePred sees
        /// the built instance. A null predicate accepts every row.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> dict, Predicate<Privilege.ArenaPrivilegeNames> keyPred, Predicate<arenaPrivilegeProperties> linePred = null)
        {
            var key = (Privilege.ArenaPrivilegeNames)Enum.Parse(typeof(Privilege.ArenaPrivilegeNames), csv[0]);
            if (keyPred != null)
            {
                if (!keyPred(key))
                {
                    return;
                }
            }

            var newobj = CreateFrom(csv);
            if (linePred != null)
            {
                if (!linePred(newobj))
                {
                    return;
                }
            }

            dict.Add(key, newobj);
        }


        /// <summary>
        /// When both predicates are null there is nothing to filter by, and null is returned
        /// instead of a dictionary. Otherwise rows come from the resource at cfgfilename through
        /// CreateByMeta.
        /// </summary>
        static Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> CreateByFilter(CsvReader csv, Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> dict, Predicate<Privilege.ArenaPrivilegeNames> keyPred, Predicate<arenaPrivilegeProperties> linePred = null)
        {
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            
            var result = new Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties>();
            CreateByMeta((headers,lineCsv,rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });

            return result;
        }
        /// <summary>
        /// The dictionary is returned as soon as CreateByMeta returns, so it holds rows only if
        /// UseResouce has run the callback by then.
        /// </summary>
        public static Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> Create()
        {
            var result = new Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties>(8 );
            CreateByMeta((headers,csv,rowCount) =>
            {
                var key = (Privilege.ArenaPrivilegeNames)Enum.Parse(typeof(Privilege.ArenaPrivilegeNames), csv[0]);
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
        /// Hands back the current table and clears the field; the next accessor call rebuilds the
        /// table from the resource.
        /// </summary>
        public static Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> UnLoad()
        {
            Dictionary<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties> result = cfgdict;
            cfgdict = null;
            return result;
        }
        /// <summary>
        /// Cached so that repeated LoadAsyn calls reuse one delegate.
        /// </summary>
        static Action loadAction;
        /// <summary>
        /// Runs Load through UIThreadEventMgr.RunNonUITask. The completion callback passes what
        /// result.doIfSomething yields to GameDebug.LogException, then invokes act if it is not
        /// null. Because Load checks cfgdict, calling this while the table exists does not reread
        /// it.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
                loadAction = () => { Load(); };
            UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
            {
                result.doIfSomething((arg) =>
                {
                    GameDebug.LogException(arg);
                });
                act?.Invoke();
            });
        }


        /// <summary>
        /// A key that is not in the table leaves value null, so callers get null both for a missing
        /// key and after a logged exception.
        /// </summary>
        public static arenaPrivilegeProperties GetByKey(Privilege.ArenaPrivilegeNames key)
        {
            Load();
            try
            {
                arenaPrivilegeProperties value;
                cfgdict.TryGetValue(key, out value);
                return value;
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }

        /// <summary>
        /// The result is whatever the Filter extension returns for the loaded dictionary; an
        /// exception is logged and null is returned.
        /// </summary>
        public static IEnumerable<KeyValuePair<Privilege.ArenaPrivilegeNames,arenaPrivilegeProperties>> Get( Predicate<KeyValuePair<Privilege.ArenaPrivilegeNames, arenaPrivilegeProperties>> match)
        {
            Load();
            try
            {
                return cfgdict.Filter(match);
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns the dictionary's own key collection, not a copy; after UnLoad it still refers to
        /// the discarded dictionary.
        /// </summary>
        public static IEnumerable<Privilege.ArenaPrivilegeNames> Keys()
        {
            Load();
            try
            {
                return cfgdict.Keys;
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }

        public static IEnumerable<arenaPrivilegeProperties> Values()
        {
            Load();
            try
            {
                return cfgdict.Values;
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }
        
        
         public string getBuyTip() {
                return buyTip;
            }
        
          public string getNomoreTip() {
                return nomoreTip;
            }
        
          public string getEnableTip() {
                return enableTip;
            }
        
    }//end of class arenaPrivilegeProperties

} // namespace CONFIG_Privilege

namespace ConfigHelper
{
    /// <summary>
    /// Adapts the static class to ConfigController: name is the resource path, and UnLoad discards
    /// the dictionary that arenaPrivilegeProperties.UnLoad returns.
    /// </summary>
    class PrivilegearenaPrivilegePropertiesController:ConfigController
    {
        public override void Load()
        {
            CONFIG_Privilege.arenaPrivilegeProperties.Load();
        }

        public override void UnLoad()
        {
            CONFIG_Privilege.arenaPrivilegeProperties.UnLoad();
        }

        public override string name { get{ return CONFIG_Privilege.arenaPrivilegeProperties.cfgfilename ; }}
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_Privilege.arenaPrivilegeProperties.CreateByMeta(configName, oneLine);
        }
    }
}
