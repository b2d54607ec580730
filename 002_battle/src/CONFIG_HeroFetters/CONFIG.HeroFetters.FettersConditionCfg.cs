/*
 * Loads the FettersConditionCfg CSV table into a static dictionary keyed by the first column, and
 * answers lookups from it. Rows are built from CsvReader columns by position or from Adapter
 * sources by header name. Each public accessor calls Load first, so the first access reads the
 * file synchronously unless LoadAsyn already has. UnLoad drops the dictionary, and the next access
 * rebuilds it from the file. The controller in ConfigHelper passes the generic ConfigController
 * calls on to these static methods.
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
    public class FettersConditionCfg : Common.MachineBase
    {
        /// <summary>
        /// Read by the parameterless CreateByMeta, Create and Load; the controller's name property
        /// returns the same path.
        /// </summary>
        public const string cfgfilename = "Assets/Config/HeroFetters/FettersConditionCfg.csv";
        public readonly int uniqueId;
        public readonly int conditionId;
        public readonly int conditionLevel;
        public readonly string subConditionId;
        public readonly int nextID;
        public readonly string fettersAttrDesc;
        public readonly string fettersAttrData;
        public readonly string fettersPrecentAttrData;
        /// <summary>
        /// Stays null until a Load overload succeeds and becomes null again after UnLoad; every
        /// Load overload tests it before building.
        /// </summary>
        private static Dictionary<string, FettersConditionCfg> cfgdict;
        /// <summary>
        /// csv字段顺序:
        /// key --> key
        /// Remarks --> Remarks
        /// uniqueId --> uniqueId
        /// conditionId --> conditionId
        /// conditionLevel --> conditionLevel
        /// subConditionId --> subConditionId
        /// nextID --> nextID
        /// fettersAttrDesc --> fettersAttrDesc
        /// fettersAttrData --> fettersAttrData
        /// fettersPrecentAttrData --> fettersPrecentAttrData
        /// subConditionRestrict(ignore) --> subConditionRestrict
        /// subConditionValue(ignore) --> subConditionValue
        /// </summary>
        private FettersConditionCfg(CsvReader csv)
        {
            // Column 0 holds the key and column 1 Remarks, so stored fields start at column 2.
            // Text that is not an integer leaves the field at 0.
            int.TryParse(csv[2], out  uniqueId);
            int.TryParse(csv[3], out  conditionId);
            int.TryParse(csv[4], out  conditionLevel);
            // subConditionId is kept as raw text, not parsed.
            subConditionId = csv[5];
            int.TryParse(csv[6], out  nextID);
            fettersAttrDesc = csv[7];
            fettersAttrData = csv[8];
            // Columns 10 and 11 are listed in Headers but are never read into fields.
            fettersPrecentAttrData = csv[9];
            this.WhenConstructed();
        }
        /// <summary>
        /// Looks fields up by the names at Headers[2] to Headers[9], so Adapter sources do not
        /// depend on column order.
        /// </summary>
        public FettersConditionCfg(ConfigHelper.Adapter adapter)
        {
            string[] headers = Headers;
            adapter.tryGetFieldValue<int>(headers[2], out uniqueId);
            adapter.tryGetFieldValue<int>(headers[3], out conditionId);
            adapter.tryGetFieldValue<int>(headers[4], out conditionLevel);
            subConditionId = adapter.getFieldValue(headers[5]);
            adapter.tryGetFieldValue<int>(headers[6], out nextID);
            fettersAttrDesc = adapter.getFieldValue(headers[7]);
            fettersAttrData = adapter.getFieldValue(headers[8]);
            fettersPrecentAttrData = adapter.getFieldValue(headers[9]);
            this.WhenConstructed();
        }
        static FettersConditionCfg()
        {
        }
        public static string[] Headers
        {
            get
            {
                // Twelve names, two more than the fields read from them. A new array is returned
                // on each access.
                return new string[] { "key", "Remarks", "uniqueId", "conditionId", "conditionLevel", "subConditionId", "nextID", "fettersAttrDesc", "fettersAttrData", "fettersPrecentAttrData", "subConditionRestrict", "subConditionValue" };
            }
        }
        //load from dictionary strings
        public static void Load(IEnumerable<Adapter> sources)
        {
            // Only the first successful call builds the table. A duplicate "key" from Adapter
            // sources throws out of Create, which leaves cfgdict null so a later call tries again.
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        	public static Dictionary<string, CONFIG_HeroFetters. FettersConditionCfg> Create(IEnumerable<Adapter> sources)
        	{
            Dictionary<string, CONFIG_HeroFetters. FettersConditionCfg> dict = new Dictionary<string, CONFIG_HeroFetters. FettersConditionCfg>();
            foreach(var o in sources)
            {
                // Adapter rows take their key from the "key" field instead of column 0.
                string key = o.getFieldValue("key");
                dict.Add(key, new CONFIG_HeroFetters.FettersConditionCfg(o));
            }
            return dict;
        }
		
		/// <summary>
		/// Matches fieldName against the eight stored fields without regard to case, then casts the
		/// boxed value to T. For example, &lt;int&gt;("conditionlevel") returns true with the
		/// level. &lt;string&gt;("nextID") fails the cast from a boxed int, so it returns false and
		/// null. Names of the columns that are never read, such as "subConditionValue", fall to the
		/// unknown branch.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName,out T value)
		{
				object fieldValue;
				var result=true;
				if (string.Compare(fieldName,"uniqueId",true)==0)
				{
					fieldValue=uniqueId;
				}
				else if (string.Compare(fieldName,"conditionId",true)==0)
				{
					fieldValue=conditionId;
				}
				else if (string.Compare(fieldName,"conditionLevel",true)==0)
				{
					fieldValue=conditionLevel;
				}
				else if (string.Compare(fieldName,"subConditionId",true)==0)
				{
					fieldValue=subConditionId;
				}
				else if (string.Compare(fieldName,"nextID",true)==0)
				{
					fieldValue=nextID;
				}
				else if (string.Compare(fieldName,"fettersAttrDesc",true)==0)
				{
					fieldValue=fettersAttrDesc;
				}
				else if (string.Compare(fieldName,"fettersAttrData",true)==0)
				{
					fieldValue=fettersAttrData;
				}
				else if (string.Compare(fieldName,"fettersPrecentAttrData",true)==0)
				{
					fieldValue=fettersPrecentAttrData;
				}
				else
				{
					// default(T) is boxed so the cast below cannot fail here; the false result
					// alone signals the unknown name.
					fieldValue=default(T);
					result=false;
				}
				// Unboxing needs the exact type, so asking for long or string on an int field
				// gives default(T) and false instead of throwing.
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
        private static FettersConditionCfg CreateFrom(CsvReader csv)
        {
            return new FettersConditionCfg(csv);
        }

        /// <summary>
        /// Drives oneLine for each data row, counting from 1 after the header. An exception in one
        /// row is logged with the row count and the row's column 0, and later rows are still read.
        /// So a duplicate key keeps the first row and drops the repeat.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Missing trailing columns become empty strings rather than raising an error, so a row
            // with fewer than ten columns still yields an object with 0 or empty fields.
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
            // A null callback is ignored before any resource is opened.
            if (oneLine == null)
            {
                return;
            }
            // AutoConfigMgr provides a TextReader for the named resource, and every row goes
            // through CustomLoader to oneLine.
            AutoConfigMgr.UseResouce(configName,(reader)=>{
                CustomLoader(reader, oneLine);
            });
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// The reader is wrapped with header parsing on. Any error outside the per-row handler is
        /// logged and not rethrown, so the table may end up with only the rows read before the
        /// failure.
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

        public static Dictionary<string, FettersConditionCfg> Create(TextReader reader)
        {
            // 1258 is only the initial capacity and does not limit the row count.
            Dictionary<string, FettersConditionCfg> result = new Dictionary<string, FettersConditionCfg>(1258);
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                string key = csv[0];
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        /// <summary>
        /// Same one-time guard as the parameterless Load, but reads from the given reader instead
        /// of the resource.
        /// </summary>
        public static void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        /// <summary>
        /// The key filter runs before construction, so rows it rejects are never parsed. The line
        /// filter then sees the finished object. A null filter passes everything.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<string, FettersConditionCfg> dict,
                                          Predicate<string> keyPred,
                                          Predicate<FettersConditionCfg> linePred = null)
        {
            string key = csv[0];
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            FettersConditionCfg cfg = CreateFrom(csv);
            if (linePred != null && !linePred(cfg))
            {
                return;
            }
            dict.Add(key, cfg);
        }

        /// <summary>
        /// Get filtered FettersConditionCfg dict
        /// </summary>
        /// <param name="csv">csv</param>
        /// <param name="dict">dict</param>
        /// <param name="keyPred">key predicate</param>
        /// <param name="linePred">line predicate</param>
        /// <returns></returns>
        private static Dictionary<string, FettersConditionCfg> CreateByFilter(CsvReader csv, Dictionary<string, FettersConditionCfg> dict,
                                                           Predicate<string> keyPred,
                                                           Predicate<FettersConditionCfg> linePred = null)
        {
            // Returns null, not a full table, when neither filter is given.
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            Dictionary<string, FettersConditionCfg> result = new Dictionary<string, FettersConditionCfg>();

            // Reads cfgfilename again rather than using cfgdict, so filtering does not need the
            // table to be loaded.
            CreateByMeta((headers, lineCsv, rowCOunt) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        /// <summary>
        /// Create the FettersConditionCfg dict
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, FettersConditionCfg> Create()
        {
            Dictionary<string, FettersConditionCfg> result = new Dictionary<string, FettersConditionCfg>(1258);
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
        /// Hands back the old dictionary, or null if none was loaded, and clears the cache so the
        /// next accessor reloads.
        /// </summary>
        public static Dictionary<string, FettersConditionCfg> UnLoad()
        {
            Dictionary<string, FettersConditionCfg> tmp = cfgdict;
            cfgdict = null;
            return tmp;
        }

		/// <summary>
		/// One shared delegate, created on the first LoadAsyn call.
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
            // The load runs as a non-UI task. Its completion callback logs anything carried by
            // result through doIfSomething, then calls act whether or not the load succeeded.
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
        public static FettersConditionCfg GetByKey(string key)
        {
            // Triggers the load if needed, so the first lookup may read the whole file.
            Load();
            try
            {
                // Guards the TryGetValue call, which throws on a null key. Unknown keys also
                // return null.
                if (key == null)
                {
                    return null;
                }
                FettersConditionCfg ret = null;
                cfgdict.TryGetValue(key, out ret);
                return ret;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

		public static IEnumerable<KeyValuePair<string,FettersConditionCfg>> Get(Predicate<KeyValuePair<string,FettersConditionCfg>> match)
        {
            Load();
            try
            {
                // The result is whatever the Filter extension yields for match over cfgdict.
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
                return cfgdict.Keys;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<FettersConditionCfg> Values()
        {
            Load();
            try
            {
                // The dictionary's own value collection is returned. After UnLoad and a reload it
                // still points at the old table.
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
    /// Gives generic config management name-based Load, UnLoad and CreateByMeta access to this
    /// table.
    /// </summary>
    class HeroFettersFettersConditionCfgController : ConfigController
    {
        public HeroFettersFettersConditionCfgController()
            : base()
        {
        }

        public override void Load()
        {
            CONFIG_HeroFetters.FettersConditionCfg.Load();
        }

        public override void UnLoad()
        {
            // The dictionary returned by UnLoad is not kept.
            CONFIG_HeroFetters.FettersConditionCfg.UnLoad();
        }

        public override string name
        {
            get
            {
                return "Assets/Config/HeroFetters/FettersConditionCfg.csv";
            }
        }

        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_HeroFetters.FettersConditionCfg.CreateByMeta(configName, oneLine);
        }
    }
}
