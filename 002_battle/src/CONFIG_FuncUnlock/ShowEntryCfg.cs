/*
 * Loads the entry-visibility table (id, target, level) into a static dictionary keyed by the
 * integer in the first column and serves lookups from it. The table is built lazily on the first
 * Load or accessor call and dropped on UnLoad. Rows come either from adapters or from the CSV file
 * through CreateByMeta, CustomLoader and CreateByLine, with each row handed to a callback that
 * builds and adds one entry. The controller at the end forwards Load, UnLoad and CreateByMeta to
 * these statics.
 */
namespace CONFIG_FuncUnlock
{
	// 控制各个功能入口的显示与隐藏[ShowEntryCfgCfgHelper]
	public class ShowEntryCfg : Common.MachineBase 
	{
		public const string cfgfilename = "Assets/Config/FuncUnlock/ShowEntryCfg.csv";
		
		public readonly int	id;
		public readonly string	target;
		public readonly int	level;
		
		/// <summary>
		/// Shared by all static accessors; null means unloaded and triggers a build on the next
		/// Load.
		/// </summary>
		private static System.Collections.Generic.Dictionary<int,ShowEntryCfg> cfgdict;
		private ShowEntryCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			// Column 0 is id, column 1 (Remarks) is skipped, column 2 is target and column 3 is
			// level, matching Headers; an unparsable number leaves 0.
			int.TryParse(csv[0], out id);
			target = csv[2];
			int.TryParse(csv[3], out level);
			WhenConstructed();
		}
		public ShowEntryCfg(ConfigHelper.Adapter adapter)
		{
			var header = ShowEntryCfg.Headers;
			// Indices into Headers mirror the CSV constructor, so header names rather than
			// positions pick the adapter values.
			adapter.tryGetFieldValue(header[0],out id);
			target = adapter.getFieldValue(header[2]);
			adapter.tryGetFieldValue(header[3],out level);
			WhenConstructed();
		}
		private static System.Action loadTask = null;	
		static ShowEntryCfg()
		{
		}
		public static string[] Headers
		{
			get
			{
				// 若这里产生编译时错误，说明该cs文件的生成环境和现在的Config.xls有区别
				// 需要重新生成一次cs文件
				return new string[]{"id","Remarks","target","level"};
			}
					}
		public static void Load(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			// Skipped while a table is loaded, so the sources are only read after UnLoad or on
			// first use.
			if (null == cfgdict)
			{
				cfgdict = ShowEntryCfg.Create(sources);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}
		
		/// <summary>
		/// Keys each entry by its "id" field; a duplicate id throws and aborts the load.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, ShowEntryCfg> Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dict = new System.Collections.Generic.Dictionary<int, ShowEntryCfg>();
			foreach (var adapter in sources)
			{
				var item = new ShowEntryCfg(adapter);
				dict.Add(item.id, item);
			}
			return dict;
		}
		
				
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			//  config中的值经过 类型转换，有可能 丢失精度
			
			object result;
			bool bSuccess = true;
			// Case-insensitive, so "Level" matches level; an unknown name returns false with
			// default(T).
			if (string.Compare(fieldName, "id", true) == 0)
			{
				result = this.id;
			}
			else if (string.Compare(fieldName, "target", true) == 0)
			{
				result = this.target;
			}
			else if (string.Compare(fieldName, "level", true) == 0)
			{
				result = this.level;
			}
			else { result = default(T); bSuccess = false; }
			
			try 
			{
				// GetByFieldName<string>("level", out s) fails here, since a boxed int cannot be
				// unboxed to string, and returns false with s null.
				value = (T)result;
			} 
			catch(System.Exception)
			{
				T errorRet;
				errorRet = default(T);
				value = errorRet;
				bSuccess = false;
			}
			
			return bSuccess;
		}
		private static ShowEntryCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			return new ShowEntryCfg(csv);
		}


		/// <summary>
		/// 加载CSV结构化数据的每一行
		/// </summary>
		/// <param name="csv"></param>
		/// <param name="oneLine"></param>
		private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine) {
			// rowCount numbers data records from 1 with the header excluded, and it feeds the log
			// message on failure.
			int rowCount = 0;
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord()) {
				rowCount ++;

				try {
					// An exception from one row is logged with that row's first cell, and the loop
					// continues with the next record.
					oneLine(headers, csv, rowCount);
				}
				catch (System.Exception e) {
					GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// 加载CSV文件中每一行的内容
		/// </summary>
		/// <param name="configName">表名称</param>
		/// <param name="oneLine">解析加载csv中的每一行</param>
		public static void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)	{
			
			// A null callback means nothing is read.
			if (null == oneLine) return;
						
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				CustomLoader(reader, oneLine);
			});
		}
		public static void CreateByMeta(System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)	{
			
			CreateByMeta(cfgfilename, oneLine);
		}
		
		public static void CustomLoader(System.IO.TextReader reader, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine) {
			try {
				// The true argument marks the first record as headers. Any exception is logged and
				// swallowed, leaving a possibly partial dictionary.
				using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true)) {
					csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}			
			} catch (System.Exception ex) {
				GameDebug.LogException(ex);
			}
		}	
		public static System.Collections.Generic.Dictionary<int,ShowEntryCfg> Create(System.IO.TextReader reader)
		{
			var dict = new System.Collections.Generic.Dictionary<int, ShowEntryCfg>(5);
			CustomLoader(reader, (headers, csv, rowCount) => {
				// int.Parse rather than TryParse: an id such as "abc" or a blank cell throws
				// FormatException, which CreateByLine logs before skipping the row, whereas the
				// constructor alone would have stored 0.
				var key = int.Parse(csv[0]);
				dict.Add(key, ShowEntryCfg.CreateFrom(csv));
			});
			return dict;
		}
		public static void Load(System.IO.TextReader reader)
		{
			if (null == cfgdict)
			{
				cfgdict = ShowEntryCfg.Create(reader);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}


		private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Collections.Generic.Dictionary<int,ShowEntryCfg> dict, System.Predicate<int> keyPred, System.Predicate<ShowEntryCfg> linePred = null)
		{
			// The filter path uses the same int.Parse key, so non-numeric ids are dropped here
			// too; keyPred runs before parsing the rest of the row.
			var key = int.Parse(csv[0]);
			if (null != keyPred && !keyPred(key)) return;
			var item = CreateFrom(csv);
			if (null != linePred && !linePred(item)) return;
			dict.Add(key, item);
		}
		private static System.Collections.Generic.Dictionary<int,ShowEntryCfg> CreateByFilter(
			LumenWorks.Framework.IO.Csv.CsvReader csv, 
			System.Collections.Generic.Dictionary<int,ShowEntryCfg> dict, 
			System.Predicate<int> keyPred, 
			System.Predicate<ShowEntryCfg> linePred = null)
		{
			// With neither predicate, null is returned instead of a dictionary.
			if (null == keyPred && null == linePred) return null;
			var data = new System.Collections.Generic.Dictionary<int,ShowEntryCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, data, keyPred, linePred);
			});
			return data;
		}
		
		public static System.Collections.Generic.Dictionary<int,ShowEntryCfg> Create()
		{
			var dict = new System.Collections.Generic.Dictionary<int, ShowEntryCfg>(5);
			CreateByMeta((headers, csv, rowCount) => {
				var key = int.Parse(csv[0]);
				dict.Add(key, ShowEntryCfg.CreateFrom(csv));
			});
			return dict;
		}
		public static void Load()
		{
			if (null == cfgdict)
			{
				cfgdict = ShowEntryCfg.Create();
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}
		
		public static System.Collections.Generic.Dictionary<int,ShowEntryCfg> UnLoad()
		{
			// Hands back the old table; the next accessor rebuilds it because cfgdict is null
			// again.
			var temp = cfgdict;
			cfgdict = null;
			return temp;
		}

		public static void LoadAsyn(System.Action act)
		{
			// Created once and reused by later calls.
			if (null == loadTask) loadTask = () => {
				Load();
			};
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadTask, 
				(errmsg) => { 
							// act is called after logging any error too, so it runs whether or not
							// the load worked.
							errmsg.doIfSomething(arg=> { GameDebug.LogException(arg); } );
							if (null != act) act();
						}
				);
		}
		public static ShowEntryCfg GetByKey(int key)
		{
			// Loads on demand; an absent id returns null, since TryGetValue leaves item at its
			// default.
			Load();
			try {
				ShowEntryCfg item;
				cfgdict.TryGetValue(key, out item);
				return item;
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			} 
		}
		
		public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, ShowEntryCfg>> Get(System.Predicate<System.Collections.Generic.KeyValuePair<int, ShowEntryCfg>> match)
		{
			Load();
			try {
				return cfgdict.Filter(match);
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		public static System.Collections.Generic.IEnumerable<int> Keys()
		{
			Load();
			try {
				// The key collection refers to the current dictionary and still shows the old one
				// after UnLoad.
				return cfgdict.Keys;
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		public static System.Collections.Generic.IEnumerable<ShowEntryCfg> Values()
		{
			Load();
			try {
				return cfgdict.Values;
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			}
		}
	}
	
}

namespace ConfigHelper
{
	// 控制各个功能入口的显示与隐藏[ShowEntryCfgCfgHelper]
	internal class FuncUnlockShowEntryCfgController : ConfigController
	{
		public FuncUnlockShowEntryCfgController() {
		}
		
		public override void Load()
		{
			// Forwards to the static loader, which does nothing while the table is already loaded.
			CONFIG_FuncUnlock.ShowEntryCfg.Load();
		}
			
		public override void UnLoad()
		{
			CONFIG_FuncUnlock.ShowEntryCfg.UnLoad();
		}

		public override string name
		{
			get
			{
				return "Assets/Config/FuncUnlock/ShowEntryCfg.csv";
			}
		}
		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_FuncUnlock.ShowEntryCfg.CreateByMeta(configName, oneLine);
		}
	}
	
}
