/*
 * Loads per-floor battleTower settings from CSV into a static dictionary keyed by the first
 * column, keeping the floor number, group id and enemy text for each row. Rows come either from
 * the configured CSV, read by column position, or from Adapter rows, read by the names in Headers.
 * Every lookup first calls Load, which fills the cache in cfgdict once, and UnLoad empties it so
 * the next lookup reloads. Failures on single rows are logged and those rows skipped, while the
 * remaining rows still load.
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
	//	***********Class******
	public class BattleTowerFloorCfg : MachineBase
	{
		public const string cfgfilename = @"Assets/Config/battleTower/BattleTowerFloorCfg.csv"; 
		static Dictionary<string,BattleTowerFloorCfg> cfgdict;
		static Action loadAction;
		/// <summary>
		/// Parsed from column 2. It is 0 when the cell is absent, blank or not an integer.
		/// </summary>
		public readonly int floor;
		/// <summary>
		/// Raw text of column 3. On the CSV path it is null when the record has no such cell.
		/// </summary>
		public readonly string groupId;
		/// <summary>
		/// Raw text of column 7, kept unparsed.
		/// </summary>
		public readonly string enemyies;
		
		/// <summary>
		/// Only columns 2, 3 and 7 are read. The other columns listed in Headers are ignored.
		/// </summary>
		private BattleTowerFloorCfg(CsvReader csv)
		{
			int.TryParse(csv[2], out floor);
			groupId = csv[3];
			enemyies = csv[7];
			WhenConstructed();
		}
		
		/// <summary>
		/// Looks the fields up by header name at indexes 2, 3 and 7, so the source's column order
		/// does not matter here.
		/// </summary>
		public BattleTowerFloorCfg(Adapter adapter)
		{
			var headers = Headers;
			adapter.tryGetFieldValue<int>(headers[2], out floor);
			groupId = adapter.getFieldValue(headers[3]);
			enemyies = adapter.getFieldValue(headers[7]);
			WhenConstructed();
		}
		

		/// <summary>
		/// The indexes the constructors use come from this order. Inserting a column before
		/// "enemyies" would shift index 7 for the CSV constructor.
		/// </summary>
		public static string[] Headers
		{
			get{
				return new string[]{"key","Remarks","floor","groupId","bossPro","markId","bossBreakEvenNum","enemyies",};
			}
		}
		
		
		/// <summary>
		/// Ignored when a dictionary is already cached.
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
        /// A repeated "key" value throws from Add and aborts the whole build, leaving cfgdict null.
        /// </summary>
        public static Dictionary<string, BattleTowerFloorCfg> Create(IEnumerable<Adapter> sources)
        {
            var retdict = new Dictionary<string, BattleTowerFloorCfg>();
            foreach (var src in sources)
            {
                var key = src.getFieldValue("key");
                retdict.Add(key, new BattleTowerFloorCfg(src));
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
            // The field is boxed before the cast, so T must match its type exactly. Example:
            // GetByFieldName<string>("GroupId", out s) returns true with s = groupId.
            // GetByFieldName<string>("floor", out s) fails the cast from a boxed int and returns
            // false with s = null. A name matching no field returns false.
            object tmpValue;
			bool isOK = true;	
			if (string.Compare(fieldName, "floor", true) == 0) tmpValue = this.floor;
			else if (string.Compare(fieldName, "groupId", true) == 0) tmpValue = this.groupId;
			else if (string.Compare(fieldName, "enemyies", true) == 0) tmpValue = this.enemyies;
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
		
		static BattleTowerFloorCfg CreateFrom(CsvReader csv)
		{
			return new BattleTowerFloorCfg(csv);
		}
		
		//先不作为公共接口使用
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// Each callback failure is logged with the record's 1-based number and first column,
			// and reading then continues with the next record.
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
                    GameDebug.LogException(ex, "key name={1}, line = {0}", linenumber, csv[0]);
                }
            }
			
		}
		/// <summary>
		/// Nothing is requested from AutoConfigMgr when the callback is null.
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
			// Any exception not caught per record, for example while reading the header row, ends
			// parsing after being logged. The CsvReader is still disposed.
			try
			{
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
		

        public static Dictionary<string, BattleTowerFloorCfg> Create(TextReader reader)
		{
			// The capacity of 25 is a starting size only. Example: a table of 40 floors simply
			// makes the dictionary grow.
			var retdict = new Dictionary<string,BattleTowerFloorCfg>(25);
			CustomLoader(reader, (headers,csv,rowCount)=>{
				var key = csv[0];
				retdict.Add(key, CreateFrom(csv));
			});
			return retdict;
		}
		
		//仅为方便测试用
		public static void Load(TextReader reader)
		{
			// Loads from the given reader only while no dictionary is cached.
			if(cfgdict == null)
			{
				cfgdict = Create(reader);
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}
		#endregion
		
		//******************* 按配置文件定义方式修正 *********************
		private static void CreateOneLine(CsvReader csv, Dictionary<string,BattleTowerFloorCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerFloorCfg> linePred = null)
		{
			// The key is taken from column 0 before any parsing, so keyPred can reject a row
			// cheaply, while linePred judges the built instance.
			var key = csv[0];
			if(keyPred != null && !keyPred(key))
				return;
			var oneline = CreateFrom(csv);
			if(linePred != null && !linePred(oneline))
				return;
			dict.Add(key, oneline);
					
		}
		private static Dictionary<string,BattleTowerFloorCfg> CreateByFilter(CsvReader csv,Dictionary<string,BattleTowerFloorCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerFloorCfg> linePred = null)
		{
			// Returns null when both predicates are null, not the full table.
			if(keyPred == null && linePred == null )
				return null;
			var retdict = new Dictionary<string,BattleTowerFloorCfg>();
			CreateByMeta((headers, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, retdict, keyPred, linePred);			
			});
			return retdict;
		}
		//创建这个config的实例
        public static Dictionary<string, BattleTowerFloorCfg> Create()
		{
			// Keys are column 0 by position. A duplicate key is logged by CreateByLine and the
			// earlier row is kept.
			var retdict = new Dictionary<string,BattleTowerFloorCfg>(25);
			CreateByMeta((headers,csv,rowCount)=>{
				var key = csv[0];
				retdict.Add(key, CreateFrom(csv));
			});
			return retdict;
		}
		
		public static void Load()
		{
			// The file is read only when nothing is cached, so accessors can call this every time.
			if(cfgdict == null)
			{
				cfgdict = Create();
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}

        /// <summary>
        /// Returns the old cache, possibly null, and forces the next accessor to rebuild.
        /// </summary>
        public static Dictionary<string, BattleTowerFloorCfg> UnLoad()
        {
            var retData = cfgdict;
            cfgdict = null;
            return retData;
        }
		static public void LoadAsyn(Action act)
		{
			// The cached delegate simply calls Load. act runs in the completion callback after any
			// carried exception has been logged.
			if(loadAction == null)
				loadAction = ()=>
				{
					Load();
				};
			UIThreadEventMgr.RunNonUITask(loadAction,(result)=>{
				result.doIfSomething(arg=>{GameDebug.LogException(arg);});
				if(act != null)
					act();
			});
		}
		
		/// <summary>
		/// Returns null for a null key, an unknown key or a caught exception.
		/// </summary>
		static public BattleTowerFloorCfg GetByKey(string key)
		{
			Load();
			try{
                if(key == null)
                {
                    return null;
                }
				BattleTowerFloorCfg ret;
                cfgdict.TryGetValue(key, out ret);
				return ret;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				return null;
			}
		}
		
		/// <summary>
		/// A caught exception from Filter gives null, so callers must check for it before
		/// enumerating.
		/// </summary>
		static public IEnumerable<KeyValuePair<string,BattleTowerFloorCfg>> Get(Predicate<KeyValuePair<string,BattleTowerFloorCfg>> match)
		{
			Load();
			IEnumerable<KeyValuePair<string,BattleTowerFloorCfg>> result;
			try{
				result = cfgdict.Filter(match);
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Gives the key collection of the dictionary cached at call time.
		/// </summary>
		static public IEnumerable<string> Keys()
		{
			Load();
			IEnumerable<string> result;
			try{
				result = cfgdict.Keys;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Gives the value collection of the dictionary cached at call time, without copying.
		/// </summary>
		static public IEnumerable<BattleTowerFloorCfg> Values()
		{
			Load();
			IEnumerable<BattleTowerFloorCfg> result;
			try{
				result = cfgdict.Values;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}	
		
	}
}
