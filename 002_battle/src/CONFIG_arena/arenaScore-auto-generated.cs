// This file was auto-generated from a .csv file, please do not modify manually
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using System.IO;

namespace CONFIG_arena
{
	//============================================================
	// <T>竞技场累计得分奖励表。</T>
	//============================================================
	public class arenaScore : Common.MachineBase
	{
		//"Csv文件名"
		public const string cfgfilename = "Assets/Config/arena/arenaScore.csv";
		//"key"
		public readonly int key;
		//"score"
		public readonly int score;
		//"reward"
		public readonly string reward;

		//"所有配置的集合"
		static System.Collections.Generic.Dictionary<int,arenaScore> cfgdict;

		/// <summary>
		/// Column 0 fills key through int.TryParse, so a cell like "abc" stores 0. Column 1, the
		/// remarks, is skipped. Columns 2 and 3 fill score and reward.
		/// </summary>
		private arenaScore(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			int.TryParse(csv[0], out key);
			int.TryParse(csv[2], out score);
			reward = csv[3];
			WhenConstructed();
		}
		//ConfigAdapter就是为了不反射而生的类, 类似于CSVReader, 但是相对于CSVReader更接近C#, 更灵活, 具体用法和CSVReader一样的
		public arenaScore(ConfigHelper.Adapter adapter)
		{
			// Fills the fields by header name: fields[0] is "key", fields[2] is "score" and
			// fields[3] is "reward". Index 1, the remarks, is skipped, so these indices must match
			// Headers.
			var fields = Headers;
			adapter.tryGetFieldValue(fields[0], out key);
			adapter.tryGetFieldValue(fields[2], out score);
			reward = adapter.getFieldValue(fields[3]);
			WhenConstructed();
		}
		public static string[] Headers
		{
			get { return new[] {"key", "remarks", "score", "reward"}; }
		}

		/// <summary>
		/// 载入配置
		/// </summary>
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			// Builds only while cfgdict is null; otherwise the sources are ignored.
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// The key is read as an int with getFieldValue&lt;int&gt;. A repeated key makes Add throw,
		/// uncaught here, so Load leaves cfgdict unset.
		/// </summary>
		public static Dictionary<int, arenaScore> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var newcfgdict = new System.Collections.Generic.Dictionary<int, arenaScore>();
			foreach (var arenaScoreAdapter in sources)
			{
				var key = arenaScoreAdapter.getFieldValue<int>("key");
				newcfgdict.Add(key, new arenaScore(arenaScoreAdapter));
			}
			return newcfgdict;
		}

		/// <summary>
		/// Matches names ignoring case. key and score are boxed ints, so T must be int or object.
		/// Asking for "score" as long returns false with 0, while "reward" works as string.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object v;
			var ret = true;
if (string.Compare(fieldName, "key", true) == 0)
{
v = key;
}
else if (string.Compare(fieldName, "score", true) == 0)
{
v = score;
}
else if (string.Compare(fieldName, "reward", true) == 0)
{
v = reward;
}
else
{
 v = default(T);
 ret = false;
}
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
		static CONFIG_arena.arenaScore CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv){
			return new arenaScore(csv);
		}
		private static void CreateByLine(CsvReader csv, Action<String[], CsvReader, int> oneLine)
		{
			// Data rows are numbered from 1 after the header. A failing row is logged with its
			// number and raw key text and then skipped; this includes a row whose key fails
			// int.Parse.
			var rowcount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				rowcount++;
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
		public static void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
		{
			// With a null callback the resource is never opened.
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
		/// The first line is consumed as headers. Failures outside a row are logged, and whatever
		/// rows were already added are kept.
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
		/// Unlike the constructor, this key uses int.Parse. A key cell of "abc" or an empty one
		/// throws FormatException before the item is built, so CreateByLine logs it and leaves the
		/// row out. 14 is only the starting capacity.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int,CONFIG_arena.arenaScore> Create(System.IO.TextReader reader)
		{
			var ret = new System.Collections.Generic.Dictionary<int,arenaScore>(14);
			CustomLoader(reader, (headers, csv, rowCount) => {
				var key = int.Parse(csv[0]);
				ret.Add(key, CreateFrom(csv));
			});
			return ret;
		}

		/// <summary>
		/// 载入配置
		/// </summary>
		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// The key is parsed the same strict way. With keyPred = k =&gt; k &gt; 100, only keys
		/// above 100 are kept, and rejected rows are never constructed.
		/// </summary>
		static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<int, arenaScore> dict, Predicate<int> keyPred, Predicate<arenaScore> linePred = null)
		{
			int key = int.Parse(csv[0]);
			if (keyPred != null && !keyPred(key)) {
				return;
			}
			var item = CreateFrom(csv);
			if (linePred != null && !linePred(item)) {
				return;
			}
			dict.Add(key, item);
		}
		static System.Collections.Generic.Dictionary<int,CONFIG_arena.arenaScore> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<int, arenaScore> dict, Predicate<int> keyPred, Predicate<arenaScore> linePred = null)
		{
			// With no predicate the result is null, not the full table.
			if (keyPred == null && linePred == null) {
				return null;
			}
			var ret = new System.Collections.Generic.Dictionary<int,arenaScore>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, ret, keyPred, linePred);
			});
			return ret;
		}
		/// <summary>
		/// Reads cfgfilename; a duplicate or unparsable key drops only that row.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int,CONFIG_arena.arenaScore> Create()
		{
			var ret = new System.Collections.Generic.Dictionary<int,arenaScore>(14);
			CreateByMeta((headers, csv, rowCount) => {
				var key = int.Parse(csv[0]);
				ret.Add(key, CreateFrom(csv));
			});
			return ret;
		}

		/// <summary>
		/// 载入配置
		/// </summary>
		public static void Load()
		{
			// Every accessor calls this first; it reads the file only while cfgdict is null.
			if (cfgdict == null)
			{
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// Clears the cache, so the next accessor call reloads the file.
		/// </summary>
		public static System.Collections.Generic.Dictionary<int,CONFIG_arena.arenaScore> UnLoad(){
			var ret = cfgdict;
			cfgdict = null;
			return ret;
		}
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
			// act runs even when loading threw, after the error is logged.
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
		public static arenaScore GetByKey(int key)
		{
			// An int key cannot be null, so there is no null check. A missing key returns null.
			Load();
			try
			{
				arenaScore outvalue;
				cfgdict.TryGetValue(key, out outvalue);
				return outvalue;
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<KeyValuePair<int,arenaScore>> Get(Predicate<KeyValuePair<int,arenaScore>> match)
		{
		Load();
			try{
				// Returns null after logging any exception from Filter.
				return cfgdict.Filter(match);
			}catch(System.Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<int> Keys()
		{
			Load();
			try
			{
				// A live view of the dictionary loaded at the time of the call; UnLoad does not
				// change it.
				return cfgdict.Keys;
			}
			catch(System.Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static System.Collections.Generic.IEnumerable<arenaScore> Values()
		{
			Load();
			try
			{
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
	/// Drives the score table through ConfigController by forwarding to arenaScore's static
	/// methods.
	/// </summary>
	internal class arenaarenaScoreController : ConfigController
	{
		public override void Load()
		{
			CONFIG_arena.arenaScore.Load();
		}

		public override void UnLoad()
		{
			CONFIG_arena.arenaScore.UnLoad();
		}

		public override string name
		{
			// This must stay identical to arenaScore.cfgfilename.
			get { return "Assets/Config/arena/arenaScore.csv"; }
		}
		public override void CreateByMeta(string configName, Action<String[], CsvReader, int> oneLine)
		{
			CONFIG_arena.arenaScore.CreateByMeta(configName, oneLine);
		}
	}
}
