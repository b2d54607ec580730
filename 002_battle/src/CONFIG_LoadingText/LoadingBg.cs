/*
 * Loads the loading-screen background table into a static dictionary keyed by the integer in
 * column 0, built on first use. Rows pass through CustomLoader and CreateByLine to one constructor
 * call each. The custom part keeps a flat array of all rows, filled by a hook that the static
 * constructor installs on OnDictionaryCreated, which Load calls through DoOnceNull after building
 * the dictionary. GetRandomBg filters that array by the player's level and VIP against each row's
 * min:max ranges, caches the filtered lists until either value changes, and picks one row at
 * random.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_LoadingText
{
	public class LoadingBg : Common.MachineBase
	{
		public readonly int key;
		public readonly string bgSprite;
		public readonly string levelOpen;
		public readonly string VipOpen;
		public readonly string text;
		/// <summary>
		/// Index 0 is the key, and indexes 2 to 5 are the four text columns, in constructor order.
		/// </summary>
		public static string[] Headers
		{
			get{
				string[] headers = { "key", "Remarks", "bgSprite", "levelOpen", "VipOpen", "text"};
				return headers;
			}
		}
		public const string cfgfilename = "Assets/Config/LoadingText/LoadingBg.csv";
		private static Dictionary<int, LoadingBg> cfgdict;
		public static void Load (IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null) {
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull ();
			}
		}
		public static Dictionary<int, LoadingBg> Create (IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary<int, LoadingBg> result = new Dictionary<int, LoadingBg> ();
			foreach (var namedadap in sources) {
				// The adapter yields the key as int. A repeated key makes Add throw, leaving the
				// method without a result.
				var key = namedadap.getFieldValue<int> ("key");
				result.Add (key, new LoadingBg (namedadap));
			}
			return result;
		}
		/// <summary>
		/// Lookup ignores case. A failed cast gives default(T) and false; asking for key as string,
		/// for example, throws InvalidCastException and so yields null and false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			bool isChanged = true;
			if (string.Compare (fieldName, "key", true) == 0) {
				obj = key;
			}else if (string.Compare (fieldName, "bgSprite", true) == 0) {
				obj = bgSprite;
			}else if (string.Compare (fieldName, "levelOpen", true) == 0) {
				obj = levelOpen;
			}else if (string.Compare (fieldName, "VipOpen", true) == 0) {
				obj = VipOpen;
			}else if (string.Compare (fieldName, "text", true) == 0) {
				obj = text;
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

		LoadingBg (CsvReader csv)
		{
			// The key is parsed again from column 0. TryParse leaves 0 on failure, but the
			// int.Parse calls in the loaders throw first on the same cell.
			int.TryParse(csv[0], out key);
			bgSprite = (csv[2]);
			levelOpen = (csv[3]);
			VipOpen = (csv[4]);
			text = (csv[5]);
			WhenConstructed ();
		}
		public LoadingBg (ConfigHelper.Adapter adapter)
		{
			var headers = Headers;
			adapter.tryGetFieldValue(headers[0], out key);
			bgSprite = (adapter.getFieldValue(headers[2]));
			levelOpen = (adapter.getFieldValue(headers[3]));
			VipOpen = (adapter.getFieldValue(headers[4]));
			text = (adapter.getFieldValue(headers[5]));
			WhenConstructed ();
		}
		private static LoadingBg CreateFrom (CsvReader csv)
		{
			return new LoadingBg (csv);
		}
		/// <summary>
		/// a simple process to read the csv file
		/// </summary>
		/// <param name="csv">Csv.</param>
		/// <param name="oneLine">One line.</param>
		private static void CreateByLine (CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// rowCount is the 1-based data row number, header excluded. A row that throws is
			// logged and skipped.
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders ();
			while (csv.ReadNextRecord ()) {
				rowCount++;
				try {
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
			// A null callback skips opening the resource entirely.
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
				// true marks the first CSV line as headers, and the using block disposes the
				// reader afterwards.
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}
		/// <summary>
		/// Creates the specified reader.
		/// </summary>
		/// <returns>The create.</returns>
		/// <param name="reader">Reader.</param>
		public static Dictionary<int, LoadingBg> Create (System.IO.TextReader reader)
		{
			// 19 is only the starting capacity.
			Dictionary<int, LoadingBg> result = new Dictionary<int, LoadingBg> (19);
			CustomLoader (reader, (headers, csv, rowCount) => {
				// int.Parse throws on an empty or non-numeric key, and a repeated key throws in
				// Add. CreateByLine logs either one and skips the row, so the first row with a
				// given key is kept.
				int key_of_this = int.Parse(csv[0]);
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
		private static void CreateOneLine (CsvReader csv, Dictionary<int, LoadingBg> dict, Predicate<int> keyPred, Predicate<LoadingBg> linePred = null)
		{
			// The key is parsed and checked before the row is built, while linePred judges the
			// built object. Null predicates accept every row.
			int key_of_this = int.Parse(csv[0]);
			if (keyPred != null &&  !keyPred(key_of_this))	return;
			var one_line = CreateFrom(csv);
			if (linePred != null && !linePred(one_line))	return;
			dict.Add(key_of_this, one_line);
		}
		private static Dictionary<int, LoadingBg> CreateByFilter (CsvReader csv, Dictionary<int, LoadingBg> dict, Predicate<int> keyPred, Predicate<LoadingBg> linePred = null)
		{
			// Returns null rather than a full copy when no predicate is given.
			if (keyPred == null && linePred == null)	return null;
			var result = new Dictionary<int, LoadingBg>();
			CreateByMeta (cfgfilename, (headers, lineCsv, rowCount) => {
				CreateOneLine (lineCsv, result, keyPred, linePred);
			});
			return result;
		}
		/// <summary>
		/// Create this instance.
		/// </summary>
		/// <returns>The create.</returns>
		public static Dictionary<int, LoadingBg> Create ()
		{
			Dictionary<int, LoadingBg> result = new Dictionary<int, LoadingBg> (19);
			CreateByMeta (cfgfilename, (headers, csv, rowCount) => {
				int key_of_this = int.Parse(csv[0]);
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
		public static Dictionary<int, LoadingBg> UnLoad ()
		{
			// Returns the old dictionary and clears the field, so the next accessor call rebuilds
			// the table.
			var re = cfgdict;
			cfgdict = null;
			return re;
		}
		/// <summary>
		/// Load the specified callback.
		/// </summary>
		/// <param name="act">Callback.</param>
		public static void LoadAsyn (Action act)
		{
			// A new delegate is made on each call. On completion, any exception is logged and act
			// is then invoked, whether or not loading failed.
			MultiTasks.UIThreadEventMgr.RunNonUITask (() => {
				Load ();
			}, (result) => {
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
		public static LoadingBg GetByKey (int key)
		{
			Load ();
			try {
				// A key not in the table yields null.
				LoadingBg result;cfgdict.TryGetValue(key, out result);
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
		public static IEnumerable<KeyValuePair<int, LoadingBg>> Get (Predicate<KeyValuePair<int, LoadingBg>> match)
		{
			Load ();
			try {
				return cfgdict.Filter(match);
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static IEnumerable<int> Keys ()
		{
			Load ();
			try {
				// The dictionary's live key view; after UnLoad it still refers to the old
				// dictionary.
				return cfgdict.Keys;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static IEnumerable<LoadingBg> Values ()
		{
			Load ();
			try {
				return cfgdict.Values;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}
		}

		//以下为非系统生成代码，由LoadingBg配置类专用，记得执行python脚本来覆盖本文件
		#region Custom
		static Action fillTipList = () => {
			//当装载全部pack时被调用
			var values = cfgdict.Values;
			// Sizes the array to the row count and copies the values in the dictionary's
			// enumeration order. It reads cfgdict, so it must run only after the dictionary
			// exists.
			tipList = new LoadingBg[values.Count];
			values.CopyTo(tipList, 0);
		};

		/// <summary>
		/// The static field initializer for fillTipList runs before this body, so the delegate
		/// assigned here is not null. The static constructor runs before any LoadingBg static
		/// member is first used, so the hook is in place before Load can run. OnDictionaryCreated
		/// belongs to MachineBase, so this assignment replaces the hook for every subclass.
		/// </summary>
		static LoadingBg()
		{
			Common.MachineBase.OnDictionaryCreated = fillTipList;
		}

		/// <summary>
		/// Snapshot of every row. GetRandomBg fills it itself if the hook has not.
		/// </summary>
		static LoadingBg[] tipList;

		static System.Random r = new System.Random();

		/// <summary>
		/// Level and VIP the two lists were last built for. They start at -1, so the first call
		/// still builds the lists even for level 0 and VIP 0.
		/// </summary>
		static int tempLevel = -1;

		static int tempVip = -1;

		/// <summary>
		/// Both lists are reused: they are cleared and refilled only when the player's level or VIP
		/// changes.
		/// </summary>
		static List<LoadingBg> openList = new List<LoadingBg> ();
		static List<LoadingBg> defaultOpenList = new List<LoadingBg> ();

		/// <summary>
		/// Gets the random level tip.
		/// </summary>
		/// <returns>The random level tip.</returns>
		public static LoadingBg GetRandomBg()
		{
			Load ();
			// Covers the case where Load ran but the hook did not fill tipList.
			if (tipList == null)
				fillTipList ();
			var data = NSGameData.GameData.GetUserDataByDataHolder ();
			int level = 0;
			int vip = 0;
			// Without user data, the level and VIP are both taken as 0.
			if (data != null) {
				level = data.Level;
				vip = data.Vip;
			}
			if (level != tempLevel || vip != tempVip) {
				openList.Clear();
				defaultOpenList.Clear();
				foreach(LoadingBg tip in tipList)
				{
					// Each range is a min:max string, and int.Parse on both halves throws for a
					// cell without a colon or with a non-number. For example, levelOpen "10:30"
					// and VipOpen "0:5" admit a player at level 12 with VIP 3; every bound is
					// inclusive.
					string[] temps = tip.VipOpen.Split(new char[]{':'});
					string[] tempLevels = tip.levelOpen.Split(new char[]{':'});
					int vip1 = int.Parse(temps[0]);
					int vip2 = int.Parse(temps[1]);
					int level1 = int.Parse(tempLevels[0]);
					int level2 = int.Parse(tempLevels[1]);
					// Rows with level range 0:0 and VIP range 0:15 form the fallback pool. They
					// never enter openList, even for a player inside those ranges.
					if (level1 == 0 && level2 == 0 && vip1 == 0 && vip2 == 15) {
						defaultOpenList.Add(tip);
					} else if (vip1 <= vip && vip2 >= vip && level1 <= level && level2 >= level) {
						openList.Add(tip);
					}
				}
				tempLevel = level;
				tempVip = vip;
			}
			LoadingBg returnTip = null;
			// Random.Next(0, n) returns 0 to n-1, so each matching row is equally likely. The
			// fallback pool is used only when no row matches.
			if(openList.Count > 0)
			{
				int k =r.Next(0, openList.Count);
				returnTip = openList[k];
			}
			else
			{
				int k =r.Next(0,defaultOpenList.Count);
				returnTip = defaultOpenList[k];
			}
			if (returnTip == null)
				return null;
			return returnTip;
		}
		#endregion
	}

}
