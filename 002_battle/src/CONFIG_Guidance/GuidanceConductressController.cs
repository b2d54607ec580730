/*
 * Turns each row of the guidance conductress CSV into an immutable Conductress holding a tip text,
 * an X/Y offset, an icon, a person name and an audio entry, and caches all rows in one static
 * dictionary keyed by the integer key column. Rows come either from ConfigHelper adapters, read by
 * column name, or from CsvReader, read by position. Every Load overload builds the cache only
 * while it is null, and GetByKey, Get, Keys and Values call Load first, so the first lookup
 * triggers loading. GuidanceConductressController lets ConfigController load, unload and read
 * rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CsvRow = System.Collections.Generic.IDictionary<string,string>;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_Guidance {
	using cfgType = CONFIG_Guidance.Conductress;
	public partial class Conductress: Common.MachineBase {
		public const string cfgfilename = "Assets/Config/Guidance/Conductress.csv";
		public readonly int key;
		public readonly string tip;
		public readonly int offsetX;
		public readonly int offsetY;
		public readonly string mmIcon;
		public readonly string personName;
		public readonly string audio;
		/// <summary>
		/// Null until a Load overload fills it; UnLoad returns it to null.
		/// </summary>
		static System.Collections.Generic.Dictionary<int, Conductress> cfgdict;

		/// <summary>
		/// Column 1 (Remarks) is skipped. An offset that does not parse, including a null from a
		/// missing field, stays 0. String fields keep null when the field is missing.
		/// </summary>
		private Conductress(CsvReader csv) {
			int.TryParse(csv[0], out key);
			tip = csv[2];
			int.TryParse(csv[3], out offsetX);
			int.TryParse(csv[4], out offsetY);
			mmIcon = csv[5];
			personName = csv[6];
			audio = csv[7];
			WhenConstructed();
		}


		/// <summary>
		/// Reads the same fields by header name; header[1] is never read.
		/// </summary>
		public Conductress(ConfigHelper.Adapter adapter) {
			var header = Headers;
			adapter.tryGetFieldValue(header[0], out key);
			tip = adapter.getFieldValue(header[2]);
			adapter.tryGetFieldValue(header[3], out offsetX);
			adapter.tryGetFieldValue(header[4], out offsetY);
			mmIcon = adapter.getFieldValue(header[5]);
			personName = adapter.getFieldValue(header[6]);
			audio = adapter.getFieldValue(header[7]);
			WhenConstructed();
		}


		/// <summary>
		/// Empty, and no callback is assigned to OnDictionaryCreated here, so no extra rows are
		/// added after loading.
		/// </summary>
		static Conductress() {
		}

		public static string[] Headers {
			get{
				return new [] { "key","Remarks","tip","offsetX","offsetY","mmIcon","personName","audio",};
		}

		}
		#region AutoConfiger interface
		/// <summary>
		/// Loads from adapters only if nothing is cached. A second call with different sources is
		/// ignored until UnLoad.
		/// </summary>
		public static void Load(System.Collections.Generic.IEnumerable<global::ConfigHelper.Adapter> sources) {
			if(cfgdict == null) {
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// A repeated key throws from Dictionary.Add and aborts this load, because this loop
		/// catches nothing.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int, Conductress> Create(System.Collections.Generic.IEnumerable<global::ConfigHelper.Adapter> sources) {
			var result = new System.Collections.Generic.Dictionary<int, Conductress>();
			foreach(var adapter in sources) {
				var key = adapter.getFieldValue<int>("key");
				result.Add(key, new Conductress(adapter));
			}
			return result;
		}
		/// <summary>
		/// Matching is case-insensitive, so "OFFSETX" finds offsetX. Int fields unbox only to int
		/// or object: requesting offsetX as float returns false and 0. Unknown names such as
		/// Remarks return default and false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value) {
			object o;
			bool suc = true;
			if(string.Compare(fieldName, "key", true) == 0) {
				o = this.key;
			} else
			if(string.Compare(fieldName, "tip", true) == 0) {
				o = this.tip;
			} else
			if(string.Compare(fieldName, "offsetX", true) == 0) {
				o = this.offsetX;
			} else
			if(string.Compare(fieldName, "offsetY", true) == 0) {
				o = this.offsetY;
			} else
			if(string.Compare(fieldName, "mmIcon", true) == 0) {
				o = this.mmIcon;
			} else
			if(string.Compare(fieldName, "personName", true) == 0) {
				o = this.personName;
			} else
			if(string.Compare(fieldName, "audio", true) == 0) {
				o = this.audio;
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

		private static Conductress CreateFrom(CsvReader csv) {
			return new Conductress(csv);
		}

		private static void CreateByLine(CsvReader csv, System.Action<string[], CsvReader, int> oneLine) {
			int rowCount = 0;

			// Short rows give null for missing fields instead of throwing.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			string[] headers = csv.GetFieldHeaders ();
			while (csv.ReadNextRecord()) {
				rowCount ++;
				try {
					oneLine (headers, csv, rowCount);
				}catch(Exception e) {
					// A failing row is logged with its data row number, counted from 1 after the
					// header, and its raw key, then skipped.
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
			// A null callback means nothing is read.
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
				// The first record is the header row. Failures while creating the reader or
				// reading headers are logged, and the caller is not told that the load stopped.
				using (CsvReader csv = new CsvReader (reader, true)) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine (csv, oneLine);
				}
			}
			catch(System.Exception e) {
				GameDebug.LogException (e);
			}
		}

		public static System.Collections.Generic.Dictionary<int, Conductress> Create(System.IO.TextReader reader) {
			// Presized for 82 entries; larger tables still load.
			System.Collections.Generic.Dictionary<int, Conductress> result = new System.Collections.Generic.Dictionary<int, Conductress> (82);
			CustomLoader (reader, (headers, csv, rowcount) => {
				// int.Parse throws on a blank or non-numeric key, and Add throws on a repeated
				// one. CreateByLine catches both, so such rows are dropped and the first row with
				// each key is kept.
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
		static void CreateOneLine(CsvReader csv,  Dictionary <int, Conductress> dict, System.Predicate<int> keyPred, System.Predicate<Conductress> linePred = null) {
			var key = int.Parse(csv[0]);
			// Keys are checked before CreateFrom, so rejected rows are never constructed. linePred
			// only ever sees a finished row.
			if (keyPred != null && !keyPred (key))
				return;
			var loadLine = CreateFrom (csv);
			if (linePred != null && !linePred (loadLine))
				return;
			dict.Add (key, loadLine);
		}

		static Dictionary <int, Conductress>  CreateByFilter(CsvReader csv, Dictionary <int, Conductress> dict, System.Predicate<int> keyPred, System.Predicate<Conductress> linePred = null)
		{
			// Returns null when both predicates are null. Otherwise it reads cfgfilename again
			// into a new dictionary that is separate from the cache.
			if (keyPred == null && linePred == null)
				return null;
			Dictionary <int, Conductress> result = new Dictionary <int, Conductress> ();
			CreateByMeta ((headers,lineCsv,rowCount) => {
				CreateOneLine(lineCsv, result, keyPred, linePred);});
			return result;

		}
		/// <summary>
		/// For AutoConfiger.Meta
		/// </summary>
		public static Dictionary <int, Conductress> Create()
		{

			Dictionary <int, Conductress> result = new Dictionary <int, Conductress>(82);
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
		/// The caller receives the old table, and later lookups reload it.
		/// </summary>
		public static Dictionary <int, Conductress> UnLoad()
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
			// act runs after the background Load finishes, even if that load failed; the failure
			// is only logged.
			MultiTasks.UIThreadEventMgr.RunNonUITask(() => {
				Load();
			}, result => {
				result.doIfSomething(arg=>GameDebug.LogException(arg));
				if(act != null)
					act();
			}
			);
		}


		public static Conductress GetByKey(int key)
		{
			Load();
			Conductress outval;
			try {
				// A missing key gives null.
				cfgdict.TryGetValue(key, out outval);
				return outval;
			}
			catch(System.Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<KeyValuePair<int, Conductress>> Get(System.Predicate<KeyValuePair<int, Conductress>> match)
		{
			Load();
			try {
				// Filter is applied to the cached dictionary. Any exception is logged and turned
				// into a null result.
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
				// Live view of the dictionary cached at the time of the call.
				return cfgdict.Keys;
			}
			catch(Exception e) {
				GameDebug.LogException(e);
				return null;
			}
		}

		public static System.Collections.Generic.IEnumerable<Conductress> Values()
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








		#region Object interface
		/// <summary>
		/// The hash comes from key alone; equality remains by reference.
		/// </summary>
		public override int GetHashCode() { return key.GetHashCode(); }
		public string DebugString() {
			// Leaves out mmIcon, personName and audio.
			return string.Format("[Conductress: key={0}, tip={1}, offsetX={2}, offsetY={3}]", key, tip, offsetX, offsetY);
		}
		public override string ToString() {
			return string.Format("[Conductress: key={0}, tip={1}, offsetX={2}, offsetY={3}]", key, tip, offsetX, offsetY);
		}
		#endregion
	} // class Conductress
} // namespace CONFIG_Guidance
namespace ConfigHelper {
	using cfgType = CONFIG_Guidance.Conductress;
	/// <summary>
	/// For GameDataController
	/// </summary>
	class GuidanceConductressController : ConfigController {
		/// <summary>
		/// Forwards ConfigController calls to the static members of Conductress; name reports the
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
