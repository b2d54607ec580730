/*
 * Loads the red-point CSV config into a static string-keyed dictionary of rows, and keeps two
 * static int lookups between server red-point ids and RedPointType values. Rows are built either
 * from Adapter objects or from CsvReader rows. Both constructors end in WhenConstructed, which
 * records each row in the lookups. Each Load variant builds the dictionary only while it is null.
 * The getters call Load() first, so a query made before any load reads the default file. UnLoad
 * drops the dictionary so it can be rebuilt, but it leaves the lookups as they are.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using LumenWorks.Framework.IO.Csv;
using UnityEngine;

using Common;

using ConfigHelper;

namespace CONFIG_RedPoint
{
	public class RedPointMap: MachineBase
		{
		        /// <summary>
		        /// Default resource name used by the parameterless CreateByMeta, Create and Load,
		        /// and reported by RedPointRedPointMapController.name.
		        /// </summary>
		        public const string cfgfilename = "Assets/Config/RedPoint/RedPointMap.csv";
			/// <summary>
			/// Column 2 is parsed by member name. Each member's int value is its declaration
			/// position counting from 0 (HOME_WINDOW_HERO is 3), and the static lookups store these
			/// ints, so inserting or reordering members changes them.
			/// </summary>
			public enum RedPointType
				{
				HOME_TOP_WINDOW_MAINCITY,
				HOME_TOP_WINDOW_GROUP,
				HOME_TOP_WINDOW_AREA,
				HOME_WINDOW_HERO,
				HERO_LIST_WINDOW_ROLE,
				HERO_LIST_WINDOW_ROLE_SUMMON,
				ROLE_WINDOW_UPGRADE_STAR,
				ROLE_WINDOW_DRESS_EQUIP,
				ROLE_WINDOW_ADVANCED,
				HOME_WINDOW_FISHING_STAGE,
				FISHING_WINDOW_LOW_LEVEL,
				FISHING_WINDOW_MIDDLE_LEVEL,
				HOME_WINDOW_TASK,
				HOME_WINDOW_DAILY,
				HOME_WINDOW_SIGN_IN,
				HOME_WINWOW_MAIL,
				HOME_WINDOW_SEVER_GIFT,
				HOME_WINDOW_OPEN_GIGT,
				HOME_WINDOW_FRIEND,
				FRIEND_WINDOW_RECEIVE_POWER,
				FRIEND_WINDOW_ADD_FRIEND,
				HOME_WINDOW_STORE,
				HOME_WINDOW_CHAT,
				CHAT_WINDOW_PRIVATE_CHAT,
				HOME_WINDOW_ARENA,
				PVP_ENTRY_WINDOW_ARENA,
				ARENA_WINDOW_BATTLE_LOG,
				ARENA_WINDOW_SUM_POINT,
				ARENA_WINDOW_RANK_REWARD_POINT,
				HOME_WINDOW_GROUP,
				GROUP_WINDOW_SKILL_LEARN,
				GROUP_WINDOW_MANAGER,
				GROUP_WINDOW_MANAGER_ENTER_GROUP,
				HOME_WINDOW_PVE,
				PVE_WINDOW_BATTLE_TOWER,
				BATTLE_TOWER_WINDOW_OPEN_CHEST,
				HOME_WINDOW_ACTIVITY,
				GM_FEEDBACK,
				HOME_WINDOW_FIX_EQUIP,
				FIX_EQUIP_HERO_LIST,
				FIX_EQUIP_LIST,
				HERO_FIX_EQUIP_QUALITY_UP,
				HERO_FIX_EQUIP_START_UP,
				GROUP_SECRET_ENTRY,
				GROUP_SECRET_RES_REWARD,
				GROUP_SECRET_RECORD_KEY,
				MAGIC_SECRET_SCORE_REWARD,
				BATTLE_TOWER_SWEEP_END,
				PVE_MAGIC_SECRET_SCORE_REWARD,
				TEAMBATTLE_FULL_MEMBER,
				PVE_TEAMBATTLE,
				FORTUNE_CAT,
				LIMIT_HERO,
				LIMIT_HERO_Buy_One,
				HOME_WINDOW_PEAK_ARENA,
				PEAK_ARENA_SCORE_REWARD,
				HOME_TOP_FIGHTING_GROWTH,
				HOME_WINDOW_ITEM_BAG,
				ITEM_BAG_ALL_BTN,
				ITEM_BAG_CONSUME_BTN,
				HOME_WINDOW_RANKING,
				RANKING_ARENA_LIST,
				RANKING_ARENA_CHAMPION,
				GROUP_SECRET_ADVENTURE,
				EVIL_BAO_ARRIVE,
				GROUP_SECRET_ROB,
				}

		public readonly RedPointMap.RedPointType RedPointTypeField;
		public readonly int RedPointId;
		public readonly string relativeChain;

		/// <summary>
		/// Null until a Load succeeds, and null again after UnLoad.
		/// </summary>
		static Dictionary<string, RedPointMap> cfgdict;
		/// <summary>
		/// Cached so that LoadAsyn reuses one delegate.
		/// </summary>
		static Action loadAction;

		private RedPointMap(CsvReader csv)
			{
			// Enum.Parse is case-sensitive here and throws on an unknown name; in the CSV path
			// CreateByLine logs that and skips the row.
			RedPointTypeField = (RedPointMap.RedPointType)Enum.Parse(typeof (RedPointMap.RedPointType), csv[2]);

			// A non-numeric cell leaves RedPointId at 0, e.g. "abc" gives 0 while "12" gives 12.
			int.TryParse(csv[3], out RedPointId);
			relativeChain = (csv[4]);
			WhenConstructed();
			}

		/// <summary>
		/// Reads the same three fields by header name, taking the names from Headers positions 2 to
		/// 4.
		/// </summary>
		public RedPointMap(Adapter adapter)
			{
			string[] csvheaders = Headers;

			RedPointTypeField = adapter.getFieldValue<CONFIG_RedPoint.RedPointMap.RedPointType>(csvheaders[2]);
			adapter.tryGetFieldValue<int>(csvheaders[3], out RedPointId);
			relativeChain = adapter.getFieldValue(csvheaders[4]);
			WhenConstructed();
			}

		/// <summary>
		/// Returns a fresh array on each call; the Adapter constructor depends on the positions of
		/// its last three names.
		/// </summary>
		public static string[] Headers
			{
			get{ 
					return new string[] {
							"Remarks",
							"key",
							"RedPointTypeField",
							"RedPointId",
							"relativeChain"
							};
			   }
			}

		public static void Load(IEnumerable<Adapter> sources)
			{
			var IsDictCreatedFirstTime = cfgdict == null;

			// Later calls do nothing until UnLoad resets cfgdict.
			if (IsDictCreatedFirstTime)
				{
				cfgdict = Create(sources);
					OnDictionaryCreated.DoOnceNull();
				}

			}

		public static Dictionary<string, RedPointMap> Create(IEnumerable<Adapter> sources)
			{
			var dict = new Dictionary<string, RedPointMap>();

			foreach (var adapter in sources)
				{
				string key = adapter.getFieldValue("key");
				// A repeated key makes Add throw out of Create uncaught, so Load leaves cfgdict
				// null.
				dict.Add(key, new RedPointMap(adapter));
				}


			return dict;
			}

		/// <summary>
		///
		/// Excel表头名称 或者 类的字段名  都可以的
		///
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
			{
			object obj;

			// Names match ignoring case, so "redpointid" finds RedPointId.
			var findfield = true;

			// RedPointTypeField
			if (string.Compare(fieldName, "RedPointTypeField", true) == 0)
				{
				obj = RedPointTypeField;
				}
			else 
			// RedPointId
			if (string.Compare(fieldName, "RedPointId", true) == 0)
				{
				obj = RedPointId;
				}
			else 
			// relativeChain
			if (string.Compare(fieldName, "relativeChain", true) == 0)
				{
				obj = relativeChain;
				}
			else
				{
				obj = default(T);
				findfield = false;
				}

			try
				{
				// The cast needs T to match the stored type. Asking for RedPointId as long throws
				// here, so the method returns false with a default value; unknown names also
				// return false.
				value = (T)obj;
				}
			catch (Exception e)
				{
				value = default(T);
				findfield = false;
				}

			return findfield;
			}

		private static RedPointMap CreateFrom(CsvReader csv)
			{
			return new RedPointMap(csv);
			}

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
			{
			int linenum = 0;
			csv.MissingFieldAction = MissingFieldAction.ParseError;
			// Headers come from the first row. linenum counts data rows from 1, and a failing row
			// is logged with its number and first cell before reading goes on.
			var headers = csv.GetFieldHeaders();

			while (csv.ReadNextRecord())
				{
				linenum++;

				try
					{
					//读取一行记录
					oneLine(headers, csv, linenum);
					}
				catch (Exception e)
					{
					GameDebug.LogException(e, "key name={1}, line = {0}", linenum, csv[0]);
					}
				}
			}

		/// <summary>
		/// csv行列 遍历回调oneLine;
		/// </summary>
		/// <param name="configName">配置名</param>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
			{
			if (oneLine == null)
				return;
			
			string tbname = configName;

			AutoConfigMgr.UseResouce(tbname, (reader) => CustomLoader(reader, oneLine));


			}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
			{
			CreateByMeta(cfgfilename, oneLine);
			}

		/// <summary>
		/// 自定义Loader
		/// </summary>
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
			{
			try
				{
				// Exceptions outside the row callback, such as a bad header, are logged here and
				// end the read; rows already handled stay in the caller's dictionary.
				using (CsvReader csv = new CsvReader(reader, true))
					{
					csv.MissingFieldAction = MissingFieldAction.ParseError;
					CreateByLine(csv, oneLine);
					}
				}
			catch (Exception exp)
				{
				GameDebug.LogException(exp);
				}
			}

		/// <summary>
		///
		/// 从csv文件加载的方式
		///
		/// </summary>
		public static Dictionary<string, RedPointMap> Create(TextReader reader)
			{
			Dictionary<string, RedPointMap> result = new Dictionary<string, RedPointMap>(70);

			CustomLoader(reader, (headers, csv, rowCount) =>
				{
				// The key is column 0. A duplicate key throws in Add, which CreateByLine logs, so
				// the first row is kept.
				string key = csv[0];
				result.Add(key, CreateFrom(csv));
				});

			return result;

			}


		public static void Load(TextReader reader)
			{
			var IsDictCreatedFirstTime = cfgdict == null;

			if (IsDictCreatedFirstTime)
				{
				cfgdict = Create(reader);
					OnDictionaryCreated.DoOnceNull();
				}

			}

		/// <param name="csv"></param>
		/// <param name="dict"></param>
		/// <param name="keyPred"></param>
		/// <param name="linePred"></param>
		private static void CreateOneLine(CsvReader csv, Dictionary<string, RedPointMap> dict, Predicate<string> keyPred, Predicate<RedPointMap> linePred = null)
			{
			string key = csv[0];

			// keyPred runs before the row is built and linePred after it. A row rejected by
			// linePred has already passed WhenConstructed, so it still enters the static lookups.
			if (keyPred != null && !keyPred(key))
				return;

			var line = CreateFrom(csv);

			if (linePred != null && !linePred(line))
				return;

			dict.Add(key, line);
			}

		/// <param name="csv"></param>
		/// <returns></returns>
		private static Dictionary<string, RedPointMap> CreateByFilter(CsvReader csv, Dictionary<string, RedPointMap> dict, Predicate<string> keyPred, Predicate<RedPointMap> linePred = null)
			{
			// With no predicate it returns null rather than an unfiltered dictionary; otherwise it
			// reads the default file.
			if (keyPred == null && linePred == null)
				return null;
			Dictionary<string, RedPointMap> result = new Dictionary<string, RedPointMap>();
			CreateByMeta((headers, lineCsv, rowCount) =>
				{
				CreateOneLine(lineCsv, result, keyPred, linePred);
				});
			return result;
			}

		public static Dictionary<string, RedPointMap> Create()
			{
			Dictionary<string, RedPointMap> result = new Dictionary<string, RedPointMap>(70);
			
			CreateByMeta((headers, csv, rowCount) =>
				{
				string key = csv[0];
				result.Add(key, CreateFrom(csv));
				});

			return result;
			}

		public static void Load()
			{
			var IsDictCreatedFirstTime = cfgdict == null;

			if (IsDictCreatedFirstTime)
				{
				cfgdict = Create();
					OnDictionaryCreated.DoOnceNull();
				}

			}
		//释放方法。
		public static Dictionary<string, RedPointMap> UnLoad()
			{
			// Returns the dropped dictionary so the caller can still use it. redPointMap and
			// redPointMapTypeFirst are not cleared, and WhenConstructed only adds absent keys, so
			// entries from the first load win on reload.
			Dictionary<string, RedPointMap> ret = cfgdict;

			cfgdict = null;

			return ret;
			}
		public static void LoadAsyn(Action act)
			{
			if (loadAction == null)
				{
				loadAction = () =>
						{
							Load();
						};
				}

			// Load runs off the UI thread. The completion callback logs what the result carries
			// through doIfSomething and then calls act unconditionally.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
				{
				result.doIfSomething(arg=>{
					GameDebug.LogException(arg);
				});

				if (act != null)
					{
					act();
					}
				});
			}

		/// <summary>
		/// 通过 key 找到配置的 RowData
		/// </summary>
		/// <param name="key">索引</param>
		public static RedPointMap GetByKey(string key)
			{
			Load();

			try
				{
				if (key == null)
					return null;

				RedPointMap result = null;

				// If cfgdict is still null, TryGetValue throws; the exception is logged and null
				// is returned, the same as for a missing key.
				cfgdict.TryGetValue(key, out result);

				return result;
				}
			catch (Exception e)
				{
				GameDebug.LogException(e);
				return null;
				}
			}

		public static IEnumerable<KeyValuePair<string, RedPointMap>> Get(Predicate<KeyValuePair<string, RedPointMap>> match)
			{
			Load();

			try
				{
				return cfgdict.Filter(match);
				}
			catch (Exception e)
				{
				GameDebug.LogException(e);
				return null;
				}
			}

		public static IEnumerable<string> Keys()
			{
			Load();

			try
				{
				// Keys and Values return live views of the current dictionary, not copies; after
				// UnLoad they still read the old one.
				return cfgdict.Keys;
				}
			catch (Exception e)
				{
				GameDebug.LogException(e);
				return null;
				}
			}

		public static IEnumerable<RedPointMap> Values()
			{
			Load();

			try
				{
				return cfgdict.Values;
				}
			catch (Exception e)
				{
				GameDebug.LogException(e);
				return null;
				}
			}

		/// <summary>
		/// Maps a server red-point id to a RedPointType int; the first row with a given id wins.
		/// </summary>
		static Dictionary<int, int> redPointMap = new Dictionary<int, int>();

		/// <summary>
		/// Maps a RedPointType int to the first RedPointId seen for that type.
		/// </summary>
		static Dictionary<int, int> redPointMapTypeFirst = new Dictionary<int, int>();

		protected override void WhenConstructed()
			{
			base.WhenConstructed();

			// Example: rows (id 5, HOME_WINDOW_HERO) then (id 9, HOME_WINDOW_HERO) give
			// redPointMap {5:3, 9:3} and redPointMapTypeFirst {3:5}.
			if (!redPointMap.ContainsKey(this.RedPointId))
				{
				redPointMap.Add(RedPointId, (int)RedPointTypeField);
				}

			int redPointType = (int)RedPointTypeField;

			if (!redPointMapTypeFirst.ContainsKey(redPointType))
				{
				redPointMapTypeFirst.Add(redPointType, RedPointId);
				}
			}

		static public int GetRedPointTypeById(int id)
			{
			Load();

			// An unknown id logs an error and returns -1, which matches no RedPointType value.
			if (redPointMap.ContainsKey(id))
				{
				return redPointMap[id];
				}
			else
				{
				GameDebug.LogError(new object[]{"服务器传来的红点Id为：{0}，无法找到", id});
				return -1;
				}
			}

		static public int GetRedPointTypeByIndex(int index)
			{
			Load();

			// Takes a RedPointType int and returns the first RedPointId registered for it. With
			// the example above, index 3 returns 5; an unknown index logs an error and returns -1.
			if (redPointMapTypeFirst.ContainsKey(index))
				{
				return redPointMapTypeFirst[index];
				}
			else
				{
				GameDebug.LogError(new object[]{"本地获取不到下边为：{0}的红点", index});
				return -1;
				}
			}
}
}
