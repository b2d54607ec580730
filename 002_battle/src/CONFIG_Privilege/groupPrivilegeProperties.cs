/*
 * Loads hero-privilege tip texts from a CSV config into a static dictionary keyed by
 * Privilege.GroupPrivilegeNames and answers lookups from it. CSV rows reach the private
 * constructor through CreateByMeta or CustomLoader and then CreateByLine, which runs a per-row
 * callback; the adapter path builds entries through the public constructor instead. The static
 * cfgdict is shared by every loader and lookup: each Load overload fills it only while it is null,
 * every lookup calls Load first, and UnLoad clears it so the next call reloads. The controller at
 * the end forwards a config manager's Load, UnLoad and CreateByMeta calls to these statics.
 */
#pragma warning disable 0219, 1591

namespace CONFIG_Privilege {
using ConfigHelper;

using Common;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Collections.Generic;

using FP;

	public class groupPrivilegeProperties : MachineBase, IPrivilegeProperty { 

		public const string cfgfilename = "Assets/Config/Privilege/groupPrivilegeProperties.csv";

		/// <summary>
		/// Null until the first Load and again after UnLoad; that null check is what turns repeated
		/// Load calls into no-ops.
		/// </summary>
		static Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> cfgdict;

		/// <summary>
		/// Built on the first LoadAsyn call and reused after that, so every later call hands the
		/// same delegate to the task runner.
		/// </summary>
		static Action loadAction;

		/// <summary>
		/// Reads columns by position: 0 is the enum name, 3 to 5 are the three tips, and columns 1
		/// and 2 (Remarks, threshold) are skipped. Enum.Parse throws on a name that is not in the
		/// enum, and the row loop catches and logs that.
		/// </summary>
		groupPrivilegeProperties(CsvReader csv)
		{
			this.name = (Privilege.GroupPrivilegeNames)Enum.Parse(typeof(Privilege.GroupPrivilegeNames), csv[0]);
			this.buyTip = csv[3];
			this.nomoreTip = csv[4];
			this.enableTip = csv[5];
			this.WhenConstructed();
		}
        public groupPrivilegeProperties(ConfigHelper.Adapter adapter)
        {
            var headers = Headers;
            // Header 0 is "name", from which Create(IEnumerable) takes the dictionary key too.
            this.name = adapter.getFieldValue<Privilege.GroupPrivilegeNames>(headers[0]);
            this.buyTip = adapter.getFieldValue(headers[3]);
            this.nomoreTip = adapter.getFieldValue(headers[4]);
            this.enableTip = adapter.getFieldValue(headers[5]);
            this.WhenConstructed();
        }
		/// <summary>
		/// A new array is built on each get, so changes to the returned array never reach other
		/// callers; the order must match the column positions the CSV constructor reads.
		/// </summary>
		public static string[] Headers {
			get {
				return new string[] {
					"name",
					"Remarks",
					"threshold",
					"buyTip",
					"nomoreTip",
					"enableTip"
				};
			}
		}


        /// <summary>
        /// Fills cfgdict from adapters only when nothing is loaded yet; once any overload has
        /// loaded, later sources are ignored until UnLoad.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                
                // Runs only on the first fill, after cfgdict is assigned.
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties>();
            foreach (var source in sources)
            {
                 var name = source.getFieldValue<Privilege.GroupPrivilegeNames>(Headers[0]);
                 // Dictionary.Add throws on a repeated name, and nothing in this loop catches it,
                 // so the exception leaves the call.
                 dict.Add(name, new groupPrivilegeProperties(source));
            }
            return dict;
        }

        /// <summary>
        /// Matches fieldName case-insensitively, so "BUYTIP" selects buyTip; Remarks and threshold
        /// are not stored and give false. An unknown name yields default(T) and false, and so does
        /// a failed cast, e.g. asking for buyTip with T = int.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object objValue;
            bool bRes = true;
            if (string.Compare(fieldName, "name", true) == 0)
                objValue = name;
            else if (string.Compare(fieldName, "buyTip", true) == 0)
                objValue = buyTip;
            else if (string.Compare(fieldName, "nomoreTip", true) == 0)
                objValue = nomoreTip;
            else if (string.Compare(fieldName, "enableTip", true) == 0)
                objValue = enableTip;
            else
            {
                objValue = default(T);
                bRes = false;
            }

            // For an unknown field objValue is a boxed default(T), so this cast succeeds and only
            // the earlier false marks the miss.
            try
            {
                value = (T)objValue;
            }
            catch (Exception)
            {
                value = default(T);
                bRes = false;
            }
            return bRes;
        }


        // 数据读取并构造资源
        static groupPrivilegeProperties CreateFrom(CsvReader csv)
        {
            return new CONFIG_Privilege.groupPrivilegeProperties(csv);
        }

        /// <summary>
        /// rowCount counts data rows from 1, because the reader has already consumed the header
        /// row. A row whose callback throws (an unknown enum name or a duplicate key) is logged
        /// with its first column and row number, and the loop goes on, so one bad row drops only
        /// itself.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // With ReplaceByNull a short row yields null for its missing columns instead of
            // throwing, so a row without tip columns loads with null tips.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            var headers = csv.GetFieldHeaders();
		    while(csv.ReadNextRecord())
		    {
			    ++rowCount;
			    try{
                    oneLine(headers, csv, rowCount);
		        }catch(Exception ex){
			        GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
		        }
		    }
        }
        /// <summary>
        /// 通过元数据文件读取、打开文件
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            // A null callback returns before the resource is opened.
            if (oneLine == null)
                return;
            // Whatever TextReader UseResouce supplies is handed to CustomLoader, which parses it
            // with the given callback.
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => { CustomLoader(reader, oneLine); });
        }
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }
		/// <summary>
		/// The true argument makes CsvReader treat the first line as headers. Any failure while
		/// creating or reading the CSV is logged and swallowed, so callers keep whatever rows were
		/// added before it.
		/// </summary>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }catch(Exception ex){
                GameDebug.LogException(ex);
            }
		}

        /// <summary>
        /// Builds a fresh dictionary from the given reader without touching cfgdict; 6 is only an
        /// initial capacity.
        /// </summary>
        public static Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> Create(System.IO.TextReader reader)
		{
            var result = new Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties>(6);
            CustomLoader(reader, (headers, csv, rowCount)=>{
                var name = Enum.Parse(typeof(Privilege.GroupPrivilegeNames), csv[0]);
                result.Add((Privilege.GroupPrivilegeNames)name, CreateFrom(csv));
            });
			return result;
		}

		public static void Load(System.IO.TextReader reader)
		{
			if(null == cfgdict)
			{
				cfgdict = Create(reader);

				OnDictionaryCreated.DoOnceNull(); //this can be null
			}
		}

        /// <summary>
        /// keyPred runs before the entry is built, so a rejected key skips construction, while
        /// linePred sees the built entry; a null predicate accepts everything.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> dict,
            Predicate<Privilege.GroupPrivilegeNames> keyPred, Predicate<groupPrivilegeProperties> linePred = null)
        {
            var key = (Privilege.GroupPrivilegeNames)Enum.Parse(typeof(Privilege.GroupPrivilegeNames), csv[0]);
            if (keyPred != null && !keyPred(key))
                return ;
            var value = CreateFrom(csv);
            if (linePred != null && !linePred(value))
                return;
            dict.Add(key, value);
        }
        /// <summary>
        /// Returns null when both predicates are null; otherwise it reads cfgfilename through
        /// CreateByMeta and keeps only the rows that pass both predicates.
        /// </summary>
        static Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> CreateByFilter(CsvReader csv, Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> dict,
            Predicate<Privilege.GroupPrivilegeNames> keyPred, Predicate<groupPrivilegeProperties> linePred = null)
        {
            if (keyPred == null && linePred == null)
                return null;
            var result = new Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties>();
            CreateByMeta((headers, lineCsv, rowCount)=>{
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        /// <summary>
        /// Reads cfgfilename into a new dictionary; 6 is just a starting size.
        /// </summary>
        public static Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> Create()
        {
            var result = new Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties>(6);
            CreateByMeta((headers, csv, rowCount) =>
            {
                var name = Enum.Parse(typeof(Privilege.GroupPrivilegeNames), csv[0]);
                result.Add((Privilege.GroupPrivilegeNames)name, CreateFrom(csv));
            });
            return result;
        }

        /// <summary>
        /// Every lookup calls this, so the first lookup triggers the file read.
        /// </summary>
        public static void Load()
		{
			if(null == cfgdict)
			{
				cfgdict = Create();

				OnDictionaryCreated.DoOnceNull(); //this can be null
			}
		}

        /// <summary>
        /// Hands back the dictionary it held (null if nothing was loaded) so a caller can keep
        /// using it; the next lookup reloads from the file.
        /// </summary>
        public static Dictionary<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> UnLoad()
        {
            var olddict = cfgdict;
            cfgdict = null;
            return olddict;
        }

		/// <summary>
		/// The completion callback logs any exception carried in result, then calls act whether or
		/// not loading succeeded; a null act is skipped.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if(null == loadAction)
			{
				loadAction = ()=>
				{
					Load();
				};
			}

			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result=> { 
				result.doIfSomething((arg)=>{ 
					GameDebug.LogException(arg); //在这里处理异常
				});
				
				if(null != act)
				{
					act();
				}
			});
		}


		/// <summary>
		/// Returns null for a key with no row, because TryGetValue leaves temp at null.
		/// </summary>
		public static groupPrivilegeProperties GetByKey(Privilege.GroupPrivilegeNames key)
		{
			Load();
			
			try
			{
				groupPrivilegeProperties temp;
				cfgdict.TryGetValue(key, out temp);
				return temp;
			}catch(Exception ex){
				GameDebug.LogException(ex);
				return null;
			}
		}

		
		/// <summary>
		/// Filters the loaded pairs with match through the Filter extension; any exception is
		/// logged and null returned.
		/// </summary>
		public static IEnumerable<KeyValuePair<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> > Get(Predicate<KeyValuePair<Privilege.GroupPrivilegeNames, groupPrivilegeProperties> > match )
		{
		    Load();
			
			try
			{
				return cfgdict.Filter(match);
			}catch(Exception ex){
				GameDebug.LogException(ex);
				return null;
			}
		}

		/// <summary>
		/// Returns the dictionary's live key collection, so it reflects later changes to that
		/// dictionary, and after UnLoad it still views the old one.
		/// </summary>
		public static IEnumerable<Privilege.GroupPrivilegeNames> Keys()
		{
		    Load();
				
			try
			{
				return cfgdict.Keys;
			}catch(Exception ex){
				GameDebug.LogException(ex);
				return null;
			}
		}

        /// <summary>
        /// Like Keys, this returns a live view of the loaded entries.
        /// </summary>
        public static IEnumerable<groupPrivilegeProperties> Values()
        {
            Load();

            try
            {
                return cfgdict.Values;
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }


        /// <summary>
        /// The three getters return the readonly fields, which are null when the CSV row lacked
        /// that column.
        /// </summary>
        public string getBuyTip()
        {
            return buyTip;
        }


        public string getNomoreTip()
        {
            return nomoreTip;
        }


        public string getEnableTip()
        {
            return enableTip;
        }








    #region 成员变量
    /// <summary>
    /// 权限名
    /// </summary>
    public readonly Privilege.GroupPrivilegeNames name;
    /// <summary>
    /// 购买提示文字
    /// </summary>
    public readonly string buyTip;
    /// <summary>
    /// 无次数限制文字
    /// </summary>
    public readonly string nomoreTip;
    /// <summary>
    /// 获得提示文字
    /// </summary>
    public readonly string enableTip;
    #endregion
	} // POCO CLASS
} // namespace 
namespace ConfigHelper 
{
    using System;
    using LumenWorks.Framework.IO.Csv;
    using CONFIG_Privilege;
    /// <summary>
    /// Lets the ConfigHelper controller machinery drive this class: Load and UnLoad forward to the
    /// statics (UnLoad drops the returned dictionary), and name repeats the path in cfgfilename.
    /// </summary>
    internal class PrivilegegroupPrivilegePropertiesController : ConfigHelper.ConfigController
    {
        public override void Load()
        {
            groupPrivilegeProperties.Load();
        }

        public override void UnLoad()
        {
            groupPrivilegeProperties.UnLoad();
        }

        public override string name
        {
            get
            {
                return @"Assets/Config/Privilege/groupPrivilegeProperties.csv";
            }
        }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            groupPrivilegeProperties.CreateByMeta(configName, oneLine);
        }
    }
}
#pragma warning restore 
