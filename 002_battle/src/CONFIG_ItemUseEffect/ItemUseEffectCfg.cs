/*
 * Loads the item-use-effect CSV table into a static dictionary keyed by the string in column 0,
 * builds it on first use, and answers lookups from it. Rows come either from adapters or from CSV
 * text. The CSV path runs CreateByMeta or CustomLoader, then CreateByLine, then a per-row
 * callback, then CreateFrom, then the constructor. Every constructor ends in WhenConstructed,
 * which turns combineUse into coin, gold and item requirements. GetByKey, Get, Keys and Values
 * each call Load first, so the table is built on first use and built again after UnLoad clears it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using FP;

namespace CONFIG_ItemUseEffect
{
	public class ItemUseEffectCfg : Common.MachineBase
	{
		public readonly int modelId;
		public readonly string combineUse;
		/// <summary>
		/// Positions match the columns the constructors read: index 2 is modelId and index 3 is
		/// combineUse. A new array is built on each access.
		/// </summary>
		public static string[] Headers
		{
			get{
				string[] headers = { "Key", "Remarks", "modelId", "combineUse", "useEffectClass", "directResult", "dropResult"};
				return headers;
			}
		}
		public const string cfgfilename = "Assets/Config/ItemUseEffect/ItemUseEffectCfg.csv";
		/// <summary>
		/// Null until a Load overload fills it, and null again after UnLoad. Load builds only while
		/// it is null.
		/// </summary>
		private static Dictionary<string, ItemUseEffectCfg> cfgdict;
		public static void Load (IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null) {
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull ();
			}
		}
		public static Dictionary<string, ItemUseEffectCfg> Create (IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary<string, ItemUseEffectCfg> result = new Dictionary<string, ItemUseEffectCfg> ();
			foreach (var namedadap in sources) {
				var key = namedadap.getFieldValue ("key");
				// A repeated key makes Add throw, and nothing here catches it, so the method
				// returns no dictionary at all.
				result.Add (key, new ItemUseEffectCfg (namedadap));
			}
			return result;
		}
		/// <summary>
		/// Matches the field name without regard to case and casts the boxed value to T. An unknown
		/// name or a failed cast gives default(T) and false. For example, asking for modelId as
		/// long fails because a boxed int unboxes only to int, so value is 0 and the result is
		/// false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			bool isChanged = true;
			if (string.Compare (fieldName, "modelId", true) == 0) {
				obj = modelId;
			}else if (string.Compare (fieldName, "combineUse", true) == 0) {
				obj = combineUse;
			} else {
				obj = default(T);
				isChanged = false;
			}
			try {
				value = (T)obj;
			} catch (Exception) {
				T v;
				v = default(T);
				value = v;
				isChanged = false;
			}
			return isChanged;
		}

		ItemUseEffectCfg (CsvReader csv)
		{
			// An empty or non-numeric cell leaves modelId at 0, since TryParse writes 0 when it
			// fails.
			int.TryParse(csv[2], out modelId);
			combineUse = (csv[3]);
			// Must come after the field assignments, because WhenConstructed reads combineUse.
			WhenConstructed ();
		}
		public ItemUseEffectCfg (ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			adapter.tryGetFieldValue(headers[2], out modelId);
			combineUse = (adapter.getFieldValue(headers[3]));
			WhenConstructed ();
		}
		private static ItemUseEffectCfg CreateFrom (CsvReader csv)
		{
			return new ItemUseEffectCfg (csv);
		}
		/// <summary>
		/// a simple process to read the csv file
		/// </summary>
		/// <param name="csv">Csv.</param>
		/// <param name="oneLine">One line.</param>
		private static void CreateByLine (CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// rowCount counts data records from 1 and excludes the header row; it is the line
			// number reported in the error log.
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders ();
			while (csv.ReadNextRecord ()) {
				rowCount++;
				try {
					// An exception from one row is logged with its row number and key, and the
					// loop goes on, so a bad row is skipped without stopping the load.
					oneLine(headers, csv, rowCount);
				} catch (Exception ex) {
					GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv [0]);
				}
			}
		}
		/// <summary>
		/// Creates the by meta.
		/// </summary>
		/// <param name="configName">Config name.</param>
		/// <param name="oneLine">One line.</param>
		public static void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			// A null callback means the resource is never opened.
			if(oneLine == null)	return;
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				CustomLoader(reader, oneLine);
			});
		}
		/// <summary>
		/// Creates the by meta.
		/// </summary>
		/// <param name="oneLine">One line.</param>
		public static void CreateByMeta (Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta (cfgfilename, oneLine);
		}
		public static void CustomLoader (TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				// true tells CsvReader that the first line holds headers, and the using block
				// disposes the reader when reading ends.
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch (Exception ex)
			{
				// Failures outside a single row, such as while opening or reading headers, end the
				// load here after logging. Rows already handed to oneLine stay processed.
				GameDebug.LogException(ex);
			}
		}
		/// <summary>
		/// Creates the specified reader.
		/// </summary>
		/// <returns>The create.</returns>
		/// <param name="reader">Reader.</param>
		public static Dictionary<string, ItemUseEffectCfg> Create (System.IO.TextReader reader)
		{
			// 20 is only the starting capacity; the dictionary grows past it.
			Dictionary<string, ItemUseEffectCfg> result = new Dictionary<string, ItemUseEffectCfg> (20);
			CustomLoader (reader, (headers, csv, rowCount) => {
				string key_of_this = csv[0];
				// A duplicate key throws inside the callback, and CreateByLine logs and skips that
				// row, so the first row with a given key is the one kept.
				result.Add(key_of_this, CreateFrom(csv));
			});
			return result;
		}
		/// <summary>
		/// Load the specified reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public static void Load (System.IO.TextReader reader)
		{
			if (cfgdict == null) {
				cfgdict = Create (reader);
				OnDictionaryCreated.DoOnceNull ();
			}
		}
		/// <summary>
		/// keyPred runs before the row is parsed, so rejected keys cost no construction, while
		/// linePred sees the built object. A null predicate accepts every row.
		/// </summary>
		private static void CreateOneLine (CsvReader csv, Dictionary<string, ItemUseEffectCfg> dict, Predicate<string> keyPred, Predicate<ItemUseEffectCfg> linePred = null)
		{
			string key_of_this = csv[0];
			if (keyPred != null &&  !keyPred(key_of_this))	return;
			var one_line = CreateFrom(csv);
			if (linePred != null && !linePred(one_line))	return;
			dict.Add(key_of_this, one_line);
		}
		private static Dictionary<string, ItemUseEffectCfg> CreateByFilter (CsvReader csv, Dictionary<string, ItemUseEffectCfg> dict, Predicate<string> keyPred, Predicate<ItemUseEffectCfg> linePred = null)
		{
			// With neither predicate given, the result is null rather than an unfiltered table.
			if (keyPred == null && linePred == null)	return null;
			var result = new Dictionary<string, ItemUseEffectCfg>();
			CreateByMeta (cfgfilename, (headers, lineCsv, rowCount) => {
				CreateOneLine (lineCsv, result, keyPred, linePred);
			});
			return result;
		}
		/// <summary>
		/// Create this instance.
		/// </summary>
		/// <returns>The create.</returns>
		public static Dictionary<string, ItemUseEffectCfg> Create ()
		{
			Dictionary<string, ItemUseEffectCfg> result = new Dictionary<string, ItemUseEffectCfg> (20);
			// result is filled by the callback handed to UseResouce and is returned once
			// CreateByMeta returns.
			CreateByMeta (cfgfilename, (headers, csv, rowCount) => {
				string key_of_this = csv[0];
				result.Add(key_of_this, CreateFrom(csv));
			});
			return result;
		}
		/// <summary>
		/// Load this instance.
		/// </summary>
		public static void Load ()
		{
			if (cfgdict == null) {
				cfgdict = Create ();
				OnDictionaryCreated.DoOnceNull ();
			}
		}
		/// <summary>
		/// UnLoad this instance.
		/// </summary>
		public static Dictionary<string, ItemUseEffectCfg> UnLoad ()
		{
			// Hands back the current dictionary and clears the field, so the next accessor call
			// reads the file again.
			var re = cfgdict;
			cfgdict = null;
			return re;
		}
		static Action loadAction;
		/// <summary>
		/// Load the specified callback.
		/// </summary>
		/// <param name="act">Callback.</param>
		public static void LoadAsyn (Action act)
		{
			// The delegate is created on the first call and reused on later ones.
			if (loadAction == null) {
				loadAction = () => {
					Load ();
				};
			}
			// Load runs off the UI thread. The completion callback logs any exception carried in
			// result and then invokes act, whether or not loading failed.
			MultiTasks.UIThreadEventMgr.RunNonUITask (loadAction, (result) => {
				result.doIfSomething ((arg) => {
					GameDebug.LogException (arg);
				});
				if (act != null) {
					act.Invoke ();
				}
			});
		}
		/// <summary>
		/// 通过key 获得item
		/// </summary>
		/// <returns>The by identifier.</returns>
		/// <param name="key">Identifier.</param>
		public static ItemUseEffectCfg GetByKey (string key)
		{
			Load ();
			try {
				// Checked before TryGetValue, which throws on a null key. A key not in the table
				// also yields null.
				if (key == null)	return null;
				ItemUseEffectCfg result;cfgdict.TryGetValue(key, out result);
				return result;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}
		/// <summary>
		/// 通过条件 获得item
		/// </summary>
		/// <returns>The matching items.</returns>
		/// <param name="match">Condition.</param>
		public static IEnumerable<KeyValuePair<string, ItemUseEffectCfg>> Get (Predicate<KeyValuePair<string, ItemUseEffectCfg>> match)
		{
			Load ();
			try {
				return cfgdict.Filter(match);
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static IEnumerable<string> Keys ()
		{
			Load ();
			try {
				// This is the dictionary's live key view; after UnLoad it still refers to the old
				// dictionary.
				return cfgdict.Keys;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static IEnumerable<ItemUseEffectCfg> Values ()
		{
			Load ();
			try {
				return cfgdict.Values;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}

		//以下为非系统生成代码，由物品使用效果配置类专用，记得执行python脚本来覆盖本文件
		#region Custom
		//这里的值是经过转化后的值
		private int needCoin;
		private int needGold;
		/// <summary>
		/// The field initializer runs before any constructor body, so the map already exists when
		/// WhenConstructed fills it.
		/// </summary>
		private Dictionary<int, int> needItemMap = new Dictionary<int, int>();

		//该函数会在新建本类时被调用，一般只会在加载配置表的工厂函数中被调用
		protected override void WhenConstructed ()
		{
			//根据源值构造一些只读的字段
			//这里配置有一个验证
			if (!string.IsNullOrEmpty (combineUse)) {

				// In each tuple, p1 is read as an item id and p2 as a count.
				var arr = combineUse.SplitToTupleArr (';', '_');
				if (arr != null && arr.Length > 0) {
					//先消耗金币和铜钱的数量
					for (int i = 0, iMax = arr.Length; i < iMax; i++) {
						var need_item_num = 0;
						int need_item_id = 0;
						var one = arr [i];
						int.TryParse (one.p1, out need_item_id);
						int.TryParse (one.p2, out need_item_num);

						// Values TryParse cannot read become 0 and are skipped here, along with
						// negative ids and counts.
						if (need_item_id <= 0 || need_item_num <= 0)
							continue;
						// Id 1 sets the coin cost and id 2 the gold cost, and a later tuple with
						// the same id overwrites the earlier value. For example, tuples (1, 100),
						// (2, 5) and (3001, 2) give NeedCoin 100, NeedGold 5 and, if ItemCfgHelper
						// knows item 3001, NeedItemMap[3001] = 2.
						if (need_item_id == 1) {
							needCoin = need_item_num;
						} else if (need_item_id == 2) {
							needGold = need_item_num;
						} else {
							// Any other id counts only when ItemCfgHelper returns a config for it.
							// The same id appearing twice makes Add throw, which ends construction
							// of this row.
							var cfg = ItemCfgHelper.instance.GetConfig (need_item_id);
							if (cfg != null) {
								needItemMap.Add(need_item_id, need_item_num);
							}
						}
					}
				}
			}
		}

		public int NeedGold { get { return needGold; } }

		public int NeedCoin{ get { return needCoin; } }

		/// <summary>
		/// Returns the live map, so a caller's changes alter the shared config object.
		/// </summary>
		public Dictionary<int, int> NeedItemMap { get { return needItemMap; } }
		#endregion
	}

}
