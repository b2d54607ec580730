/*
 * Reads a CSV table into read-only row objects keyed by the text of each row's first column, and
 * keeps them in one static dictionary. A row is built either from a CsvReader record, by column
 * position, or from an Adapter, by header name, and both constructors end with WhenConstructed.
 * The Load overloads build the dictionary only while it is null, and each lookup calls the
 * parameterless Load first, so the file is read on first use and again only after UnLoad.
 * CreateByMeta asks AutoConfigMgr for the resource, CustomLoader wraps it in a CsvReader and
 * CreateByLine feeds each record to a callback.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;
using Common;

namespace CONFIG_store
{
	public class WakenLotteryRewardPoolCfg : MachineBase
	{
		public const string cfgfilename = "Assets/Config/store/WakenLotteryRewardPoolCfg.csv";
				/// <summary>
		///ID
		/// </summary>
		public readonly int ID;
		public readonly int poolId;
		public readonly int rewardItemId;
		public readonly int count;
		public readonly int weight;
		public readonly int isGuarantee;
		public readonly int isShow;
		public readonly int isPreview;
		public readonly int isPiece;
		
				
		/// <summary>
		/// Null means not loaded; the Load overloads build it only in that state and UnLoad returns
		/// it to that state.
		/// </summary>
		private static Dictionary<string, WakenLotteryRewardPoolCfg> cfgdict;

		/// <summary>
		/// 私有構造
		/// </summary>
		private WakenLotteryRewardPoolCfg(CsvReader csv)
		{
						// Column 0 is the key and column 1 a remark, so values start at index 2;
						// an empty or non-numeric cell leaves its field 0, since TryParse writes 0
						// on failure.
						int.TryParse(csv[2], out ID);
						int.TryParse(csv[3], out poolId);
						int.TryParse(csv[4], out rewardItemId);
						int.TryParse(csv[5], out count);
						int.TryParse(csv[6], out weight);
						int.TryParse(csv[7], out isGuarantee);
						int.TryParse(csv[8], out isShow);
						int.TryParse(csv[9], out isPreview);
						int.TryParse(csv[10], out isPiece);
						
			WhenConstructed();
		}

		public WakenLotteryRewardPoolCfg(ConfigHelper.Adapter adapter)
		{
			// Each read of Headers builds a new array, so it is taken once; its indexes line up
			// with the column positions the CsvReader constructor uses.
			var headers = Headers;
			adapter.tryGetFieldValue(headers[2], out ID);
			adapter.tryGetFieldValue(headers[3], out poolId);
			adapter.tryGetFieldValue(headers[4], out rewardItemId);
			adapter.tryGetFieldValue(headers[5], out count);
			adapter.tryGetFieldValue(headers[6], out weight);
			adapter.tryGetFieldValue(headers[7], out isGuarantee);
			adapter.tryGetFieldValue(headers[8], out isShow);
			adapter.tryGetFieldValue(headers[9], out isPreview);
			adapter.tryGetFieldValue(headers[10], out isPiece);
			
			WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				var headers = new string[]{
				"Key" ,"Remarks" ,"ID" ,"poolId" ,"rewardItemId" ,"count" ,"weight" ,"isGuarantee" ,"isShow" ,"isPreview" ,"isPiece" ,
				};
				return headers;
			}
		}

		
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		public static Dictionary<string, WakenLotteryRewardPoolCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dict = new Dictionary<string, WakenLotteryRewardPoolCfg>();
			foreach(var line in sources)
			{
				// A repeated key makes Dictionary.Add throw out of this method, so the Load that
				// called it leaves cfgdict null.
				var key = line.getFieldValue("key");
				dict.Add(key, new WakenLotteryRewardPoolCfg(line));
			}
			return dict;
		}

		/// <summary>
		/// Names match ignoring case, so "POOLID" finds poolId. Every field is boxed as int and the
		/// cast to T unboxes, which needs T to be int exactly: GetByFieldName&lt;long&gt;("count",
		/// ...) fails the cast and returns false with value 0. An unknown name also returns false,
		/// with default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object tmp;
			bool isOk = true;
			if (string.Compare(fieldName, "ID", true) == 0)
			{
				tmp = this.ID;
			}
			else if (string.Compare(fieldName, "poolId", true) == 0)
			{
				tmp = this.poolId;
			}
			else if (string.Compare(fieldName, "rewardItemId", true) == 0)
			{
				tmp = this.rewardItemId;
			}
			else if (string.Compare(fieldName, "count", true) == 0)
			{
				tmp = this.count;
			}
			else if (string.Compare(fieldName, "weight", true) == 0)
			{
				tmp = this.weight;
			}
			else if (string.Compare(fieldName, "isGuarantee", true) == 0)
			{
				tmp = this.isGuarantee;
			}
			else if (string.Compare(fieldName, "isShow", true) == 0)
			{
				tmp = this.isShow;
			}
			else if (string.Compare(fieldName, "isPreview", true) == 0)
			{
				tmp = this.isPreview;
			}
			else if (string.Compare(fieldName, "isPiece", true) == 0)
			{
				tmp = this.isPiece;
			}
			else
			{
				tmp = default(T);
				isOk = false;
			}

			try
			{
				value = (T)tmp;
			}
			catch(Exception ex)
			{
				value = default(T);
				isOk = false;
			}

			return isOk;
		}

				
		private static WakenLotteryRewardPoolCfg CreateFrom(CsvReader csv)
		{
			var cfg = new WakenLotteryRewardPoolCfg(csv);
			
			return cfg;
		}

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// Rows are counted from 1 after the header row. An exception from the callback is
			// logged with that count and the row's key, and reading goes on; one from
			// ReadNextRecord leaves the loop and ends the read in CustomLoader's catch.
			int lineCnt = 0;
			csv.MissingFieldAction = MissingFieldAction.ParseError;
			var headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				lineCnt+=1;
				try
				{
					oneLine.Invoke(headers, csv, lineCnt);
				}
				catch (Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", lineCnt, csv[0]);
				}
			}
		}

		
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (oneLine == null)
			{
				return;
			}

			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => 
			{               
				CustomLoader(reader, oneLine);
			});
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}

		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (var csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ParseError;
					CreateByLine(csv, oneLine);                    
				}
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}
		
		public static Dictionary<string, WakenLotteryRewardPoolCfg> Create(System.IO.TextReader reader)
		{
			// 133 is only the starting capacity. A repeated key makes Add throw inside the
			// callback, where CreateByLine logs it, so the first row with that key is the one
			// kept.
			var result = new Dictionary<string, WakenLotteryRewardPoolCfg>(133);
			CustomLoader(reader, (headers, csv, rowCount) => 
			{
				var key = csv[0];
				result.Add(key, CreateFrom(csv));
			});
			return result;
		}

		public static void Load(System.IO.TextReader reader)
		{
            if (cfgdict == null)
            {
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
		}

		private static void CreateOneLine(CsvReader csv, Dictionary<string, WakenLotteryRewardPoolCfg> dict, Predicate<string> keyPred, Predicate<WakenLotteryRewardPoolCfg> linePred = null)
		{
			// The key filter runs before the row is parsed into an object; the row filter then
			// sees the finished object, and a row is stored only if each filter is absent or
			// accepts it.
			var key = csv[0];
			if (keyPred != null && keyPred(key) == false)
			{
				return;
			}
			
			var cfg = CreateFrom(csv);
			if (linePred != null && linePred(cfg) == false)
			{
				return ;
			}

			dict.Add(key, cfg);
		}

		private static Dictionary<string, WakenLotteryRewardPoolCfg> CreateByFilter(CsvReader csv, Dictionary<string, WakenLotteryRewardPoolCfg> dict, Predicate<string> keyPred, Predicate<WakenLotteryRewardPoolCfg> linePred = null)
		{
			if (keyPred == null && linePred == null)
			{
				return null;
			}

			var result = new Dictionary<string, WakenLotteryRewardPoolCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => 
			{
				CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			return result;
		}

		public static Dictionary<string, WakenLotteryRewardPoolCfg> Create()
		{
			var result = new Dictionary<string, WakenLotteryRewardPoolCfg>(133);
			CreateByMeta((headers, csv, rowCount) => 
			{
				var key = csv[0];
				result.Add(key, CreateFrom(csv));
			});
			return result;
		}

		public static void Load()
		{
            if (cfgdict == null)
            {
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
            }
		}
		public static Dictionary<string, WakenLotteryRewardPoolCfg> UnLoad()
		{
			// Returns the dictionary held, or null if none, and clears the field so the next Load
			// reads the file again.
			var back = cfgdict;
			cfgdict = null;
			return back;
		}

		private static System.Action loadAction;

		public static void LoadAsyn(Action act)
		{
			// The delegate wrapping Load is made once and reused. When the non-UI task ends, its
			// result goes to doIfSomething with the logger, then act runs if given.
			if (loadAction == null)
			{
				loadAction = () => Load();
			}

			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) => 
			{
				result.doIfSomething((arg) => GameDebug.LogException(arg));
				if (act != null)
				{
					act();
				}
			});
		}
		
		public static WakenLotteryRewardPoolCfg GetByKey(string key)
		{
			// A lookup may trigger the first read; a null key or an absent key yields null.
			Load();
			try
			{
				if (key != null)
				{
					WakenLotteryRewardPoolCfg cfg;
					cfgdict.TryGetValue(key, out cfg);
					return cfg;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

        public static IEnumerable<KeyValuePair<string, WakenLotteryRewardPoolCfg>> Get(Predicate<KeyValuePair<string, WakenLotteryRewardPoolCfg>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static IEnumerable<string> Keys()
		{
			Load();
			try
			{
				return cfgdict.Keys;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static IEnumerable<WakenLotteryRewardPoolCfg> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}
	}
}
