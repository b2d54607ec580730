/*
 * Loads hero-privilege tip texts from a CSV config into a static dictionary keyed by
 * Privilege.HeroPrivilegeNames and serves lookups from it. Each CSV row passes through
 * CreateByMeta or CustomLoader to CreateByLine, which hands it to a callback that builds an entry
 * with the private constructor; adapters build entries through the public constructor instead. All
 * loaders and lookups share the static cfgdict: a Load overload fills it only while it is null,
 * every lookup calls Load first, and UnLoad resets it so the next lookup reloads. The controller
 * below lets a config manager drive Load, UnLoad and CreateByMeta.
 */
#pragma warning disable 0219, 1591

namespace CONFIG_Privilege {
using ConfigHelper;

using Common;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Collections.Generic;

using FP;

	public class heroPrivilegeProperties : MachineBase, IPrivilegeProperty { 

		public const string cfgfilename = "Assets/Config/Privilege/heroPrivilegeProperties.csv";

		/// <summary>
		/// Stays null until the first Load and returns to null on UnLoad; that is the only signal
		/// the Load overloads check.
		/// </summary>
		static Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> cfgdict;

		/// <summary>
		/// Created once on the first LoadAsyn call; every later call reuses the same delegate.
		/// </summary>
		static Action loadAction;

		/// <summary>
		/// Takes fields by column index: 0 is the enum name and 3, 4 and 5 are the tips, while 1
		/// and 2 (Remarks, threshold) are not kept. An unlisted name makes Enum.Parse throw, and
		/// CreateByLine logs that and skips the row.
		/// </summary>
		heroPrivilegeProperties(CsvReader csv)
		{
			this.name = (Privilege.HeroPrivilegeNames)Enum.Parse(typeof(Privilege.HeroPrivilegeNames), csv[0]);
			this.buyTip = csv[3];
			this.nomoreTip = csv[4];
			this.enableTip = csv[5];
			this.WhenConstructed();
		}
        public heroPrivilegeProperties(ConfigHelper.Adapter adapter)
        {
            var headers = Headers;
            // The name comes from the "name" header, which Create(IEnumerable) keys the entry by too.
            this.name = adapter.getFieldValue<Privilege.HeroPrivilegeNames>(headers[0]);
            this.buyTip = adapter.getFieldValue(headers[3]);
            this.nomoreTip = adapter.getFieldValue(headers[4]);
            this.enableTip = adapter.getFieldValue(headers[5]);
            this.WhenConstructed();
        }
		/// <summary>
		/// Builds a new array on every get; its order has to agree with the indexes the CSV
		/// constructor reads.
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
        /// Only the first load from any source wins; once cfgdict is set, these adapters are
        /// ignored until UnLoad.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                
                // Called only when cfgdict was just filled, after the assignment.
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties>();
            foreach (var source in sources)
            {
                 var name = source.getFieldValue<Privilege.HeroPrivilegeNames>(Headers[0]);
                 // A second adapter with the same name makes Add throw, and that exception leaves
                 // this method.
                 dict.Add(name, new heroPrivilegeProperties(source));
            }
            return dict;
        }

        /// <summary>
        /// The field name is compared ignoring case, so "enabletip" finds enableTip; Remarks and
        /// threshold are not stored and give false. Both an unknown name and a failed cast, e.g.
        /// reading name with T = string, give default(T) and false.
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

            // When no field matched, objValue is already default(T), so this cast cannot fail and
            // the result stays false.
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
        static heroPrivilegeProperties CreateFrom(CsvReader csv)
        {
            return new CONFIG_Privilege.heroPrivilegeProperties(csv);
        }

        /// <summary>
        /// Data rows are counted from 1 because the header row is read first. If the callback
        /// throws for a row, for instance through a duplicate key or an unknown name, the error is
        /// logged with that row's number and first column and reading continues with the next row.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Missing trailing columns come back as null rather than raising an error, so their
            // tip fields stay null.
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
            // Returns without opening the resource when there is no callback.
            if (oneLine == null)
                return;
            // The reader that UseResouce provides goes to CustomLoader together with the callback.
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => { CustomLoader(reader, oneLine); });
        }
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }
		/// <summary>
		/// CsvReader is told the first line is a header row. Exceptions from building or reading it
		/// are logged, not rethrown, so a result dictionary keeps the rows read before the failure.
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
        /// Fills a new dictionary from the reader and leaves cfgdict alone; 8 only sets the initial
        /// capacity.
        /// </summary>
        public static Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> Create(System.IO.TextReader reader)
		{
            var result = new Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties>(8);
            CustomLoader(reader, (headers, csv, rowCount)=>{
                var name = Enum.Parse(typeof(Privilege.HeroPrivilegeNames), csv[0]);
                result.Add((Privilege.HeroPrivilegeNames)name, CreateFrom(csv));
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
        /// Rows whose key fails keyPred are skipped before an entry is constructed; linePred then
        /// judges the built entry; null predicates let every row through.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> dict,
            Predicate<Privilege.HeroPrivilegeNames> keyPred, Predicate<heroPrivilegeProperties> linePred = null)
        {
            var key = (Privilege.HeroPrivilegeNames)Enum.Parse(typeof(Privilege.HeroPrivilegeNames), csv[0]);
            if (keyPred != null && !keyPred(key))
                return ;
            var value = CreateFrom(csv);
            if (linePred != null && !linePred(value))
                return;
            dict.Add(key, value);
        }
        /// <summary>
        /// Gives null when there are no predicates; otherwise it reads cfgfilename and keeps the
        /// rows that pass both predicates.
        /// </summary>
        static Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> CreateByFilter(CsvReader csv, Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> dict,
            Predicate<Privilege.HeroPrivilegeNames> keyPred, Predicate<heroPrivilegeProperties> linePred = null)
        {
            if (keyPred == null && linePred == null)
                return null;
            var result = new Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties>();
            CreateByMeta((headers, lineCsv, rowCount)=>{
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }

        /// <summary>
        /// Reads cfgfilename into a new dictionary sized for 8 entries at the start.
        /// </summary>
        public static Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> Create()
        {
            var result = new Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties>(8);
            CreateByMeta((headers, csv, rowCount) =>
            {
                var name = Enum.Parse(typeof(Privilege.HeroPrivilegeNames), csv[0]);
                result.Add((Privilege.HeroPrivilegeNames)name, CreateFrom(csv));
            });
            return result;
        }

        /// <summary>
        /// Lookups call this first, so the file is read lazily on the first lookup.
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
        /// The previous dictionary is returned, or null if none was loaded; the next lookup reads
        /// the file again.
        /// </summary>
        public static Dictionary<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> UnLoad()
        {
            var olddict = cfgdict;
            cfgdict = null;
            return olddict;
        }

		/// <summary>
		/// After the task ends the callback logs any exception found in result and then runs act
		/// whether or not the load succeeded; a null act is not run.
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
		/// A key with no row gives null, since TryGetValue sets temp to null.
		/// </summary>
		public static heroPrivilegeProperties GetByKey(Privilege.HeroPrivilegeNames key)
		{
			Load();
			
			try
			{
				heroPrivilegeProperties temp;
				cfgdict.TryGetValue(key, out temp);
				return temp;
			}catch(Exception ex){
				GameDebug.LogException(ex);
				return null;
			}
		}

		
		/// <summary>
		/// Applies match through the Filter extension on the loaded pairs; on an exception it logs
		/// and returns null.
		/// </summary>
		public static IEnumerable<KeyValuePair<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> > Get(Predicate<KeyValuePair<Privilege.HeroPrivilegeNames, heroPrivilegeProperties> > match )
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
		/// The returned key collection is a live view of the current dictionary, and it keeps
		/// viewing that dictionary after UnLoad replaces it.
		/// </summary>
		public static IEnumerable<Privilege.HeroPrivilegeNames> Keys()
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
        public static IEnumerable<heroPrivilegeProperties> Values()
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
        /// These accessors return the readonly tip fields, which are null for columns the row did
        /// not have.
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
    public readonly Privilege.HeroPrivilegeNames name;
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
    /// Forwards Load, UnLoad and CreateByMeta from the ConfigHelper controller to the static
    /// members; UnLoad drops the returned dictionary, and name repeats cfgfilename's path.
    /// </summary>
    internal class PrivilegeheroPrivilegePropertiesController : ConfigHelper.ConfigController
    {
        public override void Load()
        {
            heroPrivilegeProperties.Load();
        }

        public override void UnLoad()
        {
            heroPrivilegeProperties.UnLoad();
        }

        public override string name
        {
            get
            {
                return @"Assets/Config/Privilege/heroPrivilegeProperties.csv";
            }
        }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            heroPrivilegeProperties.CreateByMeta(configName, oneLine);
        }
    }
}
#pragma warning restore 
