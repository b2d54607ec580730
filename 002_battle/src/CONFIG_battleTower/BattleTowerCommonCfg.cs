/*
 * Loads the rows of the battleTower common CSV into a static dictionary keyed by the first column
 * and answers lookups from it. Every public accessor calls Load first. Load builds the dictionary
 * once, from the CSV fetched through AutoConfigMgr.UseResouce or from Adapter rows, and keeps it
 * in cfgdict until UnLoad clears it. Parsing goes through CustomLoader and CreateByLine, which
 * hand each record to a callback and log failures instead of rethrowing them. Instances store no
 * parsed fields, so the dictionary mainly records which keys exist.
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
	public class BattleTowerCommonCfg : MachineBase
	{
		/// <summary>
		/// The CreateByMeta overload without a path reads this resource, and the controller's name
		/// returns the same literal.
		/// </summary>
		public const string cfgfilename = @"Assets/Config/battleTower/BattleTowerCommonCfg.csv"; 
		/// <summary>
		/// Null means not loaded. Load fills it only while it is null, and UnLoad sets it back to
		/// null, so the next accessor call reloads it.
		/// </summary>
		static Dictionary<string,BattleTowerCommonCfg> cfgdict;
		/// <summary>
		/// LoadAsyn builds this delegate on its first call and reuses it after that.
		/// </summary>
		static Action loadAction;
		
		private BattleTowerCommonCfg(CsvReader csv)
		{
			WhenConstructed();
		}
		
		/// <summary>
		/// No field is read from the adapter, so instances differ only in the dictionary key they
		/// are stored under.
		/// </summary>
		public BattleTowerCommonCfg(Adapter adapter)
		{
			var headers = Headers;
			WhenConstructed();
		}
		

		/// <summary>
		/// Returns a new array on each call, so a caller that edits it does not affect other
		/// callers.
		/// </summary>
		public static string[] Headers
		{
			get{
				return new string[]{"Name","Remarks","Value",};
			}
		}
		
		
		/// <summary>
		/// Does nothing while a dictionary is cached, so sources passed after the first load are
		/// ignored until UnLoad.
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
        /// Keys come from each adapter's "key" field. A repeated key makes Add throw, nothing here
        /// catches it, and Load(sources) then leaves cfgdict null.
        /// </summary>
        public static Dictionary<string, BattleTowerCommonCfg> Create(IEnumerable<Adapter> sources)
        {
            var retdict = new Dictionary<string, BattleTowerCommonCfg>();
            foreach (var src in sources)
            {
                var key = src.getFieldValue("key");
                retdict.Add(key, new BattleTowerCommonCfg(src));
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
            // No field name is matched, so for any input the method returns false and sets value
            // to default(T).
            object tmpValue;
			bool isOK = true;	
			tmpValue = default(T); 
			isOK = false;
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
		
		static BattleTowerCommonCfg CreateFrom(CsvReader csv)
		{
			return new BattleTowerCommonCfg(csv);
		}
		
		//先不作为公共接口使用
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// linenumber counts data records from 1, because GetFieldHeaders has already consumed
			// the header row. A callback exception for one record is logged and reading continues
			// with the next record.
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
		/// A null callback returns before any resource is requested.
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
			// Reads the text as CSV with a header row and disposes the CsvReader afterwards. An
			// exception outside the per-record handling, such as while reading headers, is logged
			// and stops parsing, leaving callers only the rows already taken.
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
		

        public static Dictionary<string, BattleTowerCommonCfg> Create(TextReader reader)
		{
			var retdict = new Dictionary<string,BattleTowerCommonCfg>(5);
			CustomLoader(reader, (headers,csv,rowCount)=>{
				var key = csv[0];
				retdict.Add(key, CreateFrom(csv));
			});
			return retdict;
		}
		
		//仅为方便测试用
		public static void Load(TextReader reader)
		{
			if(cfgdict == null)
			{
				cfgdict = Create(reader);
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}
		#endregion
		
		//******************* 按配置文件定义方式修正 *********************
		private static void CreateOneLine(CsvReader csv, Dictionary<string,BattleTowerCommonCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerCommonCfg> linePred = null)
		{
			var key = csv[0];
			if(keyPred != null && !keyPred(key))
				return;
			var oneline = CreateFrom(csv);
			if(linePred != null && !linePred(oneline))
				return;
			dict.Add(key, oneline);
					
		}
		/// <summary>
		/// Returns null when neither predicate is given. Otherwise only rows passing keyPred,
		/// tested on the raw key before an instance is built, and then linePred, tested on the
		/// built instance, are collected.
		/// </summary>
		private static Dictionary<string,BattleTowerCommonCfg> CreateByFilter(CsvReader csv,Dictionary<string,BattleTowerCommonCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerCommonCfg> linePred = null)
		{
			if(keyPred == null && linePred == null )
				return null;
			var retdict = new Dictionary<string,BattleTowerCommonCfg>();
			CreateByMeta((headers, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, retdict, keyPred, linePred);			
			});
			return retdict;
		}
		//创建这个config的实例
        public static Dictionary<string, BattleTowerCommonCfg> Create()
		{
			var retdict = new Dictionary<string,BattleTowerCommonCfg>(5);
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
				cfgdict = Create();
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				
			}
		}

        /// <summary>
        /// Hands back the cached dictionary, or null if none was loaded, and clears the cache.
        /// Dictionaries already returned to callers keep their contents.
        /// </summary>
        public static Dictionary<string, BattleTowerCommonCfg> UnLoad()
        {
            var retData = cfgdict;
            cfgdict = null;
            return retData;
        }
		/// <summary>
		/// Load runs through RunNonUITask. The completion callback logs any exception carried by
		/// result and then calls act if it is not null. Because Load skips work once cfgdict is
		/// set, later calls only repeat the completion steps.
		/// </summary>
		static public void LoadAsyn(Action act)
		{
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
		/// A null key, an unknown key and a caught exception all return null, so only the log tells
		/// a failure apart from a missing row.
		/// </summary>
		static public BattleTowerCommonCfg GetByKey(string key)
		{
			Load();
			try{
                if(key == null)
                {
                    return null;
                }
				BattleTowerCommonCfg ret;
                cfgdict.TryGetValue(key, out ret);
				return ret;
			}catch(Exception ex){
                GameDebug.LogException(ex);
				return null;
			}
		}
		
		/// <summary>
		/// Filtering is done by the Filter extension on the cached dictionary. An exception thrown
		/// by that call is logged and null is returned.
		/// </summary>
		static public IEnumerable<KeyValuePair<string,BattleTowerCommonCfg>> Get(Predicate<KeyValuePair<string,BattleTowerCommonCfg>> match)
		{
			Load();
			IEnumerable<KeyValuePair<string,BattleTowerCommonCfg>> result;
			try{
				result = cfgdict.Filter(match);
			}catch(Exception ex){
                GameDebug.LogException(ex);
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Returns the key collection of the dictionary cached at call time, and it keeps referring
		/// to that dictionary even after UnLoad.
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
		/// Like Keys, but returns the instances. Null comes back only when reading the collection
		/// throws.
		/// </summary>
		static public IEnumerable<BattleTowerCommonCfg> Values()
		{
			Load();
			IEnumerable<BattleTowerCommonCfg> result;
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
