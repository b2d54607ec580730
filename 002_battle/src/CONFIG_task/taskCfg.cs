/*
 * Turns each row of the task table into a read-only object of integer and text fields and stores
 * it in a static dictionary under the text of the row's first column. CsvReader records are read
 * by column position and Adapter records by header name; both paths end with WhenConstructed.
 * Every Load overload fills the dictionary only while it is null, and GetByKey, Get, Keys and
 * Values call the parameterless Load before reading, so the table loads on first use and reloads
 * only after UnLoad. Reading runs from CreateByMeta through CustomLoader to CreateByLine, which
 * passes each record to a per-row callback.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;
using Common;

namespace CONFIG_task
{
	public class taskCfg : MachineBase
	{
		public const string cfgfilename = "Assets/Config/task/taskCfg.csv";
				/// <summary>
		///任务编号
		/// </summary>
		public readonly int id;
				/// <summary>
		///任务标题
		/// </summary>
		public readonly string title;
				/// <summary>
		///任务图标
		/// </summary>
		public readonly string icon;
				/// <summary>
		///任务描述
		/// </summary>
		public readonly string desc;
				/// <summary>
		///排序Id
		/// </summary>
		public readonly int sortId;
				/// <summary>
		///任务品质
		/// </summary>
		public readonly int quality;
				/// <summary>
		///前置任务
		/// </summary>
		public readonly int preTask;
				/// <summary>
		///开启等级
		/// </summary>
		public readonly int openLevel;
				/// <summary>
		///1-日常 2-成就 3-每周
		/// </summary>
		public readonly int superType;
				/// <summary>
		///1-击杀怪物 2-收集物品 3-指引使用 4-活动使用 11-等级达到
		/// </summary>
		public readonly int finishType;
				/// <summary>
		///参数（阵营）
		/// </summary>
		public readonly string finishParam;
				/// <summary>
		///奖励
		/// </summary>
		public readonly string reward;
				/// <summary>
		///成就积分
		/// </summary>
		public readonly int achievementPoint;
				/// <summary>
		///跳转功能
		/// </summary>
		public readonly string skip;
		/// <summary>
		/// Shared by every static member; the Load overloads build it only while it is null.
		/// </summary>
		private static Dictionary<string, taskCfg> cfgdict;

		/// <summary>
		/// 私有構造
		/// </summary>
		private taskCfg(CsvReader csv)
		{
						// Index 0 is the key and index 1 a remark, so data begins at 2. Integer
						// cells that are empty or not numeric leave the field at 0, while text
						// cells such as title are stored as read, without conversion.
						int.TryParse(csv[2], out id);
					title = csv[3];
					icon = csv[4];
					desc = csv[5];
						int.TryParse(csv[6], out sortId);
						int.TryParse(csv[7], out quality);
						int.TryParse(csv[8], out preTask);
						int.TryParse(csv[9], out openLevel);
						int.TryParse(csv[10], out superType);
						int.TryParse(csv[11], out finishType);
					finishParam = csv[12];
					reward = csv[13];
						int.TryParse(csv[14], out achievementPoint);
					skip = csv[15];
			WhenConstructed();
		}

		public taskCfg(ConfigHelper.Adapter adapter)
		{
			// Headers is rebuilt on every read, so one copy is taken; its names at indexes 2 to 15
			// match the column positions the CsvReader constructor uses.
			var headers = Headers;
			adapter.tryGetFieldValue(headers[2], out id);
			title = adapter.getFieldValue(headers[3]);
			icon = adapter.getFieldValue(headers[4]);
			desc = adapter.getFieldValue(headers[5]);
			adapter.tryGetFieldValue(headers[6], out sortId);
			adapter.tryGetFieldValue(headers[7], out quality);
			adapter.tryGetFieldValue(headers[8], out preTask);
			adapter.tryGetFieldValue(headers[9], out openLevel);
			adapter.tryGetFieldValue(headers[10], out superType);
			adapter.tryGetFieldValue(headers[11], out finishType);
			finishParam = adapter.getFieldValue(headers[12]);
			reward = adapter.getFieldValue(headers[13]);
			adapter.tryGetFieldValue(headers[14], out achievementPoint);
			skip = adapter.getFieldValue(headers[15]);
			WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				var headers = new string[]{
				"key" ,"remark" ,"id" ,"title" ,"icon" ,"desc" ,"sortId" ,"quality" ,"preTask" ,"openLevel" ,"superType" ,"finishType" ,"finishParam" ,"reward" ,"achievementPoint" ,"skip" ,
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

		public static Dictionary<string, taskCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var dict = new Dictionary<string, taskCfg>();
			foreach(var line in sources)
			{
				// The lowercase "key" matches the first header name. A repeated key makes Add
				// throw out of Create, so the calling Load leaves cfgdict null.
				var key = line.getFieldValue("key");
				dict.Add(key, new taskCfg(line));
			}
			return dict;
		}

		/// <summary>
		/// Names match ignoring case. Text fields are stored as string and integer fields boxed as
		/// int, and the cast to T must fit that type: GetByFieldName&lt;string&gt;("title", ...)
		/// succeeds, while GetByFieldName&lt;int&gt;("title", ...) or
		/// GetByFieldName&lt;long&gt;("id", ...) returns false with default(T). An unknown name
		/// also returns false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object tmp;
			bool isOk = true;
			if (string.Compare(fieldName, "id", true) == 0)
			{
				tmp = this.id;
			}
			else if (string.Compare(fieldName, "title", true) == 0)
			{
				tmp = this.title;
			}
			else if (string.Compare(fieldName, "icon", true) == 0)
			{
				tmp = this.icon;
			}
			else if (string.Compare(fieldName, "desc", true) == 0)
			{
				tmp = this.desc;
			}
			else if (string.Compare(fieldName, "sortId", true) == 0)
			{
				tmp = this.sortId;
			}
			else if (string.Compare(fieldName, "quality", true) == 0)
			{
				tmp = this.quality;
			}
			else if (string.Compare(fieldName, "preTask", true) == 0)
			{
				tmp = this.preTask;
			}
			else if (string.Compare(fieldName, "openLevel", true) == 0)
			{
				tmp = this.openLevel;
			}
			else if (string.Compare(fieldName, "superType", true) == 0)
			{
				tmp = this.superType;
			}
			else if (string.Compare(fieldName, "finishType", true) == 0)
			{
				tmp = this.finishType;
			}
			else if (string.Compare(fieldName, "finishParam", true) == 0)
			{
				tmp = this.finishParam;
			}
			else if (string.Compare(fieldName, "reward", true) == 0)
			{
				tmp = this.reward;
			}
			else if (string.Compare(fieldName, "achievementPoint", true) == 0)
			{
				tmp = this.achievementPoint;
			}
			else if (string.Compare(fieldName, "skip", true) == 0)
			{
				tmp = this.skip;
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

				
		private static taskCfg CreateFrom(CsvReader csv)
		{
			var cfg = new taskCfg(csv);
			
			return cfg;
		}

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			// The counter starts after the header row, so the first data row is 1. A callback
			// exception is logged with that count and the key in column 0 and the next row is
			// read; an exception from ReadNextRecord leaves the loop and is logged once by
			// CustomLoader, ending the read.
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
			// Without a callback nothing is opened.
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
				// The true argument makes CsvReader treat the first record as headers, which
				// CreateByLine fetches with GetFieldHeaders.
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
		
		public static Dictionary<string, taskCfg> Create(System.IO.TextReader reader)
		{
			// 131 only presizes the dictionary. Because Add runs inside the callback, a duplicate
			// key is logged by CreateByLine and the earlier row stays.
			var result = new Dictionary<string, taskCfg>(131);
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

		private static void CreateOneLine(CsvReader csv, Dictionary<string, taskCfg> dict, Predicate<string> keyPred, Predicate<taskCfg> linePred = null)
		{
			// The key filter is checked before the row is parsed and the row filter on the built
			// object; a null filter accepts everything.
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

		private static Dictionary<string, taskCfg> CreateByFilter(CsvReader csv, Dictionary<string, taskCfg> dict, Predicate<string> keyPred, Predicate<taskCfg> linePred = null)
		{
			if (keyPred == null && linePred == null)
			{
				return null;
			}

			var result = new Dictionary<string, taskCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => 
			{
				CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			return result;
		}

		public static Dictionary<string, taskCfg> Create()
		{
			var result = new Dictionary<string, taskCfg>(131);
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
		public static Dictionary<string, taskCfg> UnLoad()
		{
			// Hands back the previous dictionary, or null, and clears the field so the next Load
			// rereads the file.
			var back = cfgdict;
			cfgdict = null;
			return back;
		}

		private static System.Action loadAction;

		public static void LoadAsyn(Action act)
		{
			// The Load delegate is cached on first use. When the non-UI task finishes, its result
			// is passed to doIfSomething with the logger, and act, if not null, is called.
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
		
		public static taskCfg GetByKey(string key)
		{
			// May trigger the first load; null and unknown keys both return null, and any
			// exception is logged and also returns null.
			Load();
			try
			{
				if (key != null)
				{
					taskCfg cfg;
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

        public static IEnumerable<KeyValuePair<string, taskCfg>> Get(Predicate<KeyValuePair<string, taskCfg>> match)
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

		public static IEnumerable<taskCfg> Values()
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
