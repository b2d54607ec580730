/*
 * Keeps one read-only record per peak arena privilege row of a CSV config, keyed by the
 * Privilege.PeakArenaPrivilegeNames value in the first column, and caches them in the static
 * cfgdict. The data can come from adapters, from a TextReader, or from the resource at cfgfilename
 * opened through ConfigHelper.AutoConfigMgr.UseResouce. For the reader paths, CustomLoader wraps
 * the text in a CsvReader and CreateByLine passes each data row to a callback that parses the key
 * and stores a new record. Load builds cfgdict only while it is null, and each lookup calls Load
 * first, so a lookup after UnLoad triggers a fresh read of the file.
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
	public class peakArenaPrivilegeProperties : Common.MachineBase, IPrivilegeProperty
	{	
		public const string cfgfilename = @"Assets/Config/Privilege/peakArenaPrivilegeProperties.csv" ;	
		public readonly Privilege.PeakArenaPrivilegeNames name;	
		public readonly string buyTip;	
		public readonly string nomoreTip;	
		public readonly string enableTip;	
		/// <summary>
		/// Cells are read by index: 0 for the key and 3, 4 and 5 for the tips, while Remarks and
		/// threshold in columns 1 and 2 are skipped. Enum.Parse takes a member name or a numeric
		/// string and throws on any other text, which aborts the row.
		/// </summary>
		private peakArenaPrivilegeProperties ( LumenWorks.Framework.IO.Csv.CsvReader csv )
		{
			name = (Privilege.PeakArenaPrivilegeNames)( int )Enum.Parse( typeof( Privilege.PeakArenaPrivilegeNames ),csv[ 0 ]) ;
			buyTip = csv[ 3 ];
			nomoreTip = csv[ 4 ];
			enableTip = csv[ 5 ];
			this.WhenConstructed ();
		}
		/// <summary>
		/// Reads the same four fields through the adapter using the header names at Headers
		/// positions 0, 3, 4 and 5, not by column position.
		/// </summary>
		public peakArenaPrivilegeProperties ( ConfigHelper.Adapter adapter ) 
		{
			var hs = Headers ;
			name = adapter.getFieldValue< Privilege.PeakArenaPrivilegeNames > ( hs[ 0 ] ) ;
			buyTip = adapter.getFieldValue ( hs[ 3 ] );
			nomoreTip = adapter.getFieldValue ( hs[ 4 ] );
			enableTip = adapter.getFieldValue ( hs[ 5 ] );
			this.WhenConstructed ();
		}
		
				//非编辑字段
		private static Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> cfgdict ;

		/// <summary>
		/// Each read returns a new array, so changing it has no effect on later reads; position i
		/// names CSV column i as read by the csv constructor.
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
			// Once any overload has filled cfgdict, every Load returns without reading; UnLoad
			// must run first to switch to another source.
			if( cfgdict == null )
			{
				cfgdict = Create( sources );
				MachineBase.OnDictionaryCreated.DoOnceNull() ;
			}
		}

		/// <summary>
		/// The result is separate from cfgdict. A key that appears twice makes Add throw, uncaught
		/// here, so the exception passes out through Load and cfgdict is left null.
		/// </summary>
		public static Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> Create ( IEnumerable<ConfigHelper.Adapter> sources )
		{
			var sz = new Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties>();
			foreach( ConfigHelper.Adapter adapter in sources )
			{
				Privilege.PeakArenaPrivilegeNames key = adapter.getFieldValue<Privilege.PeakArenaPrivilegeNames> ( Headers[ 0 ] );
				sz.Add ( key,new peakArenaPrivilegeProperties ( adapter ) );
			}
			return sz;
		}
		
		// FieldHeaders
		public bool GetByFieldName< T > ( string fieldName,out T value )
		{
			// The comparison ignores case, so "EnableTip" and "enabletip" both match. Names not
			// stored here, such as Remarks or threshold, give false and default(T).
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
				// If the stored value is not of type T, for example the enum name asked for as
				// string, the cast throws and the catch gives false with default(T).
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
		
		private static peakArenaPrivilegeProperties CreateFrom ( LumenWorks.Framework.IO.Csv.CsvReader csv )
		{
			return new peakArenaPrivilegeProperties ( csv );
		}
		
		// 直接通过CsvReader 加载
		private static void CreateByLine ( LumenWorks.Framework.IO.Csv.CsvReader csv,Action< string[] ,LumenWorks.Framework.IO.Csv.CsvReader ,int > oneLine )
		{
			// Counts data rows from 1 after the header row; the count is passed to the callback
			// and shown in the error log.
			int rowCount = 0 ;
			// Rows with too few cells give null for the missing ones rather than throwing, so an
			// absent tip column yields a null field.
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders ();
			while( csv.ReadNextRecord() )
			{
				++ rowCount;
				// An exception from one row, such as an unparseable or duplicate key, is logged
				// with the row number and the key cell, and the next row is still read.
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
			// Nothing is opened when no callback is given.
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
			// A failure in opening the CSV or reading its headers is logged and not rethrown, so
			// the caller gets the rows added so far, which may be none.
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
		
		public static Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> Create ( System.IO.TextReader reader )
		{
			// Rows are added in file order, and for a repeated key Add throws, which CreateByLine
			// logs, so the earliest row for that key is the one kept.
			var result = new Dictionary< Privilege.PeakArenaPrivilegeNames , peakArenaPrivilegeProperties >( 6 );
			CustomLoader( reader , ( headers, csv , rowCount ) =>
			                     {
				                     		Privilege.PeakArenaPrivilegeNames key = (Privilege.PeakArenaPrivilegeNames)( int )Enum.Parse( typeof( Privilege.PeakArenaPrivilegeNames ),csv[ 0 ]) ;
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
		/// The key filter runs before the record is constructed and the record filter after it;
		/// either one left null accepts every row.
		/// </summary>
		private static void CreateOneLine ( LumenWorks.Framework.IO.Csv.CsvReader csv,Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> dict , Predicate<Privilege.PeakArenaPrivilegeNames> keyPred ,Predicate<peakArenaPrivilegeProperties> linePred = null )
		{
			Privilege.PeakArenaPrivilegeNames key = (Privilege.PeakArenaPrivilegeNames)( int )Enum.Parse( typeof( Privilege.PeakArenaPrivilegeNames ),csv[ 0 ]);
			if ( null != keyPred && ! keyPred ( key ) )
				return ;
			peakArenaPrivilegeProperties val = CreateFrom ( csv );
			if ( null != linePred && ! linePred( val ) )
				return ;
			dict.Add ( key , val );
		}
		
		private static Dictionary< Privilege.PeakArenaPrivilegeNames , peakArenaPrivilegeProperties > CreateByFilter ( LumenWorks.Framework.IO.Csv.CsvReader csv
		                                                                                                      ,Dictionary< Privilege.PeakArenaPrivilegeNames , peakArenaPrivilegeProperties > dict
		                                                                                                      ,Predicate<Privilege.PeakArenaPrivilegeNames> keyPred
		                                                                                                      ,Predicate<peakArenaPrivilegeProperties> linePred = null )
		{
			// Returns null when both predicates are null instead of returning every row; otherwise
			// it reads cfgfilename through CreateByMeta and keeps rows that pass.
			if ( null == keyPred && null == linePred )
				return null;
			var result = new Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> ();
			CreateByMeta ( ( headers, lineCsv, rowCount ) =>CreateOneLine ( lineCsv , result , keyPred , linePred ) ) ;
			return result ;
		}
			
		public static Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> Create ()
		{
			// Same building steps as Create(TextReader), with the rows taken from the resource at
			// cfgfilename.
			var result = new Dictionary< Privilege.PeakArenaPrivilegeNames , peakArenaPrivilegeProperties >( 6 );
			CreateByMeta( ( headers, csv , rowCount ) =>
			                     {
				                     		Privilege.PeakArenaPrivilegeNames key = (Privilege.PeakArenaPrivilegeNames)( int )Enum.Parse( typeof( Privilege.PeakArenaPrivilegeNames ),csv[ 0 ]) ;
				                     		result.Add ( key ,CreateFrom ( csv ) ) ;
			                     } );
			return result ;
		}
		
		public static void Load ()
		{
			// All lookups below go through here, so if nothing was loaded yet, the first lookup
			// reads cfgfilename.
			if( cfgdict == null )
			{
				cfgdict = Create( ) ;
				MachineBase.OnDictionaryCreated.DoOnceNull() ;
			}	
		}
		
		public static Dictionary<Privilege.PeakArenaPrivilegeNames,peakArenaPrivilegeProperties> UnLoad ()
		{
			// Returns the previous dictionary, which stays usable by the caller, while the next
			// Load or lookup builds a new one.
			var ret = cfgdict ;
			cfgdict = null;
			return ret;
		}
		
		private static System.Action loadAction;
		public static void LoadAsyn ( System.Action act )
		{
			// The Load delegate is created on the first call and reused afterwards.
			if ( null == loadAction )
			{
				loadAction = () =>Load(); 
			}
			// Once Load has run, the callback passes anything held in result to
			// GameDebug.LogException through doIfSomething, then calls act when it is not null.
			MultiTasks.UIThreadEventMgr.RunNonUITask( loadAction
			                                             , result => {
			                                             	result.doIfSomething ( arg => {
			                                             		GameDebug.LogException ( arg );
			                                             	});
			                                             if( null != act )
			                                             	act();
			                                             });
		}
		
		public static peakArenaPrivilegeProperties GetByKey ( Privilege.PeakArenaPrivilegeNames key )
		{
			Load ();
			try
			{
				peakArenaPrivilegeProperties result;
				// For a key that is not present, result stays null and null is returned.
				cfgdict.TryGetValue( key ,out result );
				return result;
			}
			catch( Exception e )
			{
				GameDebug.LogException( e );
				return null;
			}
		}	
			
		public static IEnumerable< KeyValuePair< Privilege.PeakArenaPrivilegeNames , peakArenaPrivilegeProperties > >
			Get( Predicate< KeyValuePair< Privilege.PeakArenaPrivilegeNames , peakArenaPrivilegeProperties > > match )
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
			
		public static IEnumerable< Privilege.PeakArenaPrivilegeNames >  Keys ()
		{
			Load ();
			try
			{
				// Keys and Values expose live views of the dictionary current at call time; after
				// UnLoad and a reload they still reflect the old one.
				return cfgdict.Keys;
			}
			catch( Exception e )
			{
				GameDebug.LogException ( e );
				return null;
			}
		}
			
		public static IEnumerable< peakArenaPrivilegeProperties >  Values ()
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
			// A tip may be null if its CSV row ended before that column.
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
