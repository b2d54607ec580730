/*
 * Loads the FettersBaseCfg CSV table into a static dictionary keyed by the first column, and
 * serves lookups from it. Rows come from a CsvReader, where fields are read by column position, or
 * from Adapter sources, where fields are read by header name. Every public lookup calls Load
 * first, so the first lookup builds the table on the calling thread unless LoadAsyn has already
 * built it. UnLoad clears the dictionary, and the next lookup reads the file again. The
 * ConfigHelper controller at the end passes the generic ConfigController calls on to these static
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Common;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;
#pragma warning disable 1591,0168,0219
namespace CONFIG_HeroFetters
{
    public class FettersBaseCfg : Common.MachineBase
    {
        /// <summary>
        /// The resource path that the parameterless CreateByMeta, Create and Load read; the
        /// controller's name property returns the same literal.
        /// </summary>
        public const string cfgfilename = "Assets/Config/HeroFetters/FettersBaseCfg.csv";
        public readonly int fettersId;
        public readonly int heroModelId;
        public readonly string fettersName;
        public readonly string fettersDesc;
        public readonly string fettersIcon;
        public readonly string fettersConditions;
        public readonly string fettersHeroId;
        /// <summary>
        /// Null until a Load overload succeeds and null again after UnLoad; each Load overload
        /// checks it, so a table already loaded is never rebuilt.
        /// </summary>
        private static Dictionary<string, FettersBaseCfg> cfgdict;
        /// <summary>
        /// csv字段顺序:
        /// key --> key
        /// Remarks --> Remarks
        /// fettersId --> fettersId
        /// heroModelId --> heroModelId
        /// fettersName --> fettersName
        /// fettersDesc --> fettersDesc
        /// fettersIcon --> fettersIcon
        /// fettersConditions --> fettersConditions
        /// fettersHeroId --> fettersHeroId
        /// </summary>
        private FettersBaseCfg(CsvReader csv)
        {
            // Columns are taken by position: 0 is the key and 1 is Remarks, so neither is stored.
            // A cell that is empty or not an integer leaves the field at 0.
            int.TryParse(csv[2], out  fettersId);
            int.TryParse(csv[3], out  heroModelId);
            fettersName = csv[4];
            fettersDesc = csv[5];
            fettersIcon = csv[6];
            fettersConditions = csv[7];
            fettersHeroId = csv[8];
            // Runs after every field is assigned.
            this.WhenConstructed();
        }
        /// <summary>
        /// Reads fields by the names in Headers rather than by position, so Adapter sources work
        /// whatever their column order.
        /// </summary>
        public FettersBaseCfg(ConfigHelper.Adapter adapter)
        {
            string[] headers = Headers;
            adapter.tryGetFieldValue<int>(headers[2], out fettersId);
            adapter.tryGetFieldValue<int>(headers[3], out heroModelId);
            fettersName = adapter.getFieldValue(headers[4]);
            fettersDesc = adapter.getFieldValue(headers[5]);
            fettersIcon = adapter.getFieldValue(headers[6]);
            fettersConditions = adapter.getFieldValue(headers[7]);
            fettersHeroId = adapter.getFieldValue(headers[8]);
            this.WhenConstructed();
        }
        static FettersBaseCfg()
        {
        }
        public static string[] Headers
        {
            get
            {
                // A new array is built on every access, so callers cannot change the shared header
                // list.
                return new string[] { "key", "Remarks", "fettersId", "heroModelId", "fettersName", "fettersDesc", "fettersIcon", "fettersConditions", "fettersHeroId" };
            }
        }
        //load from dictionary strings
        public static void Load(IEnumerable<Adapter> sources)
        {
            // Builds the dictionary only once. A duplicate key from Adapter sources makes
            // Dictionary.Add throw out of Create, which leaves cfgdict null for the next call to
            // retry.
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        	public static Dictionary<string, CONFIG_HeroFetters. FettersBaseCfg> Create(IEnumerable<Adapter> sources)
        	{
            Dictionary<string, CONFIG_HeroFetters. FettersBaseCfg> dict = new Dictionary<string, CONFIG_HeroFetters. FettersBaseCfg>();
            foreach(var o in sources)
            {
                // Unlike the CSV path, the key comes from the field named "key" rather than from
                // column 0.
                string key = o.getFieldValue("key");
                dict.Add(key, new CONFIG_HeroFetters.FettersBaseCfg(o));
            }
            return dict;
        }
		
		/// <summary>
		/// Looks up a field by case-insensitive name and casts its boxed value to T. For example,
		/// &lt;int&gt;("FETTERSID") returns true with the id. &lt;long&gt;("fettersId") fails
		/// because a boxed int cannot be unboxed as long, so it returns false and 0. An unknown
		/// name also returns false, with default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName,out T value)
		{
				object fieldValue;
				var result=true;
				if (string.Compare(fieldName,"fettersId",true)==0)
				{
					fieldValue=fettersId;
				}
				else if (string.Compare(fieldName,"heroModelId",true)==0)
				{
					fieldValue=heroModelId;
				}
				else if (string.Compare(fieldName,"fettersName",true)==0)
				{
					fieldValue=fettersName;
				}
				else if (string.Compare(fieldName,"fettersDesc",true)==0)
				{
					fieldValue=fettersDesc;
				}
				else if (string.Compare(fieldName,"fettersIcon",true)==0)
				{
					fieldValue=fettersIcon;
				}
				else if (string.Compare(fieldName,"fettersConditions",true)==0)
				{
					fieldValue=fettersConditions;
				}
				else if (string.Compare(fieldName,"fettersHeroId",true)==0)
				{
					fieldValue=fettersHeroId;
				}
				else
				{
					// Boxing default(T) lets the cast below succeed for an unknown name, so only
					// result marks the failure.
					fieldValue=default(T);
					result=false;
				}
				// A boxed value can only be cast back to its exact type, so any mismatch between T
				// and the field's type ends here with default(T).
				try
				{
					value=(T)fieldValue;
				}
				catch(System.Exception)
				{
					T def;
					def=default(T);
					value=def;
					result=false;
				}
				return result;
		}
        private static FettersBaseCfg CreateFrom(CsvReader csv)
        {
            return new FettersBaseCfg(csv);
        }

        /// <summary>
        /// Calls oneLine once for each data row, with a row count starting at 1 that excludes the
        /// header line. An exception from one row is logged with that row number and the value in
        /// column 0, and reading continues. So a duplicate key drops only the later row, and the
        /// first stays in the table.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // With ReplaceByEmpty, a short row gives empty strings for its missing columns instead
            // of throwing, so the TryParse calls leave those ints at 0.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                ++rowCount;
                try
                {
                    oneLine(headers, csv, rowCount);
                }
                catch (System.Exception ex)
                {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }

        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            // A null callback returns before the resource is touched.
            if (oneLine == null)
            {
                return;
            }
            // AutoConfigMgr supplies a TextReader for configName, and every row is then passed on
            // through CustomLoader.
            AutoConfigMgr.UseResouce(configName,(reader)=>{
                CustomLoader(reader, oneLine);
            });
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// The true argument tells CsvReader that the first line holds headers. Errors outside the
        /// per-row handler, such as a malformed header, are logged and swallowed, so callers get
        /// whatever rows were collected before the error.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }

        public static Dictionary<string, FettersBaseCfg> Create(TextReader reader)
        {
            // 50 is only the starting capacity; the dictionary grows past it.
            Dictionary<string, FettersBaseCfg> result = new Dictionary<string, FettersBaseCfg>(50);
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                string key = csv[0];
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
        /// keyPred runs before the row is parsed, so a rejected key never constructs an object.
        /// linePred runs on the built object. A null predicate accepts everything.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<string, FettersBaseCfg> dict,
                                          Predicate<string> keyPred,
                                          Predicate<FettersBaseCfg> linePred = null)
        {
            string key = csv[0];
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            FettersBaseCfg cfg = CreateFrom(csv);
            if (linePred != null && !linePred(cfg))
            {
                return;
            }
            dict.Add(key, cfg);
        }

        /// <summary>
        /// Get filtered FettersBaseCfg dict
        /// </summary>
        /// <param name="csv">csv</param>
        /// <param name="dict">dict</param>
        /// <param name="keyPred">key predicate</param>
        /// <param name="linePred">line predicate</param>
        /// <returns></returns>
        private static Dictionary<string, FettersBaseCfg> CreateByFilter(CsvReader csv, Dictionary<string, FettersBaseCfg> dict,
                                                           Predicate<string> keyPred,
                                                           Predicate<FettersBaseCfg> linePred = null)
        {
            // With no filter at all, the result is null rather than a full table.
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            Dictionary<string, FettersBaseCfg> result = new Dictionary<string, FettersBaseCfg>();

            // Reads the file at cfgfilename afresh, not the cached cfgdict, so it works whether or
            // not Load has run.
            CreateByMeta((headers, lineCsv, rowCOunt) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        /// <summary>
        /// Create the FettersBaseCfg dict
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, FettersBaseCfg> Create()
        {
            Dictionary<string, FettersBaseCfg> result = new Dictionary<string, FettersBaseCfg>(50);
            CreateByMeta((headers, csv, rowCount) =>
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
        /// Returns the discarded dictionary, which is null if nothing was loaded.
        /// </summary>
        public static Dictionary<string, FettersBaseCfg> UnLoad()
        {
            Dictionary<string, FettersBaseCfg> tmp = cfgdict;
            cfgdict = null;
            return tmp;
        }

		/// <summary>
		/// Built once and reused by every LoadAsyn call.
		/// </summary>
		static Action loadAction;
        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
            {
                loadAction = () =>
                {
                    Load();
                };
            }
            // Load runs off the UI thread. The completion callback passes anything carried by
            // result to GameDebug.LogException through doIfSomething, then calls act, so act runs
            // even when loading failed.
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
            {
                result.doIfSomething((arg) =>
                {
                    GameDebug.LogException(arg);
                });
                if (act != null)
                {
                    act();
                }
            });
        }
        public static FettersBaseCfg GetByKey(string key)
        {
            // Loads on demand, so the first lookup after UnLoad reads the file again.
            Load();
            try
            {
                // A null key would make TryGetValue throw, so it returns null first; a missing key
                // also gives null.
                if (key == null)
                {
                    return null;
                }
                FettersBaseCfg ret = null;
                cfgdict.TryGetValue(key, out ret);
                return ret;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

		public static IEnumerable<KeyValuePair<string,FettersBaseCfg>> Get(Predicate<KeyValuePair<string,FettersBaseCfg>> match)
        {
            Load();
            try
            {
                // Returns whatever cfgdict.Filter yields for the predicate.
                return cfgdict.Filter(match);
            }
            catch (System.Exception ex)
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
                // Returns the dictionary's own key collection. After UnLoad and a reload it still
                // refers to the old dictionary.
                return cfgdict.Keys;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<FettersBaseCfg> Values()
        {
            Load();
            try
            {
                return cfgdict.Values;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
    }
}
namespace ConfigHelper{
    /// <summary>
    /// Lets generic config management load, unload and read this table by name without knowing its
    /// type.
    /// </summary>
    class HeroFettersFettersBaseCfgController : ConfigController
    {
        public HeroFettersFettersBaseCfgController()
            : base()
        {
        }

        public override void Load()
        {
            CONFIG_HeroFetters.FettersBaseCfg.Load();
        }

        public override void UnLoad()
        {
            // The dictionary returned by UnLoad is discarded.
            CONFIG_HeroFetters.FettersBaseCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                return "Assets/Config/HeroFetters/FettersBaseCfg.csv";
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_HeroFetters.FettersBaseCfg.CreateByMeta(configName, oneLine);
        }
    }
}
