/*
 * Builds the citySpeak table from citySpeak.csv. Each data row becomes a read-only record holding
 * a city type, a direction, three integer timings and an X/Y offset, stored in the static cfgdict
 * under its first-column key. Reading goes from CreateByMeta, which wraps the resource in a
 * CsvReader with a header row, through CreateByLine, which passes each record to a callback, to
 * Create, which adds one record per row. Load fills cfgdict only while it is null, UnLoad returns
 * it and clears it, and every accessor calls Load first.
 */
namespace CONFIG_mainCity
{
	using System;
	using System.Collections.Generic;
	using LumenWorks.Framework.IO.Csv;


	public class citySpeak : Common.MachineBase {
		const string __init_path__ = "Assets/Config/mainCity/citySpeak.csv";
		public const string cfgfilename = __init_path__;
		public readonly int cityType;
		public readonly int direction;
		public readonly int minSpeedTime;
		public readonly int maxSpeedTime;
		public readonly int continueTime;
		public readonly float offsetX;
		public readonly float offsetY;

		private static Dictionary<string,citySpeak> cfgdict;
		/// <summary>
		/// Columns 2 to 8 map in order to the seven fields, and column 1 is skipped. Any cell that
		/// fails to parse, such as "" or "abc", leaves its field at 0.
		/// </summary>
		private citySpeak( LumenWorks.Framework.IO.Csv.CsvReader csv )
		{
			int.TryParse(csv[2],out this.cityType);
			int.TryParse(csv[3],out this.direction);
			int.TryParse(csv[4],out this.minSpeedTime);
			int.TryParse(csv[5],out this.maxSpeedTime);
			int.TryParse(csv[6],out this.continueTime);
			float.TryParse(csv[7],out this.offsetX);
			float.TryParse(csv[8],out this.offsetY);

			WhenConstructed();
		}
		public static string[] Headers
		{
			get{ return new string[] {"key","Remarks","cityType","direction","minSpeedTime","maxSpeedTime","continueTime","offsetX","offsetY"};}
		}
		/// <summary>
		/// The comparison ignores case, so "minspeedtime" matches. The stored values are a boxed
		/// int or float, so T must be that exact type. Asking for offsetX as int throws in the
		/// cast, which is caught and reported as false with default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName,out T value)
		{
			object _value; 
			bool sucessed = true;
			if(string.Compare(fieldName,"cityType",true)==0){_value= this.cityType; }
			else if(string.Compare(fieldName,"direction",true)==0){_value= this.direction; }
			else if(string.Compare(fieldName,"minSpeedTime",true)==0){_value= this.minSpeedTime; }
			else if(string.Compare(fieldName,"maxSpeedTime",true)==0){_value= this.maxSpeedTime; }
			else if(string.Compare(fieldName,"continueTime",true)==0){_value= this.continueTime; }
			else if(string.Compare(fieldName,"offsetX",true)==0){_value= this.offsetX; }
			else if(string.Compare(fieldName,"offsetY",true)==0){_value= this.offsetY; }
			else
			{
				_value = default(T);
				sucessed = false;
			}
			try{
				value =(T)_value; 
			}catch( Exception)
			{
				value = default(T);
				sucessed = false;
			}
			return sucessed;
		}
#region 系统生成函数
		private static citySpeak CreateFrom( LumenWorks.Framework.IO.Csv.CsvReader csv )
		{
			return new citySpeak(csv);
		}
		private static void CreateByLine( LumenWorks.Framework.IO.Csv.CsvReader csv , Action<string[],LumenWorks.Framework.IO.Csv.CsvReader ,int > oneLine )
		{
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			var headers = csv.GetFieldHeaders();
			while(csv.ReadNextRecord())
			{
				rowCount++;
				try
				{
					oneLine(headers,csv,rowCount);				
					
				}catch(System.Exception exp)
				{
					// The message shows the key first and the row count second, because the format
					// string uses its arguments in reverse order.
					GameDebug.LogException(exp,"key name={1}, line = {0}",rowCount,csv[0]);
				}	
			}	
		}
		public static void CreateByMeta(string configName , Action<string[],LumenWorks.Framework.IO.Csv.CsvReader ,int > oneLine )
		{
			if(oneLine == null) return;
			ConfigHelper.AutoConfigMgr.UseResouce(configName,(reader) =>
			{
				try
				{
					// Passing true makes the first line the header row, so GetFieldHeaders returns
					// it and data records start after it.
					using( var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader ,true) )//表头为true
					{
						csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
						CreateByLine(csv,oneLine);
					}
				}catch(System.Exception exp)
				{
					GameDebug.LogException(exp);
				}
			});					
		}
		public static void CreateByMeta(Action<string[],LumenWorks.Framework.IO.Csv.CsvReader ,int > oneLine )
		{
			CreateByMeta(cfgfilename,oneLine);
		}
		static void CreateOneLine( LumenWorks.Framework.IO.Csv.CsvReader csv , Dictionary<string,citySpeak> dict ,System.Predicate<string>  keyPred,System.Predicate<citySpeak> linePred = null )
		{
			//key没通过返回
			var key = csv[0];
			if( keyPred != null && keyPred(key) == false ) return;
			var cfg = CreateFrom(csv);
			if( linePred != null && linePred(cfg) == false ) return;
			dict.Add(key,cfg);
		}
		/// <summary>
		/// Returns null at once when neither predicate is given. Otherwise it reads the file again
		/// through CreateByMeta and keeps only the rows that CreateOneLine accepts.
		/// </summary>
		static Dictionary<string,citySpeak> CreateByFilter( LumenWorks.Framework.IO.Csv.CsvReader csv , Dictionary<string,citySpeak> dict ,System.Predicate<string>  keyPred,System.Predicate<citySpeak> linePred = null )
		{
			if( keyPred == null && linePred == null ) return null;

			var result = new Dictionary<string,citySpeak>();
			CreateByMeta((__,lineCsv,___) =>
			{
				CreateOneLine(lineCsv,result,keyPred,linePred);
			});
			return result;
		}
		public static Dictionary<string,citySpeak> Create()
		{
			var result = new Dictionary<string,citySpeak>(8);
			CreateByMeta((__,csv,___) =>
			{
				var key = csv[0];
				result.Add(key,CreateFrom(csv));
			});
			return result;
		}
		public static void Load()
		{
			if( cfgdict == null )
				cfgdict = Create();
		}
		/// <summary>
		/// Only the static reference is cleared. The returned dictionary, and any Keys or Values
		/// views taken from it earlier, still hold the old records.
		/// </summary>
		public static Dictionary<string,citySpeak> UnLoad()
		{
			var old = cfgdict;
			cfgdict = null;
			return old;
		}
		private static System.Action loadAction;
		public static void LoadAsyn(System.Action act)
		{
			if(loadAction == null)
			{
				loadAction = () => Load();
			}
			// The completion callback logs any exception the result carries through doIfSomething,
			// then runs act whether or not loading failed.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction,result =>
			{
				result.doIfSomething(arg => GameDebug.LogException(arg));					

				if(act != null)
					act();	
			});
		}
#endregion //系统生成函数
#region 自定义生命周期函数
#endregion //自定义生命周期函数
#region 获取数据接口
		public static citySpeak GetByKey(string key)
		{
			Load();
			try
			{
				if( key == null ) return null;
				citySpeak ret ;
				cfgdict.TryGetValue(key,out ret);
				return ret;
			}catch(System.Exception exp)
			{
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		/// <summary>
		/// Load makes sure cfgdict is set before Filter runs. An exception from Filter is logged
		/// and turned into null, so callers may get null back.
		/// </summary>
		public static IEnumerable<KeyValuePair<string,citySpeak>> Get( Predicate<KeyValuePair<string,citySpeak>> match )
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}catch(System.Exception exp)
			{
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		public static IEnumerable<string> Keys()
		{
			Load();
			try
			{
				return cfgdict.Keys;
			}catch(System.Exception exp)
			{
				GameDebug.LogException(exp);
				return null;
			}
		}
		
		public static IEnumerable<citySpeak> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}catch(System.Exception exp)
			{
				GameDebug.LogException(exp);
				return null;
			}
		}
#endregion //获取数据接口
	} //citySpeak

} // CONFIG_mainCity
