/*
 * Loads the fighting-growth-way table from its CSV file, or from adapter rows, into one static
 * dictionary keyed by the string in the first column, and serves lookups from it. Every accessor
 * calls Load first, so the table is built lazily on first use. It is kept until UnLoad clears the
 * shared cfgdict, and later Load calls do nothing while it is set. CSV loading flows from
 * CreateByMeta to CustomLoader to CreateByLine, which hands each record to a per-row callback that
 * builds one entry and adds it. A small controller class forwards Load, UnLoad and CreateByMeta to
 * these statics under the same file path.
 */
namespace CONFIG_FightingGrowth
{
	// 战力增长途径信息表[FightingGrowthWayInfoCfgHelper]
	public class FightingGrowthWayInfo : Common.MachineBase 
	{
		public const string cfgfilename = "Assets/Config/FightingGrowth/FightingGrowthWayInfo.csv";
		
		public readonly string	key;
		public readonly string	fightingOrigin;
		public readonly int	fightingOriginFuncId;
		public readonly string	growthWay;
		public readonly int	gotoType;
		
		/// <summary>
		/// Shared table for every static accessor; null means not loaded, which is what each Load
		/// overload checks before building and what UnLoad restores.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> cfgdict;
		private FightingGrowthWayInfo(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			// Reads by column position, matching Headers: column 0 is the key, columns 1 to 3
			// (comment, typeForServer, seq) are skipped, and 4 to 7 fill the fields. A blank or
			// non-numeric int cell leaves its field at 0, since int.TryParse writes 0 on failure.
			key = csv[0];
			fightingOrigin = csv[4];
			int.TryParse(csv[5], out fightingOriginFuncId);
			growthWay = csv[6];
			int.TryParse(csv[7], out gotoType);
			WhenConstructed();
		}
		public FightingGrowthWayInfo(ConfigHelper.Adapter adapter)
		{
			// Fields are fetched by the header names at the same indices the CSV constructor uses,
			// so reordering Headers changes which value lands in which field.
			var header = FightingGrowthWayInfo.Headers;
			key = adapter.getFieldValue(header[0]);
			fightingOrigin = adapter.getFieldValue(header[4]);
			adapter.tryGetFieldValue(header[5],out fightingOriginFuncId);
			growthWay = adapter.getFieldValue(header[6]);
			adapter.tryGetFieldValue(header[7],out gotoType);
			WhenConstructed();
		}
		private static System.Action loadTask = null;	
		static FightingGrowthWayInfo()
		{
		}
		public static string[] Headers
		{
			get
			{
				// 若这里产生编译时错误，说明该cs文件的生成环境和现在的Config.xls有区别
				// 需要重新生成一次cs文件
				return new string[]{"key","comment","typeForServer","seq","fightingOrigin","fightingOriginFuncId","growthWay","gotoType"};
			}
					}
		public static void Load(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			// Builds only when nothing is loaded, so a second call with other sources is ignored
			// until UnLoad; if Create throws, cfgdict stays null.
			if (null == cfgdict)
			{
				cfgdict = FightingGrowthWayInfo.Create(sources);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}
		
		public static System.Collections.Generic.Dictionary<string, FightingGrowthWayInfo> Create(System.Collections.Generic.IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dict = new System.Collections.Generic.Dictionary<string, FightingGrowthWayInfo>();
			foreach (var adapter in sources)
			{
				var key = adapter.getFieldValue("key");
				// Dictionary.Add throws on a repeated key, and here that escapes Create and aborts
				// the whole adapter load, unlike the CSV path where each row's failure is caught.
				dict.Add(key, new FightingGrowthWayInfo(adapter));
			}
			return dict;
		}
		
				
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			//  config中的值经过 类型转换，有可能 丢失精度
			
			object result;
			bool bSuccess = true;
			// Names match case-insensitively, so "GOTOTYPE" finds gotoType; an unknown name
			// returns false with default(T).
			if (string.Compare(fieldName, "key", true) == 0)
			{
				result = this.key;
			}
			else if (string.Compare(fieldName, "fightingOrigin", true) == 0)
			{
				result = this.fightingOrigin;
			}
			else if (string.Compare(fieldName, "fightingOriginFuncId", true) == 0)
			{
				result = this.fightingOriginFuncId;
			}
			else if (string.Compare(fieldName, "growthWay", true) == 0)
			{
				result = this.growthWay;
			}
			else if (string.Compare(fieldName, "gotoType", true) == 0)
			{
				result = this.gotoType;
			}
			else { result = default(T); bSuccess = false; }
			
			try 
			{
				// Unboxing needs the exact type: GetByFieldName<long>("gotoType", out v) fails
				// here because the boxed value is an int, so the catch sets v to 0 and returns
				// false.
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
		private static FightingGrowthWayInfo CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			return new FightingGrowthWayInfo(csv);
		}


		/// <summary>
		/// 加载CSV结构化数据的每一行
		/// </summary>
		/// <param name="csv"></param>
		/// <param name="oneLine"></param>
		private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine) {
			// rowCount numbers data records from 1 with the header row excluded, so the logged
			// line is the record index, not the file line.
			int rowCount = 0;
			// Short rows then yield empty strings for missing columns instead of throwing.
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord()) {
				rowCount ++;

				// A failing row, such as a duplicate key, is logged with its first cell and
				// skipped, and the loop goes on with the next record.
				try {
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
			
			// With no callback, nothing is read at all.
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
				// The true argument makes CsvReader treat the first record as the header row that
				// CreateByLine reads with GetFieldHeaders. Any exception is logged and swallowed,
				// so callers keep whatever rows were added before it.
				using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true)) {
					csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}			
			} catch (System.Exception ex) {
				GameDebug.LogException(ex);
			}
		}	
		public static System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> Create(System.IO.TextReader reader)
		{
			var dict = new System.Collections.Generic.Dictionary<string, FightingGrowthWayInfo>(13);
			CustomLoader(reader, (headers, csv, rowCount) => {
				var key = csv[0];
				dict.Add(key, FightingGrowthWayInfo.CreateFrom(csv));
			});
			return dict;
		}
		public static void Load(System.IO.TextReader reader)
		{
			if (null == cfgdict)
			{
				cfgdict = FightingGrowthWayInfo.Create(reader);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}


		private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> dict, System.Predicate<string> keyPred, System.Predicate<FightingGrowthWayInfo> linePred = null)
		{
			var key = csv[0];
			// keyPred runs before the entry is built, so rejected keys skip parsing; linePred sees
			// the finished entry.
			if (null != keyPred && !keyPred(key)) return;
			var item = CreateFrom(csv);
			if (null != linePred && !linePred(item)) return;
			dict.Add(key, item);
		}
		private static System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> CreateByFilter(
			LumenWorks.Framework.IO.Csv.CsvReader csv, 
			System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> dict, 
			System.Predicate<string> keyPred, 
			System.Predicate<FightingGrowthWayInfo> linePred = null)
		{
			// With neither predicate there is nothing to filter, and null is returned instead of a
			// dictionary.
			if (null == keyPred && null == linePred) return null;
			var data = new System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, data, keyPred, linePred);
			});
			return data;
		}
		
		public static System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> Create()
		{
			var dict = new System.Collections.Generic.Dictionary<string, FightingGrowthWayInfo>(13);
			CreateByMeta((headers, csv, rowCount) => {
				var key = csv[0];
				dict.Add(key, FightingGrowthWayInfo.CreateFrom(csv));
			});
			return dict;
		}
		public static void Load()
		{
			if (null == cfgdict)
			{
				cfgdict = FightingGrowthWayInfo.Create();
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}
		
		public static System.Collections.Generic.Dictionary<string,FightingGrowthWayInfo> UnLoad()
		{
			// Returns the old table so a caller can keep it; the next accessor call reloads it
			// because cfgdict is null again.
			var temp = cfgdict;
			cfgdict = null;
			return temp;
		}

		public static void LoadAsyn(System.Action act)
		{
			// The delegate is created once and reused by later calls.
			if (null == loadTask) loadTask = () => {
				Load();
			};
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadTask, 
				(errmsg) => { 
							// act runs even after an error, once the error is logged, so it cannot
							// tell whether loading succeeded.
							errmsg.doIfSomething(arg=> { GameDebug.LogException(arg); } );
							if (null != act) act();
						}
				);
		}
		public static FightingGrowthWayInfo GetByKey(string key)
		{
			Load();
			try {
				// Checked before TryGetValue because a null key would make it throw; a missing key
				// also yields null.
				if (null == key) return null;
				FightingGrowthWayInfo item;
				cfgdict.TryGetValue(key, out item);
				return item;
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			} 
		}
		
		public static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, FightingGrowthWayInfo>> Get(System.Predicate<System.Collections.Generic.KeyValuePair<string, FightingGrowthWayInfo>> match)
		{
			Load();
			try {
				return cfgdict.Filter(match);
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		public static System.Collections.Generic.IEnumerable<string> Keys()
		{
			Load();
			try {
				// Returns this dictionary's own key collection, which still refers to the old
				// table after UnLoad.
				return cfgdict.Keys;
			} catch(System.Exception exp) {
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		public static System.Collections.Generic.IEnumerable<FightingGrowthWayInfo> Values()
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
	// 战力增长途径信息表[FightingGrowthWayInfoCfgHelper]
	internal class FightingGrowthFightingGrowthWayInfoController : ConfigController
	{
		public FightingGrowthFightingGrowthWayInfoController() {
		}
		
		public override void Load()
		{
			// Forwards to the static loader, so this does nothing while the table is already
			// loaded.
			CONFIG_FightingGrowth.FightingGrowthWayInfo.Load();
		}
			
		public override void UnLoad()
		{
			CONFIG_FightingGrowth.FightingGrowthWayInfo.UnLoad();
		}

		public override string name
		{
			get
			{
				// Repeats the path in cfgfilename as a literal rather than referring to it.
				return "Assets/Config/FightingGrowth/FightingGrowthWayInfo.csv";
			}
		}
		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_FightingGrowth.FightingGrowthWayInfo.CreateByMeta(configName, oneLine);
		}
	}
	
}
