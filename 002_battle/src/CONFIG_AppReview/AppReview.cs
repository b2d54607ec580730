/*
 * Loads the app review switch table into a static dictionary by key, in the same lazy way: each
 * query calls Load, which builds cfgdict only while it is null. Each row holds a function type and
 * its FunState, both parsed from enum names. Building a row also registers it in viewMap under its
 * function type through WhenConstructed. The funType lookups at the end read viewMap instead of
 * cfgdict and treat a type with no row as open. UnLoad empties both maps, so the next query
 * rebuilds them together.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using Common;
using ConfigHelper;

using UnityEngine;
using FP;
using MultiTasks;

namespace CONFIG_AppReview
{
	public class AppReview : MachineBase
	{
		public const string cfgfilename = @"Assets/Config/AppReview/AppReview.csv";
		
		public readonly funType funTypeField;
		
		public readonly FunState state;
		
		/// <summary>
		/// 成员构造初始化函数
		/// </summary>
		private AppReview(CsvReader csv)
		{
			// Enum.Parse is case-sensitive and throws on an empty or unknown name. On the CSV path
			// that exception is caught per row, so the row is skipped before WhenConstructed and
			// never reaches viewMap.
			funTypeField = (funType)Enum.Parse( typeof( funType ), csv[2]);
			state = (FunState)Enum.Parse( typeof( FunState ), csv[3]);
			WhenConstructed();
		}
		
		/// <summary>
		/// 成员构造初始化函数
		/// </summary>
		public AppReview(ConfigHelper.Adapter adapter)
		{
			string[] headers = Headers;
			// Reads the columns named by Headers[2] and Headers[3], so these names must match the
			// adapter's fields.
			funTypeField = adapter.getFieldValue< funType>( headers[2]);
			state = adapter.getFieldValue< FunState>( headers[3]);
			WhenConstructed();
		}
		
		static Dictionary< string, AppReview> cfgdict = null;
		
		/// <summary>
		/// 表头
		/// </summary>
		public static string[] Headers
		{
			get
			{
				string[] headers = 
				{
					"key", 
					"Remarks", 
					"funTypeField", 
					"state"
				};
				return headers;
			}
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		public static void Load( IEnumerable<ConfigHelper.Adapter> sources)
		{
			if( null == cfgdict) 
			{
				cfgdict = Create( sources);
				// Fired only when this call built the dictionary, not on calls that found it
				// already loaded.
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		
		public static Dictionary< string, AppReview> Create( IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary< string, AppReview> dict = new Dictionary< string, AppReview>();
			foreach( ConfigHelper.Adapter source in sources)
			{
				string key = source.getFieldValue( "key");
				// Add throws on a repeated key and this loop doesn't catch it, so a duplicate
				// stops the adapter load. The rows built up to then, the duplicate included, are
				// already in viewMap.
				dict.Add( key, new AppReview( source));
			}
			return dict;
		}
		
		/// <summary>
		/// 使用任意属性获取值
		/// </summary>
		/// <returns>false: 获取失败；true: 获取成功</returns>
		public bool GetByFieldName<T>( string fieldName, out T value)
		{
			object result;
			bool retValue = true;
			if( string.Compare( fieldName, "funTypeField", true) == 0)
				result = funTypeField;
			else if( string.Compare( fieldName, "state", true) == 0)
				result = state;
			else
			{
				result = default(T);
				retValue = false;
			}
			
			try
			{
				// The stored enum is boxed and cast to T. A T that the cast rejects gives false
				// with default(T), and so does an unknown field name.
				value = (T)result;
			}
			catch(Exception )
			{
				value = default(T);
				retValue = false;
			}
			return retValue;
		}
		
		private static AppReview CreateFrom( CsvReader csv)
		{
			return new AppReview( csv);
		}
		
		/// <summary>
		/// 遍历文件的每一行数据,回调参数：oneLine函数指针
		/// </summary>
		private static void CreateByLine( CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int rowCount = 0; 
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				rowCount ++;
				try
				{
					//包括用户逻辑的遍历调用
					oneLine( headers, csv, rowCount);
				}
				catch( Exception ex)
				{
					GameDebug.LogException( ex, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		
		/// <summary>
		/// 遍历文件的每一行数据
		/// </summary>
		public static void CreateByMeta( string configName, Action<string[], CsvReader, int> oneLine)
		{
			if( null == oneLine) return;
			AutoConfigMgr.UseResouce( configName, (reader)=>
			{
				CustomLoader( reader, oneLine);			
			});
		}
		
		/// <summary>
		/// 遍历文件的每一行数据
		/// </summary>
		public static void CreateByMeta( Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta( cfgfilename, oneLine);
		}
		
		/// <summary>
		/// 遍历文件的每一行数据
		/// </summary>
		public static void CustomLoader( System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using( CsvReader csv = new CsvReader( reader, true)) 
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine( csv, oneLine);
				}
			}
			catch( Exception ex) { GameDebug.LogException( ex);}	
		}
		
		public static Dictionary< string, AppReview> Create( System.IO.TextReader reader)
		{
			Dictionary< string, AppReview> result = new Dictionary< string, AppReview>(8) ;
			CustomLoader(reader, (headers, csv, rowCount)=>
			{
				string key = csv[0];
				// CreateFrom runs before Add. A row whose key repeats is therefore still
				// registered in viewMap if its funType is new, even though Add then throws and the
				// row is left out of result.
				result.Add( key, CreateFrom( csv) );
			});
			return result;
		}
		
		
		public static void Load( System.IO.TextReader reader)
		{
			if( null == cfgdict) 
			{
				cfgdict = Create( reader);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		private static void CreateOneLine( CsvReader csv, Dictionary<string, AppReview> dict, Predicate< string> keyPred, Predicate<AppReview> linePred = null)
		{
			string key = csv[0];
			if( null != keyPred && !keyPred(key)) return;
			
			AppReview oneLine = CreateFrom( csv);
			if( null != linePred && !linePred(oneLine)) return;
			
			dict.Add( key, oneLine);
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		private static Dictionary< string, AppReview> CreateByFilter( CsvReader csv, Dictionary<string, AppReview> dict, Predicate< string> keyPred, Predicate<AppReview> linePred = null)
		{
			if( null == keyPred && null == linePred) return null;
			Dictionary< string, AppReview> result = new  Dictionary< string, AppReview>();
			CreateByMeta( (headers, lineCsv, rowCount) => 
			{
				CreateOneLine( lineCsv, result, keyPred, linePred);
			});
			return result;
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		public static Dictionary< string, AppReview> Create()
		{
			Dictionary< string, AppReview> result = new Dictionary< string, AppReview>(8) ;
			// Works like the reader overload, but the rows come from the file at cfgfilename.
			CreateByMeta( (headers, csv, rowCount)=>
			{
				string key = csv[0];
				result.Add( key, CreateFrom( csv) );
			});
			return result;
		}
		
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		public static void Load()
		{
			if( null == cfgdict) 
			{
				cfgdict = Create();
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}	
		}
		
		/// <summary>
		/// 卸载该config，函数执行后需要立刻丢弃指针，如果持有数据变化过的对象会被内部重新Load
		/// </summary>
		public static Dictionary< string, AppReview> UnLoad()
		{
			Dictionary< string, AppReview>  tmp = cfgdict;
			cfgdict = null;
			// Clearing viewMap matters because WhenConstructed skips any funType already present.
			// Without it, the next Load would keep serving the old rows' states.
			viewMap.Clear();
			return tmp;
		}
		
		/// <summary>
		/// 异步接口，典型应用为UI系统，FX系统等
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if( null == loadAction)
				loadAction = ()=>
				{
					Load();	
				};
			
			UIThreadEventMgr.RunNonUITask( loadAction, (result) =>
			{
				result.doIfSomething( arg => GameDebug.LogException( arg));
				// Inside the completion callback, act always runs after the logging step.
				if( null != act) act();
			});	
		}
		private static Action loadAction;
		
		/// <summary>
		/// 使用key查询是否存在
		/// </summary>
		public static AppReview GetByKey( string key)
		{
			Load();
			try
			{
				if( null == key) return null;
				AppReview val = null;
				cfgdict.TryGetValue( key, out val);
				return val;
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
		
		/// <summary>
		/// 使用linq查询
		/// </summary>
		public static IEnumerable< KeyValuePair<string, AppReview>> Get( Predicate< KeyValuePair<string, AppReview>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter( match);
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
		
		/// <summary>
		/// 获取所有key集合
		/// </summary>
		public static IEnumerable< string> Keys()
		{
			Load();
			try
			{
				// Keys and Values return live views of the cached dictionary, so they still show
				// the old data after UnLoad.
				return cfgdict.Keys;
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
		
		/// <summary>
		/// 获取所有Value集合
		/// </summary>
		public static IEnumerable<AppReview> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
		/// <summary>
		/// Filled only as a side effect of building rows, and shared by all instances. It includes
		/// rows that a row filter later rejects.
		/// </summary>
		private static Dictionary <funType, AppReview> viewMap = new Dictionary<funType,AppReview> ();
		/// <summary>
		/// The text in the funTypeField column must spell one of these names exactly for Enum.Parse
		/// to accept it.
		/// </summary>
		public enum funType
		{
			OPEN_LEVEL_CHECK,
			OPEN_GUIDE,
			OPEN_CDKEY,
			OPEN_VIP,
			OPEN_FLOAT
		} 
		protected override void WhenConstructed ()
		{
			base.WhenConstructed ();
			// The first row built for a funType wins; later rows with the same type are ignored
			// here.
			if(viewMap.ContainsKey( funTypeField )) return;
			
			viewMap.Add( funTypeField , this );
		}
		public static AppReview GetAppReviewCfgByFunType( funType type ){
			Load();
			// Load makes sure the row constructors have filled viewMap before it is read.
			if( !viewMap.ContainsKey( type )) return null;
			return viewMap[type];
		}
		public static FunState GetFunStateByType( funType type ){
			Load();
			// A type with no row reads as OPEN, so with no OPEN_VIP row GetVipOpenState returns
			// true.
			if( !viewMap.ContainsKey( type )) return FunState.OPEN;
			return viewMap[ type ].state;
		}
		public static bool GetOpenStateByType( funType type ){
			FunState state = GetFunStateByType( type );
			// Any FunState other than OPEN counts as closed.
			if(state == FunState.OPEN)return true;
			else return false;
		}
		public static bool GetVipOpenState(){
			return GetOpenStateByType(funType.OPEN_VIP);
		}
		public static bool GetFloatOpenState(){
			return GetOpenStateByType(funType.OPEN_FLOAT);
		}
		
	}
	
}
