/*
 * Keeps one read-only record per login privilege row of a CSV config, keyed by the
 * Privilege.LoginPrivilegeNames value in the first column, and caches them all in the static
 * cfgdict. Records can come from adapters, from any TextReader, or from the resource at
 * cfgfilename through ConfigHelper.AutoConfigMgr.UseResouce. For the last two, CustomLoader opens
 * a CsvReader and CreateByLine hands each data row to a callback that parses the key and adds a
 * record. Load fills cfgdict only while it is null, and every lookup calls Load first, so the
 * first lookup after UnLoad reads the file again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Common;
namespace CONFIG_Privilege
{
	public class loginPrivilegeProperties : Common.MachineBase, IPrivilegeProperty
	{	
		public const string cfgfilename = @"Assets/Config/Privilege/loginPrivilegeProperties.csv" ;	
		public readonly Privilege.LoginPrivilegeNames name;	
		public readonly string buyTip;	
		public readonly string nomoreTip;	
		public readonly string enableTip;	
		/// <summary>
		/// Reads cells by position: 0 is the key and 3 to 5 are the tips, while columns 1 and 2
		/// (Remarks and threshold in Headers) are not kept. Enum.Parse accepts a member name or a
		/// numeric string and throws on anything else, such as an unknown name, which aborts this
		/// row.
		/// </summary>
		private loginPrivilegeProperties ( LumenWorks.Framework.IO.Csv.CsvReader csv )
		{
			name = (Privilege.LoginPrivilegeNames)( int )Enum.Parse( typeof( Privilege.LoginPrivilegeNames ),csv[ 0 ]) ;
			buyTip = csv[ 3 ];
			nomoreTip = csv[ 4 ];
			enableTip = csv[ 5 ];
			this.WhenConstructed ();
		}
		/// <summary>
		/// Looks fields up by the header names at Headers positions 0, 3, 4 and 5 instead of by
		/// column index.
		/// </summary>
		public loginPrivilegeProperties ( ConfigHelper.Adapter adapter ) 
		{
			var hs = Headers ;
			name = adapter.getFieldValue< Privilege.LoginPrivilegeNames > ( hs[ 0 ] ) ;
			buyTip = adapter.getFieldValue ( hs[ 3 ] );
			nomoreTip = adapter.getFieldValue ( hs[ 4 ] );
			enableTip = adapter.getFieldValue ( hs[ 5 ] );
			this.WhenConstructed ();
		}
		
				//非编辑字段
		private static Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> cfgdict ;

		/// <summary>
		/// A new array is built on each read, so a caller may change it without affecting later
		/// reads; index i matches CSV column i as used by the csv constructor.
		/// </summary>
		public static string[] Headers
		{
			get
			{
				return new string[]{ "name","Remarks","threshold","buyTip","nomoreTip","enableTip" };
			}
		}	
		#region configdata manager,
		public static void Load ( IEnumerable<ConfigHelper.Adapter> sources )
		{
			// Because of the null check, every Load overload does nothing once any source has
			// filled cfgdict; call UnLoad first to load from another source.
			if( cfgdict == null )
			{
				cfgdict = Create( sources );
				MachineBase.OnDictionaryCreated.DoOnceNull() ;
			}
		}

		/// <summary>
		/// Builds a separate dictionary and leaves cfgdict alone. A repeated key makes
		/// Dictionary.Add throw, and nothing here catches it, so the exception leaves Create and
		/// the Load that called it, and cfgdict stays null.
		/// </summary>
		public static Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> Create ( IEnumerable<ConfigHelper.Adapter> sources )
		{
			var sz = new Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties>();
			foreach( ConfigHelper.Adapter adapter in sources )
			{
				Privilege.LoginPrivilegeNames key = adapter.getFieldValue<Privilege.LoginPrivilegeNames> ( Headers[ 0 ] );
				sz.Add ( key,new loginPrivilegeProperties ( adapter ) );
			}
			return sz;
		}
		
		// FieldHeaders
		public bool GetByFieldName< T > ( string fieldName,out T value )
		{
			// fieldName is matched ignoring case, so "BUYTIP" finds buyTip. An unknown name,
			// including Remarks and threshold, which are not stored, gives false with default(T).
			object v;
			bool b = true;
			if (string.Compare (fieldName, "name", true) == 0)
			{
				v = this.name;
			}
			else if (string.Compare (fieldName, "buyTip", true) == 0)
			{
				v = this.buyTip;
			}
			else if (string.Compare (fieldName, "nomoreTip", true) == 0)
			{
				v = this.nomoreTip;
			}
			else if (string.Compare (fieldName, "enableTip", true) == 0)
			{
				v = this.enableTip;
			}
			else
			{
				v = default(T);
				b = false;
			}
			
			try
			{
				// A cast that cannot succeed, for example asking for a tip as int, throws
				// InvalidCastException and is turned into false with default(T) below.
				value = (T) v ;
			}
			catch( Exception )
			{
				T _default;
				_default = default( T );
				value = _default;
				b = false;
			}
			return b;
		}	
		
		private static loginPrivilegeProperties CreateFrom ( LumenWorks.Framework.IO.Csv.CsvReader csv )
		{
			return new loginPrivilegeProperties ( csv );
		}
		
		// 直接通过CsvReader 加载
		private static void CreateByLine ( LumenWorks.Framework.IO.Csv.CsvReader csv,Action< string[] ,LumenWorks.Framework.IO.Csv.CsvReader ,int > oneLine )
		{
			// Data rows are numbered from 1 with the header row excluded, and the number goes to
			// the callback and to the error log.
			int rowCount = 0 ;
			// Short rows give null for their missing cells instead of an exception, so a tip
			// column left off becomes a null field.
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders ();
			while( csv.ReadNextRecord() )
			{
				++ rowCount;
				// A failing row, such as one with a bad or repeated key, is logged with its row
				// number and first cell and skipped, and reading carries on with the next row.
				try
				{
					oneLine ( headers, csv, rowCount );
				}
				catch( Exception e )
				{
					GameDebug.LogException ( e ,"key name={1}, line = {0}" ,rowCount ,csv[ 0 ] );
				}
			}
		}	
		
		public static void CreateByMeta ( string configName,System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine )
		{
			// A null callback returns before the resource is opened.
			if ( null == oneLine )
				return ;
			ConfigHelper.AutoConfigMgr.UseResouce ( configName , ( TextReader reader ) =>CustomLoader ( reader , oneLine ) );
		}
		
		public static void CreateByMeta ( System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader,int> oneLine )
		{
			CreateByMeta ( cfgfilename , oneLine );
		}
		
		// read from TextReader
		public static void CustomLoader ( TextReader reader,System.Action<string[],LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine )
		{
			// Errors while opening the reader or reading headers are logged and swallowed, so
			// Create returns whatever rows were added before the failure, possibly none.
			try
			{
				using( LumenWorks.Framework.IO.Csv.CsvReader csv = new LumenWorks.Framework.IO.Csv.CsvReader( reader, true))
				{
					csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
					CreateByLine ( csv,oneLine);
				}
			}
			catch( Exception e )
			{
				GameDebug.LogException ( e );
			}
		}
		
		public static Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> Create ( System.IO.TextReader reader )
		{
			// Rows are added in file order, and a repeated key throws in Add, which CreateByLine
			// logs, so the first row for a key is the one kept.
			var result = new Dictionary< Privilege.LoginPrivilegeNames , loginPrivilegeProperties >( 7 );
			CustomLoader( reader , ( headers, csv , rowCount ) =>
			                     {
				                     		Privilege.LoginPrivilegeNames key = (Privilege.LoginPrivilegeNames)( int )Enum.Parse( typeof( Privilege.LoginPrivilegeNames ),csv[ 0 ]) ;
				                     		result.Add ( key , CreateFrom ( csv ) ) ;
			                     } );
			return result ;
		}
		
		public static void Load ( System.IO.TextReader reader )
		{
			if( cfgdict == null )
			{
				cfgdict = Create( reader ) ;
				MachineBase.OnDictionaryCreated.DoOnceNull() ;
			}	
		}
		
		/// <summary>
		/// keyPred is tested on the parsed key before a record is built and linePred on the built
		/// record; a null predicate lets every row through.
		/// </summary>
		private static void CreateOneLine ( LumenWorks.Framework.IO.Csv.CsvReader csv,Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> dict , Predicate<Privilege.LoginPrivilegeNames> keyPred ,Predicate<loginPrivilegeProperties> linePred = null )
		{
			Privilege.LoginPrivilegeNames key = (Privilege.LoginPrivilegeNames)( int )Enum.Parse( typeof( Privilege.LoginPrivilegeNames ),csv[ 0 ]);
			if ( null != keyPred && ! keyPred ( key ) )
				return ;
			loginPrivilegeProperties val = CreateFrom ( csv );
			if ( null != linePred && ! linePred( val ) )
				return ;
			dict.Add ( key , val );
		}
		
		private static Dictionary< Privilege.LoginPrivilegeNames , loginPrivilegeProperties > CreateByFilter ( LumenWorks.Framework.IO.Csv.CsvReader csv
		                                                                                                      ,Dictionary< Privilege.LoginPrivilegeNames , loginPrivilegeProperties > dict
		                                                                                                      ,Predicate<Privilege.LoginPrivilegeNames> keyPred
		                                                                                                      ,Predicate<loginPrivilegeProperties> linePred = null )
		{
			// With neither predicate given it returns null, not an unfiltered dictionary; rows are
			// read from cfgfilename through CreateByMeta.
			if ( null == keyPred && null == linePred )
				return null;
			var result = new Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> ();
			CreateByMeta ( ( headers, lineCsv, rowCount ) =>CreateOneLine ( lineCsv , result , keyPred , linePred ) ) ;
			return result ;
		}
			
		public static Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> Create ()
		{
			// Works like Create(TextReader) but reads the resource at cfgfilename.
			var result = new Dictionary< Privilege.LoginPrivilegeNames , loginPrivilegeProperties >( 7 );
			CreateByMeta( ( headers, csv , rowCount ) =>
			                     {
				                     		Privilege.LoginPrivilegeNames key = (Privilege.LoginPrivilegeNames)( int )Enum.Parse( typeof( Privilege.LoginPrivilegeNames ),csv[ 0 ]) ;
				                     		result.Add ( key ,CreateFrom ( csv ) ) ;
			                     } );
			return result ;
		}
		
		public static void Load ()
		{
			// Every lookup below calls this, so the first lookup loads from cfgfilename when no
			// other source was loaded.
			if( cfgdict == null )
			{
				cfgdict = Create( ) ;
				MachineBase.OnDictionaryCreated.DoOnceNull() ;
			}	
		}
		
		public static Dictionary<Privilege.LoginPrivilegeNames,loginPrivilegeProperties> UnLoad ()
		{
			// The old dictionary is handed back so the caller can keep using it; the next Load or
			// lookup builds a new one.
			var ret = cfgdict ;
			cfgdict = null;
			return ret;
		}
		
		private static System.Action loadAction;
		public static void LoadAsyn ( System.Action act )
		{
			// The delegate is made once and reused on later calls.
			if ( null == loadAction )
			{
				loadAction = () =>Load(); 
			}
			// After Load has run, the callback logs whatever result carries through doIfSomething
			// and then runs act if one was given.
			MultiTasks.UIThreadEventMgr.RunNonUITask( loadAction
			                                             , result => {
			                                             	result.doIfSomething ( arg => {
			                                             		GameDebug.LogException ( arg );
			                                             	});
			                                             if( null != act )
			                                             	act();
			                                             });
		}
		
		public static loginPrivilegeProperties GetByKey ( Privilege.LoginPrivilegeNames key )
		{
			Load ();
			try
			{
				loginPrivilegeProperties result;
				// A missing key leaves result null, and that null is returned.
				cfgdict.TryGetValue( key ,out result );
				return result;
			}
			catch( Exception e )
			{
				GameDebug.LogException( e );
				return null;
			}
		}	
			
		public static IEnumerable< KeyValuePair< Privilege.LoginPrivilegeNames , loginPrivilegeProperties > >
			Get( Predicate< KeyValuePair< Privilege.LoginPrivilegeNames , loginPrivilegeProperties > > match )
		{
			Load ();
			try
			{
				return cfgdict.Filter( match );
			}
			catch( Exception e )
			{
				GameDebug.LogException ( e );
				return null;
			}
		}
			
		public static IEnumerable< Privilege.LoginPrivilegeNames >  Keys ()
		{
			Load ();
			try
			{
				// Keys and Values are live views of the current dictionary, so after UnLoad and a
				// reload they still show the old one.
				return cfgdict.Keys;
			}
			catch( Exception e )
			{
				GameDebug.LogException ( e );
				return null;
			}
		}
			
		public static IEnumerable< loginPrivilegeProperties >  Values ()
		{
			Load ();
			try
			{
				return cfgdict.Values;
			}
			catch( Exception e )
			{
				GameDebug.LogException ( e );
				return null;
			}
		}
			
		#endregion
			
		//自定义函数
		public string getBuyTip()
		{
			// The tips can be null when the CSV row had no cell for that column.
			return buyTip;
		}
			
		public string getNomoreTip()
		{
			return nomoreTip;
		}
			
		public string getEnableTip()
		{
			return enableTip;
		}
			
		

	}
}
