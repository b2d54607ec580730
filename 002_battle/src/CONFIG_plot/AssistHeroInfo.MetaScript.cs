/*
 * Loads assist-hero rows from a CSV table into a key-to-row dictionary, parsing each row's string
 * columns into lookup structures and indexing every constructed row by levelId in a static map.
 * Rows come either from adapters matched by header name or from a CsvReader by column index, and
 * both paths end in WhenConstructed. The Load overloads build the dictionary only while it is
 * null; UnLoad clears it and the level map so the next Load rebuilds both. The static queries then
 * scan a level's rows for one whose round window contains the given round.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;
using Common;
using FP;

namespace CONFIG_plot
{
	public class AssistHeroInfo : Common.MachineBase
	{
		public const string cfgfilename = "Assets/Config/plot/AssistHeroInfo.csv";
		public readonly int levelId;
		public readonly int assistRound;
		public readonly int continueRound;
		public readonly int heroModelId;
		public readonly string assistType;
		public readonly string damage;
		public readonly int initEnergy;
		public readonly string battlePosIndex;
		public readonly float posX;
		public readonly float posY;
		public readonly float posZ;

		/// <summary>
		/// Career-to-position pairs parsed from battlePosIndex; the field initializer runs before
		/// the constructor body, so WhenConstructed can add to it.
		/// </summary>
		private Dictionary<int, int> assistHeroPosIndexMap = new Dictionary<int, int>();
#region constructor
		/// <summary>
		/// Reads by column index: 0 is the key and 1 the remarks, so fields start at 2; a cell that
		/// fails to parse leaves its field at 0.
		/// </summary>
		AssistHeroInfo(CsvReader csv)
		{
			int.TryParse(csv[2],out this.levelId);
			int.TryParse(csv[3],out this.assistRound);
			int.TryParse(csv[4],out this.continueRound);
			int.TryParse(csv[5],out this.heroModelId);
			this.assistType = csv[6];
			this.damage = csv[7];
			int.TryParse(csv[8],out this.initEnergy);
			this.battlePosIndex = csv[9];
			float.TryParse(csv[10],out this.posX);
			float.TryParse(csv[11],out this.posY);
			float.TryParse(csv[12],out this.posZ);
			WhenConstructed();
		}
		/// <summary>
		/// Reads the same fields by header name, using the Headers order.
		/// </summary>
		public AssistHeroInfo(Adapter adapter)
		{
			var headers = Headers;
			adapter.tryGetFieldValue(headers[2],out this.levelId);
			adapter.tryGetFieldValue(headers[3],out this.assistRound);
			adapter.tryGetFieldValue(headers[4],out this.continueRound);
			adapter.tryGetFieldValue(headers[5],out this.heroModelId);
			this.assistType = adapter.getFieldValue(headers[6]);
			this.damage = adapter.getFieldValue(headers[7]);
			adapter.tryGetFieldValue(headers[8],out this.initEnergy);
			this.battlePosIndex = adapter.getFieldValue(headers[9]);
			adapter.tryGetFieldValue(headers[10],out this.posX);
			adapter.tryGetFieldValue(headers[11],out this.posY);
			adapter.tryGetFieldValue(headers[12],out this.posZ);
			WhenConstructed();
		}
#endregion

		/// <summary>
		/// Key-to-row table; null means not loaded, and every Load overload tests it for that.
		/// </summary>
		static Dictionary<string,AssistHeroInfo> cfgdict;
		/// <summary>
		/// levelId to every row constructed since the last UnLoad, filled by WhenConstructed and
		/// queried by the static lookups below.
		/// </summary>
		static Dictionary<int, List<AssistHeroInfo>> assistHeroInfoMap = new Dictionary<int, List<AssistHeroInfo>>();
		private int[] assistTypeArr = null;
		private Dictionary<int,int> damageMap = null;
		public static string[] Headers
		{
			get
			{
				var headers = new string[]
				{
					"key",
					"Remarks",
					"levelId",
					"assistRound",
					"continueRound",
					"heroModelId",
					"assistType",
					"damage",
					"initEnergy",
					"battlePosIndex",
					"posX",
					"posY",
					"posZ",
				};
				return headers;
			}
		}

		public static void Load(IEnumerable<Adapter> sources)
		{
			if(cfgdict == null)
			{
				cfgdict = Create(sources);
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// Dictionary.Add throws on a repeated key, and nothing here catches it.
		/// </summary>
		public static Dictionary<string,AssistHeroInfo> Create(IEnumerable<Adapter> sources)
		{
			Dictionary<string,AssistHeroInfo> tmpdict = new Dictionary<string,AssistHeroInfo>();
			foreach(var adapter in sources)
			{
				var key = adapter.getFieldValue("key");
				tmpdict.Add(key,new AssistHeroInfo(adapter));
			}
			return tmpdict;
		}
		/// <summary>
		/// Names match case-insensitively. The cast unboxes, so T must be the field's exact type:
		/// asking for posX as int fails and returns false with value 0.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object tmp = null;
			bool isSucceed = true;
			if(String.Compare(fieldName, "levelId", true) == 0)
			{
				tmp = levelId;
			}
			else if(String.Compare(fieldName, "assistRound", true) == 0)
			{
				tmp = assistRound;
			}
			else if(String.Compare(fieldName, "continueRound", true) == 0)
			{
				tmp = continueRound;
			}
			else if(String.Compare(fieldName, "heroModelId", true) == 0)
			{
				tmp = heroModelId;
			}
			else if(String.Compare(fieldName, "assistType", true) == 0)
			{
				tmp = assistType;
			}
			else if(String.Compare(fieldName, "damage", true) == 0)
			{
				tmp = damage;
			}
			else if(String.Compare(fieldName, "initEnergy", true) == 0)
			{
				tmp = initEnergy;
			}
			else if(String.Compare(fieldName, "battlePosIndex", true) == 0)
			{
				tmp = battlePosIndex;
			}
			else if(String.Compare(fieldName, "posX", true) == 0)
			{
				tmp = posX;
			}
			else if(String.Compare(fieldName, "posY", true) == 0)
			{
				tmp = posY;
			}
			else if(String.Compare(fieldName, "posZ", true) == 0)
			{
				tmp = posZ;
			}
			else
			{
				tmp = default(T);
				isSucceed = false;
			}
			try
			{
				value = (T)tmp;
			}
			catch(Exception)
			{
				value = default(T);
				isSucceed = false;
			}
			return isSucceed;
		}
		static AssistHeroInfo CreateFrom(CsvReader csv)
		{
			return new AssistHeroInfo(csv);
		}
		/// <summary>
		/// rowCount counts data rows from 1. An exception from one row is logged with its row
		/// number and key, and reading goes on with the next row.
		/// </summary>
		static void CreateByLine(CsvReader csv, Action<string[],CsvReader,int> oneLine)
		{
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();
			while(csv.ReadNextRecord())
			{
				++rowCount;
				try{ oneLine(headers, csv, rowCount); }
				catch(Exception ex){ GameDebug.LogException(ex, "key name={1}, line = {0}",rowCount, csv[0]); }
			}
		}
		/// <summary>
		/// A null callback returns at once, without opening the resource.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (oneLine == null)
				return ;
			AutoConfigMgr.UseResouce(configName, (reader) => 
			{
				CustomLoader(reader, oneLine);
			});
		}
		public static void CreateByMeta(Action<string[],CsvReader,int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// Opening or reading failures are logged and not rethrown, so callers keep whatever rows
		/// were added before the failure.
		/// </summary>
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using(var csv = new CsvReader(reader, true))
				{
					// 确定有表头 
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch(Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}
		public static Dictionary<string,AssistHeroInfo> Create(TextReader reader)
		{
			//field size: 7
			var result = new Dictionary<string,AssistHeroInfo>(7);
			// Duplicate keys throw inside the row callback, so CreateByLine logs them and skips
			// that row.
			CustomLoader(reader, (headers, csv, rowCount) => 
			{
				var key = csv[0];
				result.Add(key,CreateFrom(csv));
			});
			return result;
		}
		public static void Load(TextReader reader)
		{
			if(cfgdict == null)
			{
				cfgdict = Create(reader);
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// The key predicate runs before the row is built; the line predicate sees the built row.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<string,AssistHeroInfo> dict, Predicate<string> keyPred, Predicate<AssistHeroInfo> linePred = null)
		{
			var key = csv[0];
			if(keyPred != null && !keyPred(key)) 
				return ;
			var info = CreateFrom(csv);
			if(linePred != null && !linePred(info))
				return ;
			dict.Add(key,info);
		}
		static Dictionary<string, AssistHeroInfo> CreateByFilter(CsvReader csv, Dictionary<string,AssistHeroInfo> dict, Predicate<string> keyPred, Predicate<AssistHeroInfo> linePred = null)
		{
			if(keyPred == null && linePred == null)
				return null;
			var result = new Dictionary<string,AssistHeroInfo>();
			CreateByMeta((headers, lineCsv, rowCount) =>
			{
				AssistHeroInfo.CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			return result;
		}
		//自动用的
		public static Dictionary<string,AssistHeroInfo> Create()
		{
			//field size: 7
			var result = new Dictionary<string,AssistHeroInfo>(7);
			CreateByMeta((headers, csv, rowCount) =>
			{
				var key = csv[0];
				result.Add(key,CreateFrom(csv));
			});
			return result;
		}
		public static void Load()
		{
			if(cfgdict == null)
			{
				cfgdict = Create();
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// Returns the old table to the caller.
		/// </summary>
		public static Dictionary<string,AssistHeroInfo> UnLoad()
		{
			var tmp = cfgdict;
			cfgdict = null;
			assistHeroInfoMap.Clear();
			return tmp;
		}

		static Action loadAction;
		/// <summary>
		/// The Load delegate is created once and reused. The completion callback logs any exception
		/// from the background Load and then runs act.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if(loadAction == null)
				loadAction = () => Load();
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
			{
				result.doIfSomething(ex=>GameDebug.LogException(ex));
				if(act != null) act();
			});
		}

		public static AssistHeroInfo GetByKey(string key)
		{
			// Loads on first use; a null or unknown key returns null.
			Load();
			try{
				if(key == null)
					return null;
				AssistHeroInfo value;
				cfgdict.TryGetValue(key,out value);
				return value;
			}
			catch(Exception ex){
				GameDebug.LogException(ex);
				return null;
			}
		}
		public static IEnumerable<KeyValuePair<string,AssistHeroInfo>> Get(Predicate<KeyValuePair<string,AssistHeroInfo>> match)
		{
			Load();
			try{ return cfgdict.Filter(match); }
			catch(Exception ex){ GameDebug.LogException(ex); return (IEnumerable<KeyValuePair<string,AssistHeroInfo>>)null; }
		}
		public static IEnumerable<string> Keys()
		{
			Load();
			// Returns the dictionary's live key view, not a copy.
			try{ return cfgdict.Keys; }
			catch(Exception ex){ GameDebug.LogException(ex); return (IEnumerable<string>)null; }
		}
		public static IEnumerable<AssistHeroInfo> Values()
		{
			Load();
			try{ return cfgdict.Values; }
			catch(Exception ex){ GameDebug.LogException(ex); return (IEnumerable<AssistHeroInfo>)null; }
		}

		/// <summary>
		/// Parses assistType, damage and battlePosIndex once per row and registers the row under
		/// its levelId.
		/// </summary>
		protected override void WhenConstructed()
		{
			base.WhenConstructed();
			if (!string.IsNullOrEmpty(assistType))
			{
				// Blank or non-numeric parts are skipped; "1,,x,2" yields [1, 2]. assistTypeArr
				// stays null when no part is valid.
				var strArr = assistType.Split(',');
				int length = strArr.Length;
				int[] arrTmp = new int[length];
				int noneNullLength = 0;
				for (int i = 0; i < length; i++) 
				{
					var str = strArr[i];
					if (string.IsNullOrEmpty(str)) continue;
					var intTmp = 0;
					if (!int.TryParse(str, out intTmp)) continue;
					arrTmp[noneNullLength++] = intTmp;
				}
				if (noneNullLength > 0) 
				{
					assistTypeArr = new int[noneNullLength];
					for (int i = 0; i < noneNullLength; i++) 
					{
						assistTypeArr[i] = arrTmp[i];
					}
				}
			}
			if (!string.IsNullOrEmpty(damage)) 
			{
				// Each pair's first part is the key and its second the value; pairs that fail to
				// parse are skipped, and for a repeated key the first pair wins.
				var arrTmp = damage.SplitToTupleArr(';', '_');
				int length = arrTmp.Length;
				damageMap = new Dictionary<int, int>(length);
				for (int i = 0; i < length; i++) 
				{
					var typeInt = 0;
					var typeStr = arrTmp[i].p1;
					if (!int.TryParse(typeStr, out typeInt)) continue;
					var intTmp = 0;
					var valueStr = arrTmp[i].p2;
					if (!int.TryParse(valueStr, out intTmp)) continue;
					if (damageMap.ContainsKey(typeInt)) continue;
					damageMap.Add(typeInt, intTmp);
				}
			}
			if (assistHeroInfoMap.ContainsKey(levelId))
			{
				List<AssistHeroInfo> assistHeroInfoList = assistHeroInfoMap[levelId];
				assistHeroInfoList.Add(this);
			}
			else 
			{
				List<AssistHeroInfo> assistHeroInfoList = new List<AssistHeroInfo>();
				assistHeroInfoList.Add(this);
				assistHeroInfoMap.Add(levelId, assistHeroInfoList);
			}
			{
				if(!string.IsNullOrEmpty(battlePosIndex))
				{
					// Pairs split on ';' and then '_'; a pair with fewer than two parts is
					// skipped. int.Parse throws on a non-numeric part, and Add throws on a
					// repeated career.
					var strArr = battlePosIndex.Split(';');
					for(int i = 0, max = strArr.Length; i < max; i ++)
					{
						var matchStrings = strArr [i].Split(new char[]{ '_'});
						if(matchStrings.Length<2)continue;
						assistHeroPosIndexMap.Add(int.Parse(matchStrings[0]),int.Parse(matchStrings[1]));
					}
				}
			}
		}
		/// <summary>
		/// True only when a valid assistType entry equals 2.
		/// </summary>
		public bool NeedHideHero()
		{
			if (assistTypeArr == null) return false;
			for (int i = 0, max = assistTypeArr.Length; i < max; i++) 
			{
				if (assistTypeArr[i] == 2)
					 return true;
			}
			return false;
		}
		/// <summary>
		/// A -1 key overrides all others; otherwise the player type is tried before the model id,
		/// both in the same key space. With "-1_50" this returns 50 whatever the arguments. Returns
		/// -1 when no key matches or damage was empty.
		/// </summary>
		public int GetDamage(BattleCommon.ePlayerType type, int modelId)
		{
			if (damageMap == null) return -1;
			if (damageMap.ContainsKey(-1))
				 return damageMap[-1];
			var key = (int)type;
			if (damageMap.ContainsKey(key))
				 return damageMap[key];
			if (damageMap.ContainsKey(modelId))
				 return damageMap[modelId];
			return -1;
		}
		/// <summary>
		/// Careers without an entry fall back to 3.
		/// </summary>
		public int GetHeroBattlePosIndex(int mainRoleCareer){
			if (!assistHeroPosIndexMap.ContainsKey (mainRoleCareer)) {
				return 3; 
			}
			return assistHeroPosIndexMap [mainRoleCareer];
		}
		/// <summary>
		/// copyId is matched against levelId keys. Only this lookup loads the table first; the two
		/// below need an earlier Load.
		/// </summary>
		public static AssistHeroInfo GetAssistHeroInfo(int copyId,int round,int assistModelId)
		{
			Load();
			if (!assistHeroInfoMap.ContainsKey(copyId)) return null;
			List<AssistHeroInfo> assistHeroInfoList = assistHeroInfoMap[copyId];
			if (assistHeroInfoList == null || assistHeroInfoList.Count <= 0) return null;
			int minAssistRound = -1;
			AssistHeroInfo assistHeroInfoResult = null;
			for (int i = 0, max = assistHeroInfoList.Count; i < max; i++) 
			{
				AssistHeroInfo assistHeroInfo = assistHeroInfoList[i];
				if (assistHeroInfo == null) continue;
				if (assistHeroInfo.heroModelId != assistModelId) continue;
				bool isFit = false;
				int assistStartRound = assistHeroInfo.assistRound;
				int assistEndRound = assistHeroInfo.continueRound;
				// A negative continueRound means the window has no end; otherwise both ends are
				// inclusive, and a row whose start is after its end never fits.
				if (assistEndRound < 0)
				{
					isFit = round >= assistStartRound;
				}
				else
				{
					isFit = round >= assistStartRound && round <= assistEndRound && assistStartRound <= assistEndRound;
				}
				if (isFit) 
				{
					// Among fitting rows the latest start wins, and on ties the first in file
					// order. Rows starting at 2 with no end and at 5 ending at 8: round 6 picks
					// the start-5 row, round 9 the start-2 row.
					if (minAssistRound == -1 || assistStartRound > minAssistRound) 
					{
						minAssistRound = assistStartRound;
						assistHeroInfoResult = assistHeroInfo;
					}
				}
			}
			return assistHeroInfoResult;
		}
		/// <summary>
		/// Returns every row of the level whose window holds the round, whatever its model; null
		/// when the level has no rows.
		/// </summary>
		public static List<AssistHeroInfo> GetAssistHeroInfoList(int copyId,int round)
		{
			if (!assistHeroInfoMap.ContainsKey(copyId)) return null;
			List<AssistHeroInfo> assistHeroInfoList = assistHeroInfoMap[copyId];
			if (assistHeroInfoList == null || assistHeroInfoList.Count <= 0) return null;
			List<AssistHeroInfo> list = new List<AssistHeroInfo>();
			for (int i = 0, max = assistHeroInfoList.Count; i < max; i++) 
			{
				AssistHeroInfo assistHeroInfo = assistHeroInfoList[i];
				if (assistHeroInfo == null) continue;
				bool isFit = false;
				int assistStartRound = assistHeroInfo.assistRound;
				int assistEndRound = assistHeroInfo.continueRound;
				if (assistEndRound < 0)
				{
					isFit = round >= assistStartRound;
				}
				else
				{
					isFit = round >= assistStartRound && round <= assistEndRound && assistStartRound <= assistEndRound;
				}
				if (isFit) 
				{
					list.Add(assistHeroInfo);
				}
			}
			return list;
		}
		/// <summary>
		/// Same window test as above, restricted to one model; stops at the first fit.
		/// </summary>
		public static bool CheckHasAssistHero(int copyId, int round, int modelId)
		{
			if (!assistHeroInfoMap.ContainsKey(copyId)) return false;
			List<AssistHeroInfo> assistHeroInfoList = assistHeroInfoMap[copyId];
			if (assistHeroInfoList == null || assistHeroInfoList.Count <= 0) return false;
			for (int i = 0, max = assistHeroInfoList.Count; i < max; i++) 
			{
				AssistHeroInfo assistHeroInfo = assistHeroInfoList[i];
				if (assistHeroInfo == null) continue;
				if (assistHeroInfo.heroModelId != modelId) continue;
				bool isFit = false;
				int assistStartRound = assistHeroInfo.assistRound;
				int assistEndRound = assistHeroInfo.continueRound;
				if (assistEndRound < 0)
				{
					isFit = round >= assistStartRound;
				}
				else
				{
					isFit = round >= assistStartRound && round <= assistEndRound && assistStartRound <= assistEndRound;
				}
				if (isFit) 
				{
					return true;
				}
			}
			return false;
		}
	}
}
