// This file was auto-generated from a .csv file, please do not modify manually
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using System.IO;

namespace CONFIG_arena
{
	//============================================================
	// <T>竞技场副本表。</T>
	//============================================================
	public class arenaInfo : Common.MachineBase
	{
		//"Csv文件名"
		public const string cfgfilename = "Assets/Config/arena/arenaInfo.csv";
		//"id"
		public readonly int id;
		//"copyId"
		public readonly string copyId;
		//"copyType"
		public readonly int copyType;
		//"name"
		public readonly string name;
		//"次数"
		public readonly int count;
		//"openLv"
		public readonly int openLv;
		//"cost"
		public readonly int cost;
		//"buyTimesCost"
		public readonly int buyTimesCost;
		//"胜利cd时间"
		public readonly int winCdTime;
		//"失败cd时间"
		public readonly int loseCdTime;
		//"最高分数"
		public readonly int maxScore;
		//"描述"
		public readonly string describe;
		//"胜利分数"
		public readonly string winScore;
		//"失败分数"
		public readonly string failScore;

		//"所有配置的集合"
		static System.Collections.Generic.Dictionary<string,arenaInfo> cfgdict;

		/// <summary>
		/// Reads one CSV record by column position. Column 0 is the key and column 1 the remarks,
		/// and neither is stored here. Columns 2 to 15 fill the fields in Headers order. Each
		/// int.TryParse leaves its field at 0 when the cell is empty or not a number, so a blank
		/// openLv cell reads as 0 instead of failing the row.
		/// </summary>
		private arenaInfo(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			int.TryParse(csv[2], out id);
			copyId = csv[3];
			int.TryParse(csv[4], out copyType);
			name = csv[5];
			int.TryParse(csv[6], out count);
			int.TryParse(csv[7], out openLv);
			int.TryParse(csv[8], out cost);
			int.TryParse(csv[9], out buyTimesCost);
			int.TryParse(csv[10], out winCdTime);
			int.TryParse(csv[11], out loseCdTime);
			int.TryParse(csv[12], out maxScore);
			describe = csv[13];
			winScore = csv[14];
			failScore = csv[15];
			// Runs only after every field is assigned; the adapter constructor ends the same way.
			WhenConstructed();
		}
		//ConfigAdapter就是为了不反射而生的类, 类似于CSVReader, 但是相对于CSVReader更接近C#, 更灵活, 具体用法和CSVReader一样的
		public arenaInfo(ConfigHelper.Adapter adapter)
		{
			// Fills the same fields as the CSV constructor, but looks each one up by header name
			// through the adapter. fields[2] is "id" and fields[15] is "failScore", so these
			// indices must stay in step with the Headers array.
			var fields = Headers;
			adapter.tryGetFieldValue(fields[2], out id);
			copyId = adapter.getFieldValue(fields[3]);
			adapter.tryGetFieldValue(fields[4], out copyType);
			name = adapter.getFieldValue(fields[5]);
			adapter.tryGetFieldValue(fields[6], out count);
			adapter.tryGetFieldValue(fields[7], out openLv);
			adapter.tryGetFieldValue(fields[8], out cost);
			adapter.tryGetFieldValue(fields[9], out buyTimesCost);
			adapter.tryGetFieldValue(fields[10], out winCdTime);
			adapter.tryGetFieldValue(fields[11], out loseCdTime);
			adapter.tryGetFieldValue(fields[12], out maxScore);
			describe = adapter.getFieldValue(fields[13]);
			winScore = adapter.getFieldValue(fields[14]);
			failScore = adapter.getFieldValue(fields[15]);
			WhenConstructed();
		}
		/// <summary>
		/// Builds a fresh array on every read, so a caller that changes an element cannot affect
		/// later lookups. The order matches the column positions the CsvReader constructor uses.
		/// </summary>
		public static string[] Headers
		{
			get { return new[] {"key", "remarks", "id", "copyId", "copyType", "name", "count", "openLv", "cost", "buyTimesCost", "winCdTime", "loseCdTime", "maxScore", "describe", "winScore", "failScore"}; }
		}

		/// <summary>
		/// 载入配置
		/// </summary>
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			// Only the first load after start-up or after UnLoad builds the dictionary. While
			// cfgdict is set, further Load calls do nothing, even with different sources.
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// The key is the adapter's "key" field as a string. Add throws on a repeated key and
		/// nothing here catches it, so one duplicate aborts the whole build and Load leaves cfgdict
		/// null.
		/// </summary>
		public static Dictionary<string, arenaInfo> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var newcfgdict = new System.Collections.Generic.Dictionary<string, arenaInfo>();
			foreach (var arenaInfoAdapter in sources)
			{
				var key = arenaInfoAdapter.getFieldValue("key");
				newcfgdict.Add(key, new arenaInfo(arenaInfoAdapter));
			}
			return newcfgdict;
		}

		/// <summary>
		/// Matches names ignoring case, so "COUNT" finds count. The field is boxed into object and
		/// cast back to T. GetByFieldName&lt;int&gt;("count", out v) succeeds, but
		/// GetByFieldName&lt;long&gt;("count", out v) returns false with v = 0, because a boxed int
		/// only unboxes to int. "key" and "remarks" cannot be reached here.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object v;
			var ret = true;
if (string.Compare(fieldName, "id", true) == 0)
{
v = id;
}
else if (string.Compare(fieldName, "copyId", true) == 0)
{
v = copyId;
}
else if (string.Compare(fieldName, "copyType", true) == 0)
{
v = copyType;
}
else if (string.Compare(fieldName, "name", true) == 0)
{
v = name;
}
else if (string.Compare(fieldName, "count", true) == 0)
{
v = count;
}
else if (string.Compare(fieldName, "openLv", true) == 0)
{
v = openLv;
}
else if (string.Compare(fieldName, "cost", true) == 0)
{
v = cost;
}
else if (string.Compare(fieldName, "buyTimesCost", true) == 0)
{
v = buyTimesCost;
}
else if (string.Compare(fieldName, "winCdTime", true) == 0)
{
v = winCdTime;
}
else if (string.Compare(fieldName, "loseCdTime", true) == 0)
{
v = loseCdTime;
}
else if (string.Compare(fieldName, "maxScore", true) == 0)
{
v = maxScore;
}
else if (string.Compare(fieldName, "describe", true) == 0)
{
v = describe;
}
else if (string.Compare(fieldName, "winScore", true) == 0)
{
v = winScore;
}
else if (string.Compare(fieldName, "failScore", true) == 0)
{
v = failScore;
}
else
{
 // An unknown name still casts default(T) cleanly below, so only ret carries the failure.
 v = default(T);
 ret = false;
}
			// The InvalidCastException from a type mismatch is caught here and becomes a false
			// result instead of an exception.
			try
			{
value = (T)v;
			}
			catch (Exception)
			{
				value = default(T);
				ret = false;
			}
			return ret;
		}
		static CONFIG_arena.arenaInfo CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv){
			return new arenaInfo(csv);
		}
		private static void CreateByLine(CsvReader csv, Action<String[], CsvReader, int> oneLine)
		{
			var rowcount = 0;
			// A short record gives empty strings when a missing column such as csv[15] is indexed,
			// instead of throwing.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				rowcount++;
				// An exception in one row, such as a duplicate key in Add, is logged with its row
				// number and column-0 key, and the loop goes on, so the other rows still load.
				try
				{
					oneLine(headers, csv, rowcount);
				}
				catch(Exception e)
				{
					GameDebug.LogException(e, "key name={1}, line = {0}", rowcount, csv[0]);
				}
			}
		}
		/// <summary>
		/// With a null callback the resource is never opened. Otherwise UseResouce hands a reader
		/// for configName to CustomLoader, which feeds each record to oneLine.
		/// </summary>
		public static void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
		{
			if (oneLine == null)
			{
				return;
			}
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => CustomLoader(reader, oneLine));
		}
		public static void CreateByMeta(Action<String[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// The CsvReader is built with hasHeaders true, so the first line is taken as headers, and
		/// the using block disposes it. Errors outside a single row are logged and swallowed, such
		/// as unreadable headers, so callers get whatever rows were added before the failure,
		/// possibly none.
		/// </summary>
		public static void CustomLoader(System.IO.TextReader reader, System.Action<String[],CsvReader,int> oneLine)
		{
			try{
				using( var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true) ) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}catch(Exception e){
				GameDebug.LogException(e);
			}
		}

		/// <summary>
		/// The column-0 string is the key, and 6 is only the starting capacity. On a repeated key
		/// the second row's object is built, then Add throws. The row is logged and skipped, and
		/// the first row with that key stays.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,CONFIG_arena.arenaInfo> Create(System.IO.TextReader reader)
		{
			var ret = new System.Collections.Generic.Dictionary<string,arenaInfo>(6);
			CustomLoader(reader, (headers, csv, rowCount) => {
				var key = csv[0];
				ret.Add(key, CreateFrom(csv));
			});
			return ret;
		}

		/// <summary>
		/// 载入配置
		/// </summary>
		public static void Load(System.IO.TextReader reader)
		{
			// When a table is already loaded, the given reader is not read at all.
			if (cfgdict == null)
			{
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// keyPred is tested before the object is built, so a rejected key never reaches the
		/// constructor. linePred then sees the built item. A null predicate accepts every row.
		/// </summary>
		static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, arenaInfo> dict, Predicate<string> keyPred, Predicate<arenaInfo> linePred = null)
		{
			string key = csv[0];
			if (keyPred != null && !keyPred(key)) {
				return;
			}
			var item = CreateFrom(csv);
			if (linePred != null && !linePred(item)) {
				return;
			}
			dict.Add(key, item);
		}
		/// <summary>
		/// With both predicates null it returns null, not the full table. Otherwise it rereads
		/// cfgfilename and keeps only the rows that pass.
		/// </summary>
		static System.Collections.Generic.Dictionary<string,CONFIG_arena.arenaInfo> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, arenaInfo> dict, Predicate<string> keyPred, Predicate<arenaInfo> linePred = null)
		{
			if (keyPred == null && linePred == null) {
				return null;
			}
			var ret = new System.Collections.Generic.Dictionary<string,arenaInfo>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, ret, keyPred, linePred);
			});
			return ret;
		}
		/// <summary>
		/// Reads the default file cfgfilename and keys each row by column 0, handling duplicates
		/// the same way as Create(reader).
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,CONFIG_arena.arenaInfo> Create()
		{
			var ret = new System.Collections.Generic.Dictionary<string,arenaInfo>(6);
			CreateByMeta((headers, csv, rowCount) => {
				var key = csv[0];
				ret.Add(key, CreateFrom(csv));
			});
			return ret;
		}

		/// <summary>
		/// 载入配置
		/// </summary>
		public static void Load()
		{
			// Every accessor below calls this first. The first call reads the CSV file; later
			// calls return at once until UnLoad clears cfgdict.
			if (cfgdict == null)
			{
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// Returns the loaded dictionary, or null if none is loaded, and clears the cache. The next
		/// GetByKey, Get, Keys or Values call reads the file again.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string,CONFIG_arena.arenaInfo> UnLoad(){
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		/// <summary>
		/// Created once, so every LoadAsyn call passes the same delegate. It calls the
		/// parameterless Load, so a table already loaded is not reread.
		/// </summary>
		static Action loadAction;
		/// <summary>
		/// 异步开启线程进行读取并创建
		/// 读取、创建均在新的独立线程中进行, ，创建完成后会调用回调
		/// </summary>
		/// <param name="act">Act.</param>
		public static void LoadAsyn(Action act)
		{
			if (loadAction == null) {
				loadAction = new Action (() => {
					Load ();
				});
			}
			// The completion callback logs through result.doIfSomething, then calls act whether or
			// not loading failed, so act cannot assume the table is loaded.
			MultiTasks.UIThreadEventMgr.RunNonUITask (loadAction, (result) => {
				result.doIfSomething(arg => { GameDebug.LogException(arg); });
				if (act != null)
				{
					act();
				};
			});
		}
		/// <summary>
		/// 根据给定的键，取出指定的配置对象
		/// </summary>
		/// <param name="key">关键词</param>
		public static arenaInfo GetByKey(String key)
		{
			// Loads on demand, so a lookup works without an earlier explicit Load. A null key
			// returns null before TryGetValue, which would throw on it. A missing key also gives
			// null.
			Load();
			try
			{
				if (key == null)
				{
					return null;
				}
				arenaInfo outvalue;
				cfgdict.TryGetValue(key, out outvalue);
				return outvalue;
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<KeyValuePair<string,arenaInfo>> Get(Predicate<KeyValuePair<string,arenaInfo>> match)
		{
		Load();
			try{
				// Any exception from Filter is logged and null is returned, so callers must handle
				// null.
				return cfgdict.Filter(match);
			}catch(System.Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<String> Keys()
		{
			Load();
			try
			{
				// Returns the dictionary's live key collection. After UnLoad it still refers to
				// the old dictionary, not to a reloaded one.
				return cfgdict.Keys;
			}
			catch(System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<arenaInfo> Values()
		{
			Load();
			try
			{
				// Same as Keys: a live view of whichever dictionary was loaded at the time of the
				// call.
				return cfgdict.Values;
			}
			catch(System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

	}
}

namespace ConfigHelper
{
	/// <summary>
	/// Lets ConfigController drive this table by name. Load and UnLoad forward to the static
	/// methods, and UnLoad drops the returned dictionary.
	/// </summary>
	internal class arenaarenaInfoController : ConfigController
	{
		public override void Load()
		{
			CONFIG_arena.arenaInfo.Load();
		}

		public override void UnLoad()
		{
			CONFIG_arena.arenaInfo.UnLoad();
		}

		public override string name
		{
			// This is the same text as arenaInfo.cfgfilename, so the two must change together.
			get { return "Assets/Config/arena/arenaInfo.csv"; }
		}
		public override void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
		{
			CONFIG_arena.arenaInfo.CreateByMeta(configName, oneLine);
		}
	}
}
