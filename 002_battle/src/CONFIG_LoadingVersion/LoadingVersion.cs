/*
 * Loads a CSV table with columns key, Remarks, bgSprite, duration and text into a static
 * dictionary keyed by column 0, and exposes lookups over it. Public accessors call Load, which
 * reads the source only while cfgdict is null. UnLoad returns the dictionary and makes the next
 * access reload. Rows are built either from ConfigHelper.Adapter sources or from CSV text parsed
 * by CustomLoader and CreateByLine, where a bad row is logged and skipped instead of ending the
 * load.
 */
using LumenWorks.Framework.IO.Csv;
using System.Collections.Generic;
using System;
using System.IO;
using FP;

namespace CONFIG_LoadingVersion {
	public class LoadingVersion : Common.MachineBase
	{
		public const string cfgfilename = "Assets/Config/LoadingVersion/LoadingVersion.csv";

		 public readonly int key;
		 public readonly string bgSprite;
		 public readonly int duration;
		 public readonly string text;

		/// <summary>
		/// Null before the first load and after UnLoad; this is the flag every Load overload tests.
		/// </summary>
		static Dictionary<int, LoadingVersion> cfgdict;

		/// <summary>
		/// Remarks in column 1 is not kept. An empty or non-numeric duration cell gives duration 0
		/// through TryParse.
		/// </summary>
		LoadingVersion (CsvReader csv)
		{
			int.TryParse (csv [0], out key);

			bgSprite = csv[2];

			int.TryParse (csv [3], out duration);

			text = csv[4];

			WhenConstructed ();
		}

		/// <summary>
		/// Reads the same columns by header name. Headers builds a fresh array on each access, so
		/// it is fetched once into a local.
		/// </summary>
		public LoadingVersion (ConfigHelper.Adapter adapter)
		{
			string[] headers = Headers;
			adapter.tryGetFieldValue (headers [0], out key);
			bgSprite = adapter.getFieldValue (headers [2]);
			adapter.tryGetFieldValue (headers [3], out duration);
			text = adapter.getFieldValue (headers [4]);

			WhenConstructed ();
		}

		static LoadingVersion ()
		{
		}

		public static string[] Headers
		{
			get
			{
				var headerArr = new string[]{
					  "key"
					 , "Remarks"
					 , "bgSprite"
					 , "duration"
					 , "text"
				};
				return headerArr;
			}
		}


		public static void Load( IEnumerable<ConfigHelper.Adapter> sources )
		{
			if (cfgdict == null) {
				cfgdict = LoadingVersion.Create (sources);
				OnDictionaryCreated.DoOnceNull ();
			}
		}	

		/// <summary>
		/// A duplicate key throws ArgumentException out of this loop uncaught, so Load(sources)
		/// then leaves cfgdict null.
		/// </summary>
		public static Dictionary<int, LoadingVersion> Create( IEnumerable<ConfigHelper.Adapter> sources )
		{
			var dict = new Dictionary<int, LoadingVersion> ();

			foreach (ConfigHelper.Adapter adapter in sources) {
				var key = adapter.getFieldValue<int> ("key");

				dict.Add (key, new LoadingVersion (adapter));
			}

			return dict;
		}


		/// <summary>
		/// Matching ignores case, and the cast needs the exact type:
		/// GetByFieldName&lt;int&gt;("Duration", out d) returns true, while
		/// GetByFieldName&lt;string&gt;("duration", out s) fails the cast, sets s to null and
		/// returns false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object o;
			var result = true;

			if ( string.Compare(fieldName,"key", true) == 0){

				 o = key; 

			}else if ( string.Compare(fieldName,"bgSprite", true) == 0){

				 o = bgSprite; 

			}else if ( string.Compare(fieldName,"duration", true) == 0){

				 o = duration; 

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


		static LoadingVersion CreateFrom(CsvReader csv)
		{
			return new LoadingVersion (csv);
		}

		/// <summary>
		/// The header row is read first, so the record counter starts at 1 for the first data row.
		/// Each callback failure is logged with that counter and column 0, and reading continues.
		/// </summary>
		static void CreateByLine(CsvReader csv, Action<string[],CsvReader,int> oneLine)
		{
			var valueIndex = 0;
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

		public static void CreateByMeta(string configName, Action<string[],CsvReader, int> oneLine)
		{
			if (oneLine == null)
				return;

			// configName is resolved by AutoConfigMgr, and the TextReader it supplies goes
			// straight into CustomLoader.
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
		/// Errors while opening or reading the CSV are logged here and not rethrown, so a caller
		/// such as Create still returns its partly filled dictionary.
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
		public static Dictionary<int, LoadingVersion> Create(System.IO.TextReader reader)
		{
			// For a bad or duplicate key, int.Parse or Add throws inside the callback;
			// CreateByLine logs it and skips the row, so the earliest row with a given key is
			// kept. The 5 is just an initial capacity.
			Dictionary<int, LoadingVersion> result = new Dictionary<int, LoadingVersion>(5);

			CustomLoader(reader, (headers, csv, rowCount) =>{

					var key = int.Parse(csv [0]);
					result.Add (key, LoadingVersion.CreateFrom(csv));
			});

			return result;
		}


		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null) {

				cfgdict = LoadingVersion.Create(reader);
				OnDictionaryCreated.DoOnceNull();

			}
		}	

		/// <summary>
		/// keyPred runs before the row is turned into an object, and linePred runs after. Either
		/// one returning false drops the row.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<int, LoadingVersion> dict, Predicate<int> keyPred, Predicate<LoadingVersion> linePred = null)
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
		/// Null is returned when both filters are null; otherwise the table file is read again into
		/// a fresh dictionary that keeps only the accepted rows.
		/// </summary>
		static Dictionary<int, LoadingVersion> CreateByFilter(CsvReader csv, Dictionary<int, LoadingVersion> dict, Predicate<int> keyPred, Predicate<LoadingVersion> linePred = null)
		{
			if(keyPred == null && linePred == null)
			{
				return null;
			}

			var result = new Dictionary<int, LoadingVersion>();
			
			CreateByMeta( (headers, lineCsv, rowCount) =>{

				CreateOneLine(lineCsv, result, keyPred, linePred);

			});

			return result;
		}


		public static Dictionary<int, LoadingVersion> Create()
		{
			Dictionary<int, LoadingVersion> result = new Dictionary<int, LoadingVersion>(5);
			
			CreateByMeta( (headers, csv, rowCount) =>{
				
					var key = int.Parse(csv [0]);
					result.Add (key, LoadingVersion.CreateFrom(csv));
			});

			return result;
		}


		/// <summary>
		/// The file is read only on the first call, or on the first call after UnLoad.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null) {

				cfgdict = LoadingVersion.Create();
				OnDictionaryCreated.DoOnceNull();

			}
		}


		public static Dictionary<int, LoadingVersion> UnLoad()
		{
			var t = cfgdict;
			cfgdict = null;
			return t;
		}

		/// <summary>
		/// Load runs off the UI thread. Afterwards any value doIfSomething passes on is logged as
		/// an exception, and act still runs even if loading failed.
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
		/// A missing key yields null, because TryGetValue assigns the default.
		/// </summary>
		public static LoadingVersion GetByKey(int key)
		{
			LoadingVersion config;
			Load();
	        try{
				
				cfgdict.TryGetValue(key, out config);
			 	return config;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
	
		public static IEnumerable<KeyValuePair<int, LoadingVersion>> Get(Predicate<KeyValuePair<int, LoadingVersion>> match)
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
				
				// The returned KeyCollection reflects cfgdict as it is and does not copy it.
				return cfgdict.Keys;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
	
		public static IEnumerable<LoadingVersion> Values(){
			
			Load();
	        try{
				
				return cfgdict.Values;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}

	}


}
