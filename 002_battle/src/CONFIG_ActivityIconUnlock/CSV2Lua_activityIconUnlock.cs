/*
 * Reads the activity icon unlock table into a static dictionary keyed by its first column, and
 * loads it lazily: every query calls Load, which builds cfgdict only while it is null and then
 * fires OnDictionaryCreated.DoOnceNull. Rows come from adapters, from a given TextReader, or from
 * the resource at cfgfilename through AutoConfigMgr. On the CSV paths each row passes through
 * CustomLoader, then CreateByLine, then a per-row callback that builds it with the private
 * constructor. UnLoad drops the cache so the next query reloads it.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using Common;
using ConfigHelper;

using UnityEngine;
using FP;
using MultiTasks;

namespace CONFIG_ActivityIconUnlock
{
	public class ActivityIconUnlock : MachineBase
	{
		public const string cfgfilename = @"Assets/Config/Activity/ActivityIconUnlock.csv";
		
		public readonly int IconId;
		
		public readonly int IconType;
		
		public readonly int ActiveLevel;
		
		/// <summary>
		/// 成员构造初始化函数
		/// </summary>
		private ActivityIconUnlock(CsvReader csv)
		{
			// Columns 0 and 1 are Key and Remarks, so data starts at index 2. TryParse leaves a
			// field at 0 when its cell is empty or not an integer, and an ActiveLevel of 0 unlocks
			// the icon at any level of 0 or more.
			int.TryParse(csv[2], out IconId);
			int.TryParse(csv[3], out IconType);
			int.TryParse(csv[4], out ActiveLevel);
			WhenConstructed();
		}
		
		/// <summary>
		/// 成员构造初始化函数
		/// </summary>
		public ActivityIconUnlock(ConfigHelper.Adapter adapter)
		{
			string[] headers = Headers;
			// Field names come from Headers by position, so Headers and the column indexes in the
			// CSV constructor must stay in step.
			adapter.tryGetFieldValue<int>( headers[2], out IconId);
			adapter.tryGetFieldValue<int>( headers[3], out IconType);
			adapter.tryGetFieldValue<int>( headers[4], out ActiveLevel);
			WhenConstructed();
		}
		
		static Dictionary< string, ActivityIconUnlock> cfgdict = null;
		
		/// <summary>
		/// 表头
		/// </summary>
		public static string[] Headers
		{
			get
			{
				string[] headers = 
				{
					"Key", 
					"Remarks", 
					"IconId", 
					"IconType", 
					"ActiveLevel"
				};
				return headers;
			}
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		public static void Load( IEnumerable<ConfigHelper.Adapter> sources)
		{
			// A second Load does nothing; to read the data again, call UnLoad first.
			if( null == cfgdict) 
			{
				cfgdict = Create( sources);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		
		public static Dictionary< string, ActivityIconUnlock> Create( IEnumerable<ConfigHelper.Adapter> sources)
		{
			Dictionary< string, ActivityIconUnlock> dict = new Dictionary< string, ActivityIconUnlock>();
			foreach( ConfigHelper.Adapter source in sources)
			{
				string key = source.getFieldValue( "key");
				// Dictionary.Add throws on a repeated key, and nothing here catches it, so one
				// duplicate ends the whole adapter load.
				dict.Add( key, new ActivityIconUnlock( source));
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
			if( string.Compare( fieldName, "IconId", true) == 0)
				result = IconId;
			else if( string.Compare( fieldName, "IconType", true) == 0)
				result = IconType;
			else if( string.Compare( fieldName, "ActiveLevel", true) == 0)
				result = ActiveLevel;
			else
			{
				result = default(T);
				retValue = false;
			}
			
			try
			{
				// This unboxes an int field, so asking for long with "IconId" fails the cast and
				// returns false with value 0.
				value = (T)result;
			}
			catch(Exception )
			{
				value = default(T);
				retValue = false;
			}
			return retValue;
		}
		
		private static ActivityIconUnlock CreateFrom( CsvReader csv)
		{
			return new ActivityIconUnlock( csv);
		}
		
		/// <summary>
		/// 遍历文件的每一行数据,回调参数：oneLine函数指针
		/// </summary>
		private static void CreateByLine( CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int rowCount = 0; 
			// Missing trailing cells read as empty strings, so short rows parse to 0 instead of
			// throwing.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				// rowCount counts data rows from 1 and leaves out the header line that the
				// CsvReader has already consumed.
				rowCount ++;
				try
				{
					//包括用户逻辑的遍历调用
					oneLine( headers, csv, rowCount);
				}
				catch( Exception ex)
				{
					// A row that throws is logged with its line number and first cell, then
					// skipped, and later rows still load.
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
				// The true argument tells CsvReader that the first line is a header. An error
				// outside a single row, such as an unreadable header, is logged here and ends the
				// read, leaving whatever rows were already added.
				using( CsvReader csv = new CsvReader( reader, true)) 
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
					CreateByLine( csv, oneLine);
				}
			}
			catch( Exception ex) { GameDebug.LogException( ex);}	
		}
		
		public static Dictionary< string, ActivityIconUnlock> Create( System.IO.TextReader reader)
		{
			Dictionary< string, ActivityIconUnlock> result = new Dictionary< string, ActivityIconUnlock>(9) ;
			CustomLoader(reader, (headers, csv, rowCount)=>
			{
				string key = csv[0];
				// A repeated key makes Add throw, and CreateByLine catches it, so the first row
				// with that key is kept and the later one is logged and dropped.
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
		private static void CreateOneLine( CsvReader csv, Dictionary<string, ActivityIconUnlock> dict, Predicate< string> keyPred, Predicate<ActivityIconUnlock> linePred = null)
		{
			string key = csv[0];
			// The key filter runs before the row is parsed and the row filter runs after, so rows
			// rejected by key are never built.
			if( null != keyPred && !keyPred(key)) return;
			
			ActivityIconUnlock oneLine = CreateFrom( csv);
			if( null != linePred && !linePred(oneLine)) return;
			
			dict.Add( key, oneLine);
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		private static Dictionary< string, ActivityIconUnlock> CreateByFilter( CsvReader csv, Dictionary<string, ActivityIconUnlock> dict, Predicate< string> keyPred, Predicate<ActivityIconUnlock> linePred = null)
		{
			// Returns null when neither filter is given; otherwise it rereads the default config
			// file and keeps only the rows that pass every given filter.
			if( null == keyPred && null == linePred) return null;
			Dictionary< string, ActivityIconUnlock> result = new  Dictionary< string, ActivityIconUnlock>();
			CreateByMeta( (headers, lineCsv, rowCount) => 
			{
				CreateOneLine( lineCsv, result, keyPred, linePred);
			});
			return result;
		}
		
		/// <summary>
		/// from Excel2CSV
		/// </summary>
		public static Dictionary< string, ActivityIconUnlock> Create()
		{
			Dictionary< string, ActivityIconUnlock> result = new Dictionary< string, ActivityIconUnlock>(9) ;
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
		public static Dictionary< string, ActivityIconUnlock> UnLoad()
		{
			Dictionary< string, ActivityIconUnlock>  tmp = cfgdict;
			// Callers get the old dictionary back. Any later query calls Load, which builds a new
			// one because cfgdict is now null.
			cfgdict = null;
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
			
			// Load runs through RunNonUITask. The completion callback hands result to
			// doIfSomething with GameDebug.LogException as the action, then calls act when one is
			// given.
			UIThreadEventMgr.RunNonUITask( loadAction, (result) =>
			{
				result.doIfSomething( arg => GameDebug.LogException( arg));
				if( null != act) act();
			});	
		}
		private static Action loadAction;
		
		/// <summary>
		/// 使用key查询是否存在
		/// </summary>
		public static ActivityIconUnlock GetByKey( string key)
		{
			Load();
			try
			{
				// Returning early avoids the exception TryGetValue throws on a null key; an
				// unknown key leaves val null.
				if( null == key) return null;
				ActivityIconUnlock val = null;
				cfgdict.TryGetValue( key, out val);
				return val;
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
		
		/// <summary>
		/// 使用linq查询
		/// </summary>
		public static IEnumerable< KeyValuePair<string, ActivityIconUnlock>> Get( Predicate< KeyValuePair<string, ActivityIconUnlock>> match)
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
				return cfgdict.Keys;
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
		
		/// <summary>
		/// 获取所有Value集合
		/// </summary>
		public static IEnumerable<ActivityIconUnlock> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}catch( Exception ex) {GameDebug.LogException(ex); return null;}
		}
	}
	
}
namespace ConfigHelper
{
	internal class ActivityIconUnlockActivityIconUnlockController : ConfigController
	{
		public override void Load ()
		{
			CONFIG_ActivityIconUnlock.ActivityIconUnlock.Load();
		}
		
		public override void UnLoad ()
		{
			CONFIG_ActivityIconUnlock.ActivityIconUnlock.UnLoad();
		}
				
		public override string name {
			get {return CONFIG_ActivityIconUnlock.ActivityIconUnlock.cfgfilename;}
		}
		
		public override void CreateByMeta (string configName, System.Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_ActivityIconUnlock.ActivityIconUnlock.CreateByMeta( configName, oneLine);
		}
	}
}
