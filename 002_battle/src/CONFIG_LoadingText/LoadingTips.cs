/*
 * Loads a CSV table of tips into a static dictionary keyed by the integer in column 0, and serves
 * lookups and a random tip text. Every public accessor calls Load first, so the file is read
 * lazily on first use. UnLoad clears the dictionary, and the next access reads the file again. The
 * static constructor puts FillTipList on the inherited OnDictionaryCreated hook, which each Load
 * overload invokes right after assigning cfgdict; that fills tipList for GetRandomTip. Rows are
 * parsed through CustomLoader and CreateByLine, which catch and log errors per row, so one bad row
 * does not stop the rest.
 */
using LumenWorks.Framework.IO.Csv;
using System.Collections.Generic;
using System;
using System.IO;
using FP;

namespace CONFIG_LoadingText {
	public class LoadingTips : Common.MachineBase
	{

		public const string cfgfilename = "Assets/Config/LoadingText/LoadingTips.csv";

		 public readonly int key;
		 public readonly string text;

		/// <summary>
		/// Null until a Load overload assigns it and again after UnLoad; every Load overload uses
		/// this null check to decide whether to read the source.
		/// </summary>
		static Dictionary<int, LoadingTips> cfgdict;

		/// <summary>
		/// GetRandomTip needs positional access by a random index, which the dictionary cannot
		/// give.
		/// </summary>
		static LoadingTips[] tipList; //将字典转换成一个数组
		static System.Random r;


		/// <summary>
		/// Column 1 (Remarks) is not stored and text comes from column 2. A non-numeric key would
		/// leave key at 0, but the Create callbacks parse column 0 with int.Parse first and drop
		/// such rows.
		/// </summary>
		LoadingTips (CsvReader csv)
		{
			int.TryParse (csv [0], out key);

			text = csv[2];

			WhenConstructed ();
		}

		public LoadingTips (ConfigHelper.Adapter adapter)
		{
			string[] headers = Headers;
			adapter.tryGetFieldValue (headers [0], out key);
			text = adapter.getFieldValue (headers [2]);

			WhenConstructed ();
		}

		static LoadingTips ()
		{
			r = new System.Random ();
			OnDictionaryCreated = FillTipList;
			
		}

		static void FillTipList ()
		{
			Dictionary<int, LoadingTips>.ValueCollection temp = cfgdict.Values;
			tipList = new LoadingTips[temp.Count];
			temp.CopyTo (tipList, 0);
		}

		public static string[] Headers
		{
			get
			{
				var headerArr = new string[]{
					  "key"
					 , "Remarks"
					 , "text"
				};
				return headerArr;
			}
		}


		public static void Load( IEnumerable<ConfigHelper.Adapter> sources )
		{
			if (cfgdict == null) {
				cfgdict = LoadingTips.Create (sources);
				OnDictionaryCreated.DoOnceNull ();
			}
		}	

		/// <summary>
		/// This path has no per-row try/catch, so a duplicate key makes Dictionary.Add throw out of
		/// Create, and Load then leaves cfgdict null.
		/// </summary>
		public static Dictionary<int, LoadingTips> Create( IEnumerable<ConfigHelper.Adapter> sources )
		{
			var dict = new Dictionary<int, LoadingTips> ();

			foreach (ConfigHelper.Adapter adapter in sources) {
				var key = adapter.getFieldValue<int> ("key");

				dict.Add (key, new LoadingTips (adapter));
			}

			return dict;
		}


		/// <summary>
		/// Names match case-insensitively, but the cast unboxes to the exact type.
		/// GetByFieldName&lt;int&gt;("KEY", out v) returns true, while
		/// GetByFieldName&lt;long&gt;("key", out v) lands in the catch, sets v to 0 and returns
		/// false. An unknown name also returns false with default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object o;
			var result = true;

			if ( string.Compare(fieldName,"key", true) == 0){

				 o = key; 

			}else if ( string.Compare(fieldName,"text", true) == 0){

				 o = text; 

			}else{

				o = default(T);
				result = false;
			}

			try{

				value = (T)o;

			}catch(Exception){

				value = default(T);
				result = false;
			}

			return result;
		}


		static LoadingTips CreateFrom(CsvReader csv)
		{
			return new LoadingTips (csv);
		}

		/// <summary>
		/// GetFieldHeaders has already consumed the header row, so valueIndex counts data records
		/// from 1. When the callback throws, that number and column 0 are logged and the loop moves
		/// on to the next record.
		/// </summary>
		static void CreateByLine(CsvReader csv, Action<string[],CsvReader,int> oneLine)
		{
			var valueIndex = 0;
			// Short rows yield empty strings instead of throwing, so csv[2] on a two-column row
			// returns an empty text.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
	
			//首行数据是所有字段名
	
			var headers = csv.GetFieldHeaders ();
	
		 	while(csv.ReadNextRecord()){
		 
				valueIndex ++;
	
		 		try{

					oneLine(headers,csv,valueIndex);

				}catch( Exception e){

					GameDebug.LogException (e, "key name={1}, line = {0}", valueIndex, csv[0]);
				}
		 
		 	}
		}

		/// <summary>
		/// A null callback returns before any resource is opened. Otherwise
		/// AutoConfigMgr.UseResouce supplies a TextReader for configName, which CustomLoader parses
		/// row by row.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[],CsvReader, int> oneLine)
		{
			if (oneLine == null)
				return;

			ConfigHelper.AutoConfigMgr.UseResouce (configName, (reader) =>{

				CustomLoader(reader, oneLine);

			});
	
			return;
		}

		public static void CreateByMeta(Action<string[],CsvReader, int> oneLine)
		{
			CreateByMeta (cfgfilename, oneLine);
		}

		/// <summary>
		/// The outer catch logs errors such as an unreadable header and returns normally, so
		/// callers keep whatever rows were added before the failure.
		/// </summary>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[],CsvReader, int> oneLine)
		{
	        try{
	     		using (CsvReader csv = new CsvReader (reader, true))
				{
	     			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv, oneLine);
				}

			}catch(Exception e){
				GameDebug.LogException (e);
		 	}
		}


        //根据csv 格式数据source 将其转换成dictionary 类型的数据并返回
		public static Dictionary<int, LoadingTips> Create(System.IO.TextReader reader)
		{
			// int.Parse throws on an empty or non-numeric key, and Add throws on a duplicate.
			// CreateByLine catches both, so the row is logged and skipped, and on a duplicate the
			// first row wins. The 7 is only the initial capacity.
			Dictionary<int, LoadingTips> result = new Dictionary<int, LoadingTips>(7);

			CustomLoader(reader, (headers, csv, rowCount) =>{

					var key = int.Parse(csv [0]);
					result.Add (key, LoadingTips.CreateFrom(csv));
			});

			return result;
		}


		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null) {

				cfgdict = LoadingTips.Create(reader);
				OnDictionaryCreated.DoOnceNull();

			}
		}	

		/// <summary>
		/// A null predicate accepts everything. A row rejected by either predicate is simply not
		/// added, and a parse error propagates to the catch in CreateByLine.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<int, LoadingTips> dict, Predicate<int> keyPred, Predicate<LoadingTips> linePred = null)
		{
			var key = int.Parse(csv [0]);

			// this condition gate is faster if compare to condition gate at the end at the method
			// usually keyPred is faster then linePred, because the data of a line needn't to be parsed
			if(keyPred != null && !keyPred(key))
			{
				return;
			}
			
			var line = CreateFrom(csv);
			if(linePred != null && !linePred(line))
			{
				return;
			}

			dict.Add(key, line);
		}


		/// <summary>
		/// Returns null when neither filter is given. Otherwise it reads the table file through
		/// CreateByMeta into a new dictionary that holds only the rows both filters accept.
		/// </summary>
		static Dictionary<int, LoadingTips> CreateByFilter(CsvReader csv, Dictionary<int, LoadingTips> dict, Predicate<int> keyPred, Predicate<LoadingTips> linePred = null)
		{
			if(keyPred == null && linePred == null)
			{
				return null;
			}

			var result = new Dictionary<int, LoadingTips>();
			
			CreateByMeta( (headers, lineCsv, rowCount) =>{

				CreateOneLine(lineCsv, result, keyPred, linePred);

			});

			return result;
		}


		public static Dictionary<int, LoadingTips> Create()
		{
			Dictionary<int, LoadingTips> result = new Dictionary<int, LoadingTips>(7);
			
			CreateByMeta( (headers, csv, rowCount) =>{
				
					var key = int.Parse(csv [0]);
					result.Add (key, LoadingTips.CreateFrom(csv));
			});

			return result;
		}


		/// <summary>
		/// While cfgdict is set, repeated calls do nothing.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null) {

				cfgdict = LoadingTips.Create();
				OnDictionaryCreated.DoOnceNull();

			}
		}


		/// <summary>
		/// Hands back the previous dictionary, which is null if nothing was loaded.
		/// </summary>
		public static Dictionary<int, LoadingTips> UnLoad()
		{
			var t = cfgdict;
			cfgdict = null;
			return t;
		}

		/// <summary>
		/// Load runs through RunNonUITask. The completion callback logs whatever doIfSomething
		/// hands it and then calls act, even when loading failed.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			MultiTasks.UIThreadEventMgr.RunNonUITask (() => {
				Load ();
			}, (whenRunFinished) => {

				whenRunFinished.doIfSomething ((arg) =>{
					GameDebug.LogException(arg);
				});

				if(act != null)
					act();
			});
		}
		
		
		/// <summary>
		/// Returns null for a missing key, because TryGetValue sets config to null.
		/// </summary>
		public static LoadingTips GetByKey(int key)
		{
			LoadingTips config = null;
			Load();
	        try{
				
				cfgdict.TryGetValue(key, out config);
			 	return config;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
	
		public static IEnumerable<KeyValuePair<int, LoadingTips>> Get(Predicate<KeyValuePair<int, LoadingTips>> match)
		{
			Load();
	        try{
				
				return cfgdict.Filter(match);
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
		
		// 本表格的key对应ID
		public static IEnumerable<int> Keys()
		{
			Load();
	        try{
				
				// Returns the dictionary's live key view, not a copy.
				return cfgdict.Keys;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
	
		public static IEnumerable<LoadingTips> Values(){
			
			Load();
	        try{
				
				return cfgdict.Values;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}

		//获取加载时随机的一个提示
		public static string GetRandomTip()
		{
			Load ();
			if (tipList == null)
				FillTipList ();
			// Next excludes its upper bound, so with three tips num is 0, 1 or 2.
			int num = r.Next (0, tipList.Length);
			LoadingTips tip = tipList [num];
			if (tip == null)
				return null;

			return tip.text;
		}
	}


}
