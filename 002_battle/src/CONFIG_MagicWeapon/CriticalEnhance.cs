/*
 * Loads a CSV table of matID and criticalPlans per key into a static dictionary. As each row is
 * constructed, criticalPlans is split into an int array that PlanGroupCount and the indexer
 * expose. Loading is lazy: accessors call Load, which fills cfgdict only while it is null, and
 * UnLoad resets it. Rows come from ConfigHelper.Adapter sources or from CSV text, where errors are
 * logged and the row is skipped. Column 0 only chooses the dictionary slot; the instance itself
 * keeps matID and criticalPlans.
 */
using LumenWorks.Framework.IO.Csv;
using System.Collections.Generic;
using System;
using System.IO;
using FP;

namespace CONFIG_MagicWeapon {
	public class CriticalEnhance : Common.MachineBase
	{

		public const string cfgfilename = "Assets/Config/MagicWeapon/CriticalEnhance.csv";

		 public readonly int matID;
		 public readonly string criticalPlans;

		static Dictionary<int, CriticalEnhance> cfgdict;

		/// <summary>
		/// matID comes from column 2 and criticalPlans from column 3. The key in column 0 is parsed
		/// only by the Create callbacks.
		/// </summary>
		CriticalEnhance (CsvReader csv)
		{
			int.TryParse (csv [2], out matID);

			criticalPlans = csv[3];

			WhenConstructed ();
		}

		/// <summary>
		/// criticalPlans must be assigned before WhenConstructed runs, because the override splits
		/// it.
		/// </summary>
		public CriticalEnhance (ConfigHelper.Adapter adapter)
		{
			string[] headers = Headers;
			adapter.tryGetFieldValue (headers [2], out matID);
			criticalPlans = adapter.getFieldValue (headers [3]);

			WhenConstructed ();
		}

		static CriticalEnhance ()
		{
		}

		public static string[] Headers
		{
			get
			{
				var headerArr = new string[]{
					  "key"
					 , "remarks"
					 , "matID"
					 , "criticalPlans"
				};
				return headerArr;
			}
		}


		public static void Load( IEnumerable<ConfigHelper.Adapter> sources )
		{
			if (cfgdict == null) {
				cfgdict = CriticalEnhance.Create (sources);
				OnDictionaryCreated.DoOnceNull ();
			}
		}	

		/// <summary>
		/// The adapter path does not catch errors, so a duplicate key throws out of Create, and
		/// Load(sources) keeps cfgdict null.
		/// </summary>
		public static Dictionary<int, CriticalEnhance> Create( IEnumerable<ConfigHelper.Adapter> sources )
		{
			var dict = new Dictionary<int, CriticalEnhance> ();

			foreach (ConfigHelper.Adapter adapter in sources) {
				var key = adapter.getFieldValue<int> ("key");

				dict.Add (key, new CriticalEnhance (adapter));
			}

			return dict;
		}


		/// <summary>
		/// Only matID and criticalPlans are recognised, ignoring case. "key" or any other name
		/// returns false with default(T), and a wrong T, such as long for matID, fails the unboxing
		/// cast and also returns false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object o;
			var result = true;

			if ( string.Compare(fieldName,"matID", true) == 0){

				 o = matID; 

			}else if ( string.Compare(fieldName,"criticalPlans", true) == 0){

				 o = criticalPlans; 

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


		static CriticalEnhance CreateFrom(CsvReader csv)
		{
			return new CriticalEnhance (csv);
		}

		/// <summary>
		/// valueIndex is 1 for the first record after the header row. A throwing callback is logged
		/// with that index and column 0, and reading continues.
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
		/// The CsvReader is created with hasHeaders true, so CreateByLine can read the field names
		/// first. Any failure outside the per-row catch is logged and swallowed here.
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
		public static Dictionary<int, CriticalEnhance> Create(System.IO.TextReader reader)
		{
			// A row whose column 0 is not an integer, or repeats an earlier key, throws inside the
			// callback and is logged and skipped by CreateByLine. The 8 is only the initial
			// capacity.
			Dictionary<int, CriticalEnhance> result = new Dictionary<int, CriticalEnhance>(8);

			CustomLoader(reader, (headers, csv, rowCount) =>{

					var key = int.Parse(csv [0]);
					result.Add (key, CriticalEnhance.CreateFrom(csv));
			});

			return result;
		}


		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null) {

				cfgdict = CriticalEnhance.Create(reader);
				OnDictionaryCreated.DoOnceNull();

			}
		}	

		/// <summary>
		/// With keyPred null, every key passes to the row construction. With linePred null, every
		/// constructed row is added.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<int, CriticalEnhance> dict, Predicate<int> keyPred, Predicate<CriticalEnhance> linePred = null)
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


		static Dictionary<int, CriticalEnhance> CreateByFilter(CsvReader csv, Dictionary<int, CriticalEnhance> dict, Predicate<int> keyPred, Predicate<CriticalEnhance> linePred = null)
		{
			if(keyPred == null && linePred == null)
			{
				return null;
			}

			var result = new Dictionary<int, CriticalEnhance>();
			
			CreateByMeta( (headers, lineCsv, rowCount) =>{

				CreateOneLine(lineCsv, result, keyPred, linePred);

			});

			return result;
		}


		public static Dictionary<int, CriticalEnhance> Create()
		{
			Dictionary<int, CriticalEnhance> result = new Dictionary<int, CriticalEnhance>(8);
			
			CreateByMeta( (headers, csv, rowCount) =>{
				
					var key = int.Parse(csv [0]);
					result.Add (key, CriticalEnhance.CreateFrom(csv));
			});

			return result;
		}


		/// <summary>
		/// Each accessor calls this, so only the first call after start or after UnLoad reads the
		/// file.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null) {

				cfgdict = CriticalEnhance.Create();
				OnDictionaryCreated.DoOnceNull();

			}
		}


		public static Dictionary<int, CriticalEnhance> UnLoad()
		{
			var t = cfgdict;
			cfgdict = null;
			return t;
		}

		/// <summary>
		/// The completion callback logs whatever doIfSomething reports and then calls act without
		/// checking whether Load succeeded.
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
		/// Gives null when key is absent.
		/// </summary>
		public static CriticalEnhance GetByKey(int key)
		{
			CriticalEnhance config;
			Load();
	        try{
				
				cfgdict.TryGetValue(key, out config);
			 	return config;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
	
		public static IEnumerable<KeyValuePair<int, CriticalEnhance>> Get(Predicate<KeyValuePair<int, CriticalEnhance>> match)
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
				
				return cfgdict.Keys;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}
	
	
		public static IEnumerable<CriticalEnhance> Values(){
			
			Load();
	        try{
				
				return cfgdict.Values;
	
			}catch(Exception e){
				GameDebug.LogException (e);
				return null;
		 	}
		}



		/// <summary>
		/// Counts the entries that remained after empty entries were dropped, including any slots
		/// left at 0 by a parse failure.
		/// </summary>
		public int PlanGroupCount{
			
			get{
				return planGroups.Length;
			}
		}
		/// <summary>
		/// Any index outside 0 to PlanGroupCount - 1 throws IndexOutOfRangeException.
		/// </summary>
		public int this[int index]{
			get{
				return planGroups [index];
			}
		}

		static char[] sep = new char[]{ ',' };

		int[] planGroups;
		/// <summary>
		/// Both constructors call this last. For "3,,5" the split gives ["3","5"], so planGroups is
		/// {3,5} and PlanGroupCount is 2. An entry that fails int.TryParse is logged as an error
		/// and leaves 0 in its slot, so "3,x" gives {3,0}.
		/// </summary>
		protected override void WhenConstructed()
		{
			// RemoveEmptyEntries drops blanks from doubled or trailing commas. Entries of spaces
			// only are kept and then fail TryParse, while " 5" parses as 5 because surrounding
			// whitespace is allowed.
			var seqLst = criticalPlans.Split (sep, System.StringSplitOptions.RemoveEmptyEntries);

			planGroups = new int[seqLst.Length];
			for (int i = 0; i < seqLst.Length; ++i) {

				int intV;

				if (!int.TryParse (seqLst [i], out intV)) {
					GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR, "invalid critical enhance sequence key:{0}", seqLst [i]);
				} else {
					planGroups [i] = intV;
				}
			}
		}

	}


}
