/*
 * Turns each row of the guidance conditionals CSV into an immutable Conditionals object and caches
 * all rows in one static dictionary keyed by the integer key column. Every Load overload fills the
 * cache only while it is null, then invokes OnDictionaryCreated, which the static constructor
 * points at AddLit to insert the built-in TRUE and FALSE rows. GetByKey, Get, Keys and Values call
 * Load first, so the first lookup triggers loading. Each constructor ends in WhenConstructed,
 * which builds a lazily interpreted predicate over AllPlayData and registers named definitions
 * with GuidanceMgr. GuidanceConditionalsController at the end lets the generic ConfigController
 * load, unload and read rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CsvRow = System.Collections.Generic.IDictionary<string,string>;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_Guidance {
	using cfgType = CONFIG_Guidance.Conditionals;
	public partial class Conditionals: Common.MachineBase {
		public const string cfgfilename = "Assets/Config/Guidance/Conditionals.csv";
		public readonly int key;
		public readonly string predDef;
		public readonly string predName;
		/// <summary>
		/// Shared cache for all lookups. Null means nothing is loaded, and UnLoad sets it back to
		/// null so the next Load rebuilds it from the file.
		/// </summary>
		static System.Collections.Generic.Dictionary<int, Conditionals> cfgdict;

		/// <summary>
		/// Reads by column position. Column 1 (Remarks) is skipped and column 4 (desc) is not kept.
		/// A non-numeric key would leave key at 0, but the CSV callers run int.Parse on column 0
		/// before calling this, so such a row throws and is skipped first.
		/// </summary>
		private Conditionals(CsvReader csv) {
			int.TryParse(csv[0], out key);
			predDef = csv[2];
			predName = csv[3];
			WhenConstructed();
		}

		/// <summary>
		/// Built-in literal rows that AddLit inserts under keys -1 and -2 after loading. Their
		/// empty predName means WhenConstructed registers no definition for them.
		/// </summary>
		public static readonly Conditionals TRUE = new Conditionals (-1, "true", string.Empty);
		public static readonly Conditionals FALSE = new Conditionals (-2, "false", string.Empty);


		/// <summary>
		/// Reads fields by the column names in Headers instead of by position, so header[1] and
		/// header[4] are never read.
		/// </summary>
		public Conditionals(ConfigHelper.Adapter adapter) {
			var header = Headers;
			adapter.tryGetFieldValue(header[0], out key);
			predDef = adapter.getFieldValue(header[2]);
			predName = adapter.getFieldValue(header[3]);
			WhenConstructed();
		}

		private Conditionals(int key, string predDef, string predName) {
			this.key = key;
			this.predDef = predDef;
			this.predName = predName;
			WhenConstructed();
		}

		/// <summary>
		/// Registers AddLit as the callback that each Load overload invokes through DoOnceNull
		/// after building the cache.
		/// </summary>
		static Conditionals() {
			OnDictionaryCreated = () => {
				AddLit();

			};
		}

		/// <summary>
		/// A new array is built on each access. Its indices match the column positions the
		/// CsvReader constructor reads.
		/// </summary>
		public static string[] Headers {
			get{
				return new [] { "key","Remarks","predDef","predName","desc",};
		}

		}
		#region AutoConfiger interface
		public static void Load(System.Collections.Generic.IEnumerable<global::ConfigHelper.Adapter> sources) {
			if(cfgdict == null) {
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// Nothing is caught here. A repeated key makes Dictionary.Add throw and ends this load,
		/// whereas the CSV path logs and skips that row.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, Conditionals> Create(System.Collections.Generic.IEnumerable<global::ConfigHelper.Adapter> sources) {
			var result = new System.Collections.Generic.Dictionary<int, Conditionals>();
			foreach(var adapter in sources) {
				var key = adapter.getFieldValue<int>("key");
				result.Add(key, new Conditionals(adapter));
			}
			return result;
		}
		/// <summary>
		/// Matches the field name case-insensitively and casts the boxed value to T. Unboxing needs
		/// the exact type: key read as int succeeds, but read as long it returns false with
		/// default. Strings can be read as string or object. An unknown name, including Remarks and
		/// desc, gives default(T) and false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value) {
			object o;
			bool suc = true;
			if(string.Compare(fieldName, "key", true) == 0) {
				o = this.key;
			} else
			if(string.Compare(fieldName, "predDef", true) == 0) {
				o = this.predDef;
			} else
			if(string.Compare(fieldName, "predName", true) == 0) {
				o = this.predName;
			} else {
				o = default(T);
				suc = false;
			}
			try {
				value = (T)o;
			} catch(System.Exception) {
				value = default(T);
				suc = false;
			}
			return suc;
		}

		#endregion

		#region Custom Loader interface

		private static Conditionals CreateFrom(CsvReader csv) {
			return new Conditionals(csv);
		}

		private static void CreateByLine(CsvReader csv, System.Action<string[], CsvReader, int> oneLine) {
			int rowCount = 0;

			// Missing trailing fields come back as null instead of throwing, so a short row yields
			// a null predName rather than an error.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			string[] headers = csv.GetFieldHeaders ();
			while (csv.ReadNextRecord()) {
				rowCount ++;
				try {
					oneLine (headers, csv, rowCount);
				}catch(Exception e) {
					// An exception from one row, such as a bad or repeated key, is logged with the
					// data row number (counted from 1) and the raw key. Reading then continues;
					// for a repeated key the first row stays in the dictionary.
					GameDebug.LogException (e, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}

		/// <summary>
		/// Creates the by meta.
		/// CSV文件通过配置加载委托进行加载，注意AutoConfiger的LoadxxxAsyn接口是横向加载，这里是自定义的加载接口是纵向加载。
		/// 纵向加载的优势可以最小化一次解析同一张表格的时间
		/// </summary>
		/// <param name="configName">Config file path.</param>
		/// <param name="oneLine"> 回调函数 string [] 全部的列名称 string [] 当前行 被查询列名称 int 行号第几行</param>
		public static void CreateByMeta(string configName, System.Action<string[], CsvReader, int> oneLine) {
			// A null callback reads nothing. Otherwise UseResouce is given a callback that parses
			// the TextReader it supplies for configName.
			if (oneLine == null)
				return;
			global::ConfigHelper.AutoConfigMgr.UseResouce (configName, (reader) => {
				CustomLoader (reader, oneLine);
			});
		}

		/// <summary>
		/// 完全跳过AutoConfiger.Meta系统
		/// </summary>
		/// <param name="oneLine">One line.</param>
		public static void CreateByMeta(System.Action<string[], CsvReader, int> oneLine) {
			CreateByMeta(cfgfilename, oneLine);
		}

		/// <summary>
		/// 自定义加载
		/// </summary>
		/// <param name="reader">Reader.</param>
		/// <param name="oneLine">One line.</param>
		public static void CustomLoader(System.IO.TextReader reader,
			System.Action<string[], CsvReader, int> oneLine) {
			try {
				// True marks the first record as the header row, which CreateByLine passes to the
				// callback and does not count as a data row. Errors while opening or reading
				// headers are logged, and the caller keeps whatever rows were already added.
				using (CsvReader csv = new CsvReader (reader, true)) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine (csv, oneLine);
				}
			}
			catch(System.Exception e) {
				GameDebug.LogException (e);
			}
		}

		public static System.Collections.Generic.Dictionary<int, Conditionals> Create(System.IO.TextReader reader) {
			// The capacity of 116 only presizes the dictionary; larger tables still load.
			System.Collections.Generic.Dictionary<int, Conditionals> result = new System.Collections.Generic.Dictionary<int, Conditionals> (116);
			CustomLoader (reader, (headers, csv, rowcount) => {
				var k = int.Parse(csv[0]);
				result.Add (k, CreateFrom (csv));
			});
			return result;

		}

		public static void Load(System.IO.TextReader reader) {
			if(cfgdict == null) {
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// Creates the one line.
		/// Common interface
		/// </summary>
		/// <param name="dict">Dict.</param>
		static void CreateOneLine(CsvReader csv,  Dictionary <int, Conditionals> dict, System.Predicate<int> keyPred, System.Predicate<Conditionals> linePred = null) {
			var key = int.Parse(csv[0]);
			// keyPred runs before CreateFrom, so a rejected key never builds a row and never
			// reaches WhenConstructed's addDefinition. linePred can only test a row after it has
			// been built.
			if (keyPred != null && !keyPred (key))
				return;
			var loadLine = CreateFrom (csv);
			if (linePred != null && !linePred (loadLine))
				return;
			dict.Add (key, loadLine);
		}

		static Dictionary <int, Conditionals>  CreateByFilter(CsvReader csv, Dictionary <int, Conditionals> dict, System.Predicate<int> keyPred, System.Predicate<Conditionals> linePred = null)
		{
			// With no filter at all this returns null rather than the full table. A filtered
			// result is read straight from cfgfilename and is separate from the cache.
			if (keyPred == null && linePred == null)
				return null;
			Dictionary <int, Conditionals> result = new Dictionary <int, Conditionals> ();
			CreateByMeta ((headers,lineCsv,rowCount) => {
				CreateOneLine(lineCsv, result, keyPred, linePred);});
			return result;

		}
		/// <summary>
		/// For AutoConfiger.Meta
		/// </summary>
		public static Dictionary <int, Conditionals> Create()
		{

			Dictionary <int, Conditionals> result = new Dictionary <int, Conditionals>(116);
			CreateByMeta ((headers,csv,rowCount) => {
				var k = int.Parse(csv[0]);
				result.Add (k, CreateFrom (csv));
			});
			return result;

		}

		public static void Load()
		{
			if(cfgdict == null) {
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// Hands back the cached dictionary and clears the cache. Existing references keep the old
		/// data, and the next lookup loads the file again.
		/// </summary>
		public static Dictionary <int, Conditionals> UnLoad()
		{
			var result = cfgdict;
			cfgdict = null;
			return result;
		}

		/// <summary>
		/// Loads the asyn.
		/// </summary>
		/// <param name="act">Act.</param>
		public static void LoadAsyn(System.Action act) {
			// Load runs off the UI thread. The completion callback logs any error the task
			// reported, then calls act whether or not loading succeeded.
			MultiTasks.UIThreadEventMgr.RunNonUITask(() => {
				Load();
			}, result => {
				result.doIfSomething(arg=>GameDebug.LogException(arg));
				if(act != null)
					act();
			}
			);
		}


		public static Conditionals GetByKey(int key)
		{
			Load();
			Conditionals outval;
			try {
				// TryGetValue leaves outval null for an unknown key, so callers get null rather
				// than an exception.
				cfgdict.TryGetValue(key, out outval);
				return outval;
			}
			catch(System.Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<KeyValuePair<int, Conditionals>> Get(System.Predicate<KeyValuePair<int, Conditionals>> match)
		{
			Load();
			try {
				return cfgdict.Filter(match);
			}
			catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}


		public static System.Collections.Generic.IEnumerable<int> Keys()
		{
			Load();
			try {
				// Returns the live key view of the dictionary cached at call time; after UnLoad it
				// still refers to that old dictionary.
				return cfgdict.Keys;
			}
			catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}

		public static System.Collections.Generic.IEnumerable<Conditionals> Values()
		{
			Load();
			try {
				return cfgdict.Values;
			}
			catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}


		#endregion





		/// <summary>
		/// Set by WhenConstructed on every instance and returned by GetFun.
		/// </summary>
		System.Predicate<AllPlayData> predFun;

		public System.Predicate<AllPlayData> GetFun() {
			return predFun;
		}

		protected override void WhenConstructed () {
			// predDef is not interpreted until the predicate is first evaluated, and then only
			// once per instance. An empty predDef gets no interpreter at all.
			var lazyFun = string.IsNullOrEmpty (predDef) ? null : FP.Lazy.Create (() => {
				return GuidanceImpl.GuidanceMgr.instance.interprete(predDef);
			});

			// Returns false when predDef is empty or the interpreter yields null. Otherwise the
			// interpreted function's result is cast to bool, which throws if that result is not a
			// boolean.
			predFun = obj => {
				bool predRet = false;
				if(lazyFun != null) {
					var fun = lazyFun.Value;
					if(fun != null) {
						var retval = fun(obj);
						predRet = (bool)retval;
					}
				}
				return predRet;
			};

			// A row with a name publishes its predDef under that name to GuidanceMgr while it is
			// being constructed during loading, before any predicate is evaluated.
			if(!string.IsNullOrEmpty(predName))
				GuidanceImpl.GuidanceMgr.instance.addDefinition(predName, predDef);
		}

		/// <summary>
		/// 添加TRUE，FALSE字面量
		/// 最简单的继承配置表
		/// </summary>
		public static void AddLit() {
			// Does nothing before the cache exists. A loaded row that already uses key -1 or -2 is
			// kept instead of the literal.
			if (cfgdict != null) {
				if(!cfgdict.ContainsKey(TRUE.key))
					cfgdict.Add(TRUE.key, TRUE);
				if(!cfgdict.ContainsKey(FALSE.key))
					cfgdict.Add(FALSE.key, FALSE);
			}
		}

		#region Object interface
		/// <summary>
		/// The hash depends on key only. Equals is not overridden, so equality stays by reference.
		/// </summary>
		public override int GetHashCode() { return key.GetHashCode(); }
		public string DebugString() {
			return string.Format("[Conditionals: key={0}, predDef={1}, predName={2}]", key, predDef, predName);
		}
		public override string ToString() {
			return string.Format("[Conditionals: key={0}, predDef={1}, predName={2}]", key, predDef, predName);
		}
		#endregion
	} // class Conditionals
} // namespace CONFIG_Guidance
namespace ConfigHelper {
	using cfgType = CONFIG_Guidance.Conditionals;
	/// <summary>
	/// For GameDataController
	/// </summary>
	class GuidanceConditionalsController : ConfigController {
		/// <summary>
		/// Forwards ConfigController calls to the static members of Conditionals; name reports the
		/// CSV path.
		/// </summary>
		public override void Load () {
			cfgType.Load();
		}
		public override void UnLoad () {
			cfgType.UnLoad();
		}
		public override string name {
			get {
				return cfgType.cfgfilename;
			}
		}
		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine) {
			cfgType.CreateByMeta(configName, oneLine);
		}
	}
}
