/*
 * Loads the battleTower constant table from CSV into a static dictionary keyed by the first column
 * and keeps two integer settings per row: a per-floor sweep time and a boss appearance interval.
 * The CSV path reads cells by position and the Adapter path reads them by the names in Headers, so
 * both depend on the column order listed there. Every accessor triggers a one-time Load that
 * caches the dictionary in cfgdict until UnLoad. Per-row errors are logged and skipped, so a bad
 * row never stops the rest of the file from loading.
 */
using System;
using System.Collections.Generic;

using LumenWorks.Framework.IO.Csv;
using Common;
using ConfigHelper;
using FP;
using MultiTasks;
using System.IO;
	
namespace CONFIG_battleTower
{
	//常量配置
	//	***********Class******
	public class BattleTowerConfigCfg : MachineBase
	{
		/// <summary>
		/// Path used by the parameterless CreateByMeta. The controller's name property repeats the
		/// same literal.
		/// </summary>
		public const string cfgfilename = @"Assets/Config/battleTower/BattleTowerConfigCfg.csv"; 
		/// <summary>
		/// Null until Load succeeds and again after UnLoad. Every accessor checks this indirectly
		/// by calling Load.
		/// </summary>
		static Dictionary<string,BattleTowerConfigCfg> cfgdict;
		static Action loadAction;
		/// <summary>
		/// Parsed from column 3. It stays 0 when the cell is missing (read as null), blank or not
		/// an integer, because int.TryParse writes 0 on failure.
		/// </summary>
		public readonly int theSweepTime4PerFloor;
		//第一层BOSS到回头出现得差异时间，及波BOSS出现相距分钟时间
		public readonly int bossShowTime;
		
		/// <summary>
		/// Reads cells by position, so indexes 3 and 6 assume the file's columns follow the order
		/// of Headers. The other columns in the file are not kept.
		/// </summary>
		private BattleTowerConfigCfg(CsvReader csv)
		{
            int.TryParse(csv[3], out theSweepTime4PerFloor);
			int.TryParse(csv[6], out bossShowTime);
			WhenConstructed();
		}
		
		/// <summary>
		/// Reads the same two values by header name, taken from Headers at indexes 3 and 6, so this
		/// path does not depend on column order in the source.
		/// </summary>
		public BattleTowerConfigCfg(Adapter adapter)
		{
			var headers = Headers;
			adapter.tryGetFieldValue<int>(headers[3], out theSweepTime4PerFloor);
			adapter.tryGetFieldValue<int>(headers[6], out bossShowTime);
			WhenConstructed();
		}
		

		/// <summary>
		/// Both constructors rely on these positions: index 3 is theSweepTime4PerFloor and index 6
		/// is bossShowTime.
		/// </summary>
		public static string[] Headers
		{
			get{
				return new string[]{"key","Remarks","strategyCacheRecordSize","theSweepTime4PerFloor","perPageFriendSize","perDayBossSize","bossShowTime","bossNumInTheSameTime","copperKeyDropIds","silverKeyDropIds","goldKeyDropIds",};
			}
		}
		
		
		/// <summary>
		/// Once a dictionary is cached, further calls with new sources have no effect until UnLoad.
		/// </summary>
		public static void Load(IEnumerable<Adapter> sources)
		{
			if(cfgdict == null)
			{
				cfgdict = Create(sources);
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}

        /// <summary>
        /// Uses the "key" field as the dictionary key. A duplicate key throws out of Add uncaught,
        /// so the whole load fails and cfgdict stays null.
        /// </summary>
        public static Dictionary<string, BattleTowerConfigCfg> Create(IEnumerable<Adapter> sources)
        {
            var retdict = new Dictionary<string, BattleTowerConfigCfg>();
            foreach (var src in sources)
            {
                var key = src.getFieldValue("key");
                retdict.Add(key, new BattleTowerConfigCfg(src));
            }
            return retdict;
        }

        #region utility function & property
        /// <summary>
        /// 通过字段名取字段值
        /// </summary>
        /// <param name="fieldName">Field name. 当且仅当传入的字段名有对应的可读属性(property)时，返回真，取到正确的值,否则返回假</param>
        /// <param name="value">Value，当返回真时，存放所取得的结果</param>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            // Names are compared ignoring case, and the field is boxed before the cast to T.
            // Example: GetByFieldName<int>("BOSSSHOWTIME", out v) returns true with v equal to
            // bossShowTime. GetByFieldName<long> on the same name fails to unbox and returns false
            // with v = 0. An unknown name returns false with default(T).
            object tmpValue;
			bool isOK = true;	
			if (string.Compare(fieldName, "theSweepTime4PerFloor", true) == 0) tmpValue = this.theSweepTime4PerFloor;
			else if (string.Compare(fieldName, "bossShowTime", true) == 0) tmpValue = this.bossShowTime;
			else { tmpValue = default(T); isOK = false;}
            try
            {
                value = (T)tmpValue;
            }
            catch (Exception)
            {
				var defaultValue = default(T);
				value = defaultValue;
				
				isOK = false;
            }
			
			return isOK;
        }
        #endregion


		#region 内部加载接口
		
		static BattleTowerConfigCfg CreateFrom(CsvReader csv)
		{
			return new BattleTowerConfigCfg(csv);
		}
		
		//先不作为公共接口使用
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// Headers are read once before the loop and passed to every callback call. Each record
			// gets a 1-based number excluding the header row.
			var linenumber = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
				++linenumber;
                try
                {
					oneLine(headers, csv, linenumber);
                }
                catch (System.Exception ex)
                {
                    // The first column of the failing record is logged as the key name, together
                    // with its line number.
                    GameDebug.LogException(ex, "key name={1}, line = {0}", linenumber, csv[0]);
                }
            }
			
		}
		/// <summary>
		/// configName picks the resource, so this can run the same callback-based parsing over any
		/// CSV path.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(oneLine == null)
				return;
			AutoConfigMgr.UseResouce(configName, (reader)=>{
				CustomLoader(reader, oneLine);		
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		
		//仅为方便测试用
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				// The true argument tells CsvReader that the first row holds headers.
				// ReplaceByNull makes short rows return null for absent cells instead of throwing.
				using (var csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}					
			}
			catch (System.Exception ex)
			{
                GameDebug.LogException(ex);
			}
		}
		

        public static Dictionary<string, BattleTowerConfigCfg> Create(TextReader reader)
		{
			// Capacity 5 is only an initial size hint, and the dictionary grows past it if the
			// file has more rows.
			var retdict = new Dictionary<string,BattleTowerConfigCfg>(5);
			CustomLoader(reader, (headers,csv,rowCount)=>{
				var key = csv[0];
				retdict.Add(key, CreateFrom(csv));
			});
			return retdict;
		}
		
		//仅为方便测试用
		public static void Load(TextReader reader)
		{
			// Same once-only rule as Load(), but the rows come from the given reader instead of
			// the configured resource.
			if(cfgdict == null)
			{
				cfgdict = Create(reader);
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}
		#endregion
		
		//******************* 按配置文件定义方式修正 *********************
		private static void CreateOneLine(CsvReader csv, Dictionary<string,BattleTowerConfigCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerConfigCfg> linePred = null)
		{
			// keyPred runs before an instance is built, so rows it rejects are never parsed.
			// linePred sees the built instance. A key that passes both but is already present
			// makes Add throw, and CreateByLine logs that.
			var key = csv[0];
			if(keyPred != null && !keyPred(key))
				return;
			var oneline = CreateFrom(csv);
			if(linePred != null && !linePred(oneline))
				return;
			dict.Add(key, oneline);
					
		}
		private static Dictionary<string,BattleTowerConfigCfg> CreateByFilter(CsvReader csv,Dictionary<string,BattleTowerConfigCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerConfigCfg> linePred = null)
		{
			// With no predicate at all the method returns null instead of a full table.
			if(keyPred == null && linePred == null )
				return null;
			var retdict = new Dictionary<string,BattleTowerConfigCfg>();
			CreateByMeta((headers, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, retdict, keyPred, linePred);			
			});
			return retdict;
		}
		//创建这个config的实例
        public static Dictionary<string, BattleTowerConfigCfg> Create()
		{
			// Keys come from column 0 by position, while Create(sources) reads the "key" field by
			// name.
			var retdict = new Dictionary<string,BattleTowerConfigCfg>(5);
			CreateByMeta((headers,csv,rowCount)=>{
				var key = csv[0];
				retdict.Add(key, CreateFrom(csv));
			});
			return retdict;
		}
		
		public static void Load()
		{
			if(cfgdict == null)
			{
				// Loading happens here only when nothing is cached, which keeps repeated accessor
				// calls from re-reading the file.
				cfgdict = Create();
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}

        public static Dictionary<string, BattleTowerConfigCfg> UnLoad()
        {
            var retData = cfgdict;
            // After this, the next GetByKey, Get, Keys or Values call reloads from the resource.
            cfgdict = null;
            return retData;
        }
		static public void LoadAsyn(Action act)
		{
			// The delegate is stored statically, so concurrent or repeated calls share one
			// instance. Load's null check decides whether any reading actually happens.
			if(loadAction == null)
				loadAction = ()=>
				{
					Load();
				};
			UIThreadEventMgr.RunNonUITask(loadAction,(result)=>{
				result.doIfSomething(arg=>{GameDebug.LogException(arg);});
				// act runs after the task finishes even if Load raised an exception, which is only
				// logged.
				if(act != null)
					act();
			});
		}
		
		static public BattleTowerConfigCfg GetByKey(string key)
		{
			// Load runs before the null-key check, so even a null lookup can trigger the first
			// load.
			Load();
			try{
                if(key == null)
                {
                    return null;
                }
				BattleTowerConfigCfg ret;
                // A key that is absent leaves ret null, and that is what is returned.
                cfgdict.TryGetValue(key, out ret);
				return ret;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				return null;
			}
		}
		
		static public IEnumerable<KeyValuePair<string,BattleTowerConfigCfg>> Get(Predicate<KeyValuePair<string,BattleTowerConfigCfg>> match)
		{
			Load();
			IEnumerable<KeyValuePair<string,BattleTowerConfigCfg>> result;
			try{
				// Exceptions from Filter itself are logged and turned into a null result instead
				// of an empty sequence.
				result = cfgdict.Filter(match);
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}
		
		static public IEnumerable<string> Keys()
		{
			Load();
			IEnumerable<string> result;
			try{
				// Returns the key collection of the dictionary cached now, not a copy.
				result = cfgdict.Keys;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}
		
		static public IEnumerable<BattleTowerConfigCfg> Values()
		{
			Load();
			IEnumerable<BattleTowerConfigCfg> result;
			try{
				// Returns the value collection of the dictionary cached now, not a copy.
				result = cfgdict.Values;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}	
		
	}
}
