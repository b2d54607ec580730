/*
 * Loads two battle-tower CSV tables into static dictionaries, one per class, keyed by each row's
 * first column, and offers lookups over them. Each class can build its table from adapters, from a
 * TextReader, or from a named resource opened through AutoConfigMgr. The reader-based paths all
 * pass each record through CustomLoader and CreateByLine to a per-row callback. Load fills the
 * static cfgdict only while it is null, and UnLoad sets it back to null so that the next Load or
 * query rebuilds it. The two controller classes pass Load, UnLoad, name and CreateByMeta through
 * to these static methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;
using ConfigHelper;

namespace CONFIG_battleTower
{
	public class BattleTowerBossCfg : global::Common.MachineBase
	{
		/// <summary>
		/// Resource name that the parameterless CreateByMeta hands to AutoConfigMgr.UseResouce; the
		/// controller also reports it as its name.
		/// </summary>
		public const string cfgfilename = "Assets/Config/battleTower/BattleTowerBossCfg.csv";
		public readonly int bossId;
		public readonly string rewardInfo;
		public readonly string bossName;
		public readonly string bossIcon;
		public readonly string bossDesc;
		/// <summary>
		/// Shared cache for all lookups; null means not loaded. Every Load overload sets it only
		/// when it is null, and UnLoad clears it.
		/// </summary>
		static Dictionary<string, BattleTowerBossCfg> cfgdict = null;
		/// <summary>
		/// Reads columns by position: bossId from column 2, rewardInfo from 5, and name, icon and
		/// description from 7 to 9. Columns 0, 1, 3, 4 and 6 are not stored. If column 2 is not an
		/// integer, TryParse leaves bossId at 0.
		/// </summary>
		private BattleTowerBossCfg(CsvReader csv)
		{
			int.TryParse(csv[2], out this.bossId);
			this.rewardInfo = csv[5];
			this.bossName = csv[7];
			this.bossIcon = csv[8];
			this.bossDesc = csv[9];
			WhenConstructed();
		}

		public BattleTowerBossCfg (ConfigHelper.Adapter adapter)
		{
			// The array keeps the CSV column order, so headers[2] is "bossId" just as csv[2] is
			// the bossId column.
			string[] headers = {"key","Remarks","bossId","pro","levelLimit","rewardInfo","dropIds","bossName","bossIcon","bossDesc"};
			adapter.tryGetFieldValue<int>(headers[2], out bossId);
			this.rewardInfo = adapter.getFieldValue(headers[5]);
			this.bossName = adapter.getFieldValue(headers[7]);
			this.bossIcon = adapter.getFieldValue(headers[8]);
			this.bossDesc = adapter.getFieldValue(headers[9]);
			WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				return new string[]{"key","Remarks","bossId","pro","levelLimit","rewardInfo","dropIds","bossName","bossIcon","bossDesc"};
			}
		}

		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				// Reached only on the call that actually builds cfgdict, so later Load calls raise
				// no notification.
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}

		public static Dictionary<string, BattleTowerBossCfg> Create (IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary<string, BattleTowerBossCfg> dict = new Dictionary<string, BattleTowerBossCfg>();
			foreach (var adapter in sources)
			{
				var key = adapter.getFieldValue("key");
				// A duplicate or null key makes Dictionary.Add throw here. Nothing catches it in
				// this loop, so the whole Create call fails. The reader-based paths behave
				// differently.
				dict.Add(key, new BattleTowerBossCfg(adapter));
			}
			return dict;
		}

		/// <summary>
		/// Matches fieldName without regard to case, boxes the field and unboxes it to T.
		/// GetByFieldName&lt;int&gt;("BOSSID", out v) returns true. With T = long, the boxed int
		/// cannot unbox to long, so the catch sets default and returns false. An unknown name
		/// returns false with value = default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object retObj;
			bool retValue = true;

			if (string.Compare(fieldName, "bossId", true) == 0)
				retObj = this.bossId;
			else if (string.Compare(fieldName, "rewardInfo", true) == 0)
				retObj = this.rewardInfo;
			else if (string.Compare(fieldName, "bossName", true) == 0)
				retObj = this.bossName;
			else if (string.Compare(fieldName, "bossIcon", true) == 0)
				retObj = this.bossIcon;
			else if (string.Compare(fieldName, "bossDesc", true) == 0)
				retObj = this.bossDesc;
			else
			{
				retValue = false;
				retObj = default(T);
			}
			try {
				value =  (T)retObj;
			}
			catch(Exception)
			{
				value = default(T);
				retValue = false;
			}
			return retValue;
		}

		//读取一行 
		private static BattleTowerBossCfg CreateFrom (CsvReader csv)
		{
			return new BattleTowerBossCfg(csv);
		}
		/// <summary>
		/// rowCount counts data records from 1 and excludes the header. An exception from one row
		/// is logged with that count and the row's first column, and reading goes on, so one bad
		/// row is skipped rather than ending the load.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			//一行一行的读取
			int rowCount = 0;
			// Short rows give empty strings for their missing columns instead of making the reader
			// throw.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			// Because the reader was opened with hasHeaders true, this returns the header row, and
			// the same array is passed to every callback.
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				++rowCount;
				try {
					oneLine(headers, csv, rowCount);
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// 根据文件名加载并创建 config字典数据（建议runtime下使用）
		/// </summary>

		///通过提供每一行处理的方法创建出不同的字典
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			// A null callback returns before any resource is opened.
			if (oneLine == null)
				return;
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				CustomLoader(reader, oneLine);
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// Treats the first line as headers. Errors outside the per-row handling, such as a
		/// malformed file, are logged here, so the caller keeps whatever rows were added before the
		/// failure.
		/// </summary>
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (CsvReader csv = new CsvReader(reader, true)) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}
			catch(Exception ep)
			{
				GameDebug.LogException(ep);
			}
		}
				
			
		/// <summary>
		/// 12 is only the initial capacity. If two rows share key "A", Add throws on the second.
		/// CreateByLine catches and logs that error, so the first "A" row is kept and the later one
		/// is dropped.
		/// </summary>
		public static Dictionary<string, BattleTowerBossCfg> Create (TextReader reader)
		{
			var dict = new Dictionary<string, BattleTowerBossCfg> (12);
			CustomLoader (reader, (_, csv, rowCount)=>{
				var key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});
			return dict;
		}
		public static void Load(TextReader reader)
		{
			if(cfgdict == null)
			{
				cfgdict = Create(reader);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
			
		/// <summary>
		/// The key filter runs before the row object is built, so a rejected key never constructs
		/// one; the line filter then sees the built object.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, BattleTowerBossCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerBossCfg> linePred = null)
		{
			var key = csv[0];
			if(keyPred != null && !keyPred(key))//key过滤
				return;

			var attr = CreateFrom(csv);
			if(linePred != null && !linePred(attr))//行函数过滤
				return;
			dict.Add(key, attr);
		}
		///<remarks> keyPred and linePred 如果都填null 返回 null
		/// 这适用于根据key值或者csv的内容进行筛选数据</remarks>
		private static Dictionary<string, BattleTowerBossCfg> CreateByFilter (CsvReader csv, Dictionary<string, BattleTowerBossCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerBossCfg> linePred = null)
		{
			if(keyPred == null && linePred == null)
				return null;
			
			var filterDict = new Dictionary<string, BattleTowerBossCfg>();
			CreateByMeta ((_, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, filterDict, keyPred, linePred);
			});
			return filterDict;
		}

		/////	<summary> 创建方法Create（会创建一个新的字典，不管是否已存在）  </summary>
			public static Dictionary<string, BattleTowerBossCfg> Create ()
			{
				var dict = new Dictionary<string, BattleTowerBossCfg> (12);
				CreateByMeta ((_, csv, rowCount)=>{
					var key = csv[0];
					dict.Add(key, CreateFrom(csv));
				});
				return dict;
			}
			/// <summary> 加载方法 Load（如果已经加载过，则不会重复加载）</summary>
			public static void Load()
			{
				if(cfgdict == null)
				{
					cfgdict = Create();
					Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				}
			}
			/// <summary> 卸载方法Unload（如果没有引用字典的地方，GC就会回收这份内存） </summary>
			public static Dictionary<string, BattleTowerBossCfg> UnLoad()
			{
				var result = cfgdict;
				cfgdict = null;
				return result;
			}

		/// <summary>
		/// Created once and reused on each LoadAsyn call. It wraps the idempotent Load, so repeated
		/// calls rebuild nothing once cfgdict is set.
		/// </summary>
		static Action loadAction;
		///异步Action。
		public static void LoadAsyn(Action act)
		{
			if(loadAction == null)
				loadAction = ()=>{
					Load();
				};
			// The completion callback logs any exception held in result and then calls act. act
			// runs whether or not the load failed.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => {
				result.doIfSomething(arg=>{
					GameDebug.LogException(arg);
				});
				if(act != null)
					act();
			});

		}

		/////	<summary> 获取key对应的配置   </summary>
			public static BattleTowerBossCfg GetByKey (string key)
			{
				// The first query loads the table lazily.
				Load();
				try
				{
					// Checked first because Dictionary.TryGetValue throws on a null key. A key
					// that is not present returns null, the default TryGetValue leaves in attr.
					if(key == null)
						return null;
					BattleTowerBossCfg attr;
					cfgdict.TryGetValue(key, out attr);
					return attr;
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep);
					return null;
				}
			}

			////////	<summary> 筛选字典中满足match()条件的所有行  </summary>
				public static IEnumerable<KeyValuePair<string, BattleTowerBossCfg>> Get (Predicate<KeyValuePair<string, BattleTowerBossCfg>> match)
				{
					Load();
					try
					{
						// Any exception from the filter is logged and turns into a null result
						// instead of reaching the caller.
						return cfgdict.Filter(match);
					}
					catch(Exception ep)
					{
						GameDebug.LogException(ep);
						return null;
					}
				}

			/// <summary>  所有key组成的集合，ICollection&lt;string&gt;类型 </summary>
			public static IEnumerable<string> Keys()
			{
				Load();
				try
				{
					// Returns the Keys view of the dictionary that is current at call time; after
					// UnLoad it still reflects that old dictionary.
					return cfgdict.Keys;
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep);
					return null;
				}
			}
			/// <summary> 所有value组成的集合，ICollection&lt;BattleTowerBossCfg&gt;类型 </summary>
			public static IEnumerable<BattleTowerBossCfg> Values()
			{
				Load();
				try
				{
					return cfgdict.Values;
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep);
					return null;
				}
			}
	}
}
namespace ConfigHelper
{
	/// <summary>
	/// Registers this table with the ConfigController machinery by forwarding each member to the
	/// static BattleTowerBossCfg methods.
	/// </summary>
	internal class battleTowerBattleTowerBossCfgController : ConfigController
	{
		#region implemented abstract members of ConfigController
		public override void Load()
		{
			CONFIG_battleTower.BattleTowerBossCfg.Load();
		}
		#endregion

		#region IController implementation
		public override void UnLoad()
		{
			CONFIG_battleTower.BattleTowerBossCfg.UnLoad();
		}
		#endregion

		#region implemented abstract members of ConfigController

		/// <summary>
		/// Reports the CSV resource name as the controller's name.
		/// </summary>
		public override string name {
			get {
				return CONFIG_battleTower.BattleTowerBossCfg.cfgfilename;
			}
		}

		#endregion

		#region implemented abstract members of ConfigController

		/// <summary>
		/// Lets the controller run a custom per-row callback over any named resource by passing it
		/// to BattleTowerBossCfg.CreateByMeta.
		/// </summary>
		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_battleTower.BattleTowerBossCfg.CreateByMeta(configName, oneLine);
		}

		#endregion


	}
}
namespace CONFIG_battleTower
{
	/// <summary>
	/// Chest table, built and cached in the same way as the boss table, with one extra typed column
	/// parsed into EKeyType.
	/// </summary>
	public class BattleTowerChestCfg : global::Common.MachineBase
	{
		public const string cfgfilename = "Assets/Config/battleTower/BattleTowerChestCfg.csv";
		public readonly int Id;
		public readonly string Icon;
		public readonly string NameIcon;
		public readonly string Quality;
		public readonly string Name;
		public readonly string Desc;
		public readonly BattleTowerServer.EKeyType chestType;
		/// <summary>
		/// Shared cache; null means not loaded. Load sets it only when it is null, and UnLoad
		/// clears it.
		/// </summary>
		static Dictionary<string, BattleTowerChestCfg> cfgdict = null;
		/// <summary>
		/// Columns 2 to 8 map to Id through chestType, and columns 0 and 1 are skipped. Enum.Parse
		/// is case-sensitive and throws on empty or unknown text. On the CSV path, CreateByLine
		/// catches that, logs it and skips the row. Numeric text such as "1" is accepted as the
		/// underlying value.
		/// </summary>
		private BattleTowerChestCfg(CsvReader csv)
		{
			int.TryParse(csv[2], out this.Id);
			this.Icon = csv[3];
			this.NameIcon = csv[4];
			this.Quality = csv[5];
			this.Name = csv[6];
			this.Desc = csv[7];
			this.chestType =  (BattleTowerServer.EKeyType)Enum.Parse(typeof(BattleTowerServer.EKeyType), csv[8]);
			WhenConstructed();
		}

		public BattleTowerChestCfg (ConfigHelper.Adapter adapter)
		{
			// Header order matches the CSV columns, so each index here names the same column the
			// CSV constructor reads.
			string[] headers = {"key","Remarks","Id","Icon","NameIcon","Quality","Name","Desc","chestType"};
			adapter.tryGetFieldValue<int>(headers[2], out Id);
			this.Icon = adapter.getFieldValue(headers[3]);
			this.NameIcon = adapter.getFieldValue(headers[4]);
			this.Quality = adapter.getFieldValue(headers[5]);
			this.Name = adapter.getFieldValue(headers[6]);
			this.Desc = adapter.getFieldValue(headers[7]);
			this.chestType = adapter.getFieldValue<global::BattleTowerServer.EKeyType>(headers[8]);
			WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				return new string[]{"key","Remarks","Id","Icon","NameIcon","Quality","Name","Desc","chestType"};
			}
		}

		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}

		public static Dictionary<string, BattleTowerChestCfg> Create (IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary<string, BattleTowerChestCfg> dict = new Dictionary<string, BattleTowerChestCfg>();
			foreach (var adapter in sources)
			{
				var key = adapter.getFieldValue("key");
				// Duplicate or null keys throw here and end the whole adapter-based Create,
				// because this loop has no per-row catch.
				dict.Add(key, new BattleTowerChestCfg(adapter));
			}
			return dict;
		}

		/// <summary>
		/// Lookup is case-insensitive. A type mismatch in the unboxing cast, or an unknown name,
		/// returns false with value = default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object retObj;
			bool retValue = true;

			if (string.Compare(fieldName, "Id", true) == 0)
				retObj = this.Id;
			else if (string.Compare(fieldName, "Icon", true) == 0)
				retObj = this.Icon;
			else if (string.Compare(fieldName, "NameIcon", true) == 0)
				retObj = this.NameIcon;
			else if (string.Compare(fieldName, "Quality", true) == 0)
				retObj = this.Quality;
			else if (string.Compare(fieldName, "Name", true) == 0)
				retObj = this.Name;
			else if (string.Compare(fieldName, "Desc", true) == 0)
				retObj = this.Desc;
			else if (string.Compare(fieldName, "chestType", true) == 0)
				retObj = this.chestType;
			else
			{
				retValue = false;
				retObj = default(T);
			}
			try {
				value =  (T)retObj;
			}
			catch(Exception)
			{
				value = default(T);
				retValue = false;
			}
			return retValue;
		}

		//读取一行 
		private static BattleTowerChestCfg CreateFrom (CsvReader csv)
		{
			return new BattleTowerChestCfg(csv);
		}
		/// <summary>
		/// Gives each row a 1-based count that excludes the header. A failing row is logged with
		/// its count and key and then skipped, so the remaining rows still load.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			//一行一行的读取
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				++rowCount;
				try {
					oneLine(headers, csv, rowCount);
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// 根据文件名加载并创建 config字典数据（建议runtime下使用）
		/// </summary>

		///通过提供每一行处理的方法创建出不同的字典
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			// A null callback returns without opening the resource.
			if (oneLine == null)
				return;
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				CustomLoader(reader, oneLine);
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// Opens the reader with the first line as headers. File-level errors are logged, leaving
		/// any rows already handled in place.
		/// </summary>
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (CsvReader csv = new CsvReader(reader, true)) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}
			}
			catch(Exception ep)
			{
				GameDebug.LogException(ep);
			}
		}
				
			
		/// <summary>
		/// 7 is only the initial capacity. For a repeated key, the later row's Add throws, is
		/// logged per row and is dropped, so the first row wins.
		/// </summary>
		public static Dictionary<string, BattleTowerChestCfg> Create (TextReader reader)
		{
			var dict = new Dictionary<string, BattleTowerChestCfg> (7);
			CustomLoader (reader, (_, csv, rowCount)=>{
				var key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});
			return dict;
		}
		public static void Load(TextReader reader)
		{
			if(cfgdict == null)
			{
				cfgdict = Create(reader);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
			
		/// <summary>
		/// Skips construction for rejected keys and applies the line filter to the built object
		/// before adding it.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, BattleTowerChestCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerChestCfg> linePred = null)
		{
			var key = csv[0];
			if(keyPred != null && !keyPred(key))//key过滤
				return;

			var attr = CreateFrom(csv);
			if(linePred != null && !linePred(attr))//行函数过滤
				return;
			dict.Add(key, attr);
		}
		///<remarks> keyPred and linePred 如果都填null 返回 null
		/// 这适用于根据key值或者csv的内容进行筛选数据</remarks>
		private static Dictionary<string, BattleTowerChestCfg> CreateByFilter (CsvReader csv, Dictionary<string, BattleTowerChestCfg> dict, Predicate<string> keyPred, Predicate<BattleTowerChestCfg> linePred = null)
		{
			if(keyPred == null && linePred == null)
				return null;
			
			var filterDict = new Dictionary<string, BattleTowerChestCfg>();
			CreateByMeta ((_, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, filterDict, keyPred, linePred);
			});
			return filterDict;
		}

		/////	<summary> 创建方法Create（会创建一个新的字典，不管是否已存在）  </summary>
			public static Dictionary<string, BattleTowerChestCfg> Create ()
			{
				var dict = new Dictionary<string, BattleTowerChestCfg> (7);
				CreateByMeta ((_, csv, rowCount)=>{
					var key = csv[0];
					dict.Add(key, CreateFrom(csv));
				});
				return dict;
			}
			/// <summary> 加载方法 Load（如果已经加载过，则不会重复加载）</summary>
			public static void Load()
			{
				if(cfgdict == null)
				{
					cfgdict = Create();
					Common.MachineBase.OnDictionaryCreated.DoOnceNull();
				}
			}
			/// <summary> 卸载方法Unload（如果没有引用字典的地方，GC就会回收这份内存） </summary>
			public static Dictionary<string, BattleTowerChestCfg> UnLoad()
			{
				var result = cfgdict;
				cfgdict = null;
				return result;
			}

		static Action loadAction;
		///异步Action。
		public static void LoadAsyn(Action act)
		{
			if(loadAction == null)
				loadAction = ()=>{
					Load();
				};
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => {
				result.doIfSomething(arg=>{
					GameDebug.LogException(arg);
				});
				if(act != null)
					act();
			});

		}

		/////	<summary> 获取key对应的配置   </summary>
			public static BattleTowerChestCfg GetByKey (string key)
			{
				// The first query triggers the load.
				Load();
				try
				{
					// Returning early on a null key keeps TryGetValue from throwing; a key that is
					// not present gives null.
					if(key == null)
						return null;
					BattleTowerChestCfg attr;
					cfgdict.TryGetValue(key, out attr);
					return attr;
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep);
					return null;
				}
			}

			////////	<summary> 筛选字典中满足match()条件的所有行  </summary>
				public static IEnumerable<KeyValuePair<string, BattleTowerChestCfg>> Get (Predicate<KeyValuePair<string, BattleTowerChestCfg>> match)
				{
					Load();
					try
					{
						return cfgdict.Filter(match);
					}
					catch(Exception ep)
					{
						GameDebug.LogException(ep);
						return null;
					}
				}

			/// <summary>  所有key组成的集合，ICollection&lt;string&gt;类型 </summary>
			public static IEnumerable<string> Keys()
			{
				// Each accessor loads on demand, and any exception is logged and replaced by null.
				Load();
				try
				{
					return cfgdict.Keys;
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep);
					return null;
				}
			}
			/// <summary> 所有value组成的集合，ICollection&lt;BattleTowerChestCfg&gt;类型 </summary>
			public static IEnumerable<BattleTowerChestCfg> Values()
			{
				Load();
				try
				{
					return cfgdict.Values;
				}
				catch(Exception ep)
				{
					GameDebug.LogException(ep);
					return null;
				}
			}
	}
}
namespace ConfigHelper
{
	/// <summary>
	/// Forwards the ConfigController members to the static BattleTowerChestCfg methods so that the
	/// generic config machinery can load, unload and scan this table.
	/// </summary>
	internal class battleTowerBattleTowerChestCfgController : ConfigController
	{
		#region implemented abstract members of ConfigController
		public override void Load()
		{
			CONFIG_battleTower.BattleTowerChestCfg.Load();
		}
		#endregion

		#region IController implementation
		public override void UnLoad()
		{
			CONFIG_battleTower.BattleTowerChestCfg.UnLoad();
		}
		#endregion

		#region implemented abstract members of ConfigController

		public override string name {
			get {
				return CONFIG_battleTower.BattleTowerChestCfg.cfgfilename;
			}
		}

		#endregion

		#region implemented abstract members of ConfigController

		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_battleTower.BattleTowerChestCfg.CreateByMeta(configName, oneLine);
		}

		#endregion


	}
}
