/*
 * Reads the general-privilege CSV table into a static dictionary keyed by GeneralPrivilegeNames
 * and serves lookups from it. A record reaches the table either from a TextReader or the
 * configured resource, parsed row by row in CustomLoader and CreateByLine with the positional
 * constructor, or from Adapter sources with the header-name constructor. The shared cfgdict is
 * built only while it is null, and every lookup calls Load first, so the first query builds the
 * table and later queries use the cached copy until UnLoad resets it. A ConfigController subclass
 * forwards load, unload and row callbacks for this path.
 */
using System;
using System.Collections.Generic;
using FP;
using Common;
using Privilege;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;
using MultiTasks;
namespace CONFIG_Privilege
{
	public class generalPrivilegeProperties : MachineBase,IPrivilegeProperty
	{
		public const string cfgfilename="Assets/Config/Privilege/generalPrivilegeProperties.csv";
		/// <summary>
		/// Comes from column 0 and serves as the dictionary key, so two rows with the same name
		/// cannot both be kept.
		/// </summary>
		public readonly GeneralPrivilegeNames name;
		public readonly string buyTip;
		public readonly string nomoreTip;
		public readonly string enableTip;
		/// <summary>
		/// Cache for the whole class; a null value is how Load knows it still has to build the
		/// table.
		/// </summary>
		private static Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties> cfgdict=null;
		private static Action loadAction=null;

		/// <summary>
		/// Takes fields by index: name from 0 and the three tips from 3, 4 and 5, skipping Remarks
		/// and threshold. An unrecognised or differently-cased name makes Enum.Parse throw, and
		/// CreateByLine logs and skips that record.
		/// </summary>
		private generalPrivilegeProperties (CsvReader csv)
		{
			name=(GeneralPrivilegeNames)Enum.Parse(typeof(GeneralPrivilegeNames),csv[0]);
			buyTip=csv[3];
			nomoreTip=csv[4];
			enableTip=csv[5];
			WhenConstructed();
		}

		/// <summary>
		/// Fetches the fields by the header names listed in Headers rather than by column position.
		/// </summary>
		public generalPrivilegeProperties (ConfigHelper.Adapter adapter)
		{
			var headers=Headers;
			name=adapter.getFieldValue<GeneralPrivilegeNames>(headers[0]);
			buyTip=adapter.getFieldValue(headers[3]);
			nomoreTip=adapter.getFieldValue(headers[4]);
			enableTip=adapter.getFieldValue(headers[5]);
			WhenConstructed();
		}


		/// <summary>
		/// A fresh array is created on each access, so one caller's edits never reach another; the
		/// constructors rely on positions 0, 3, 4 and 5 of this list.
		/// </summary>
		public static string[] Headers{
			get{
				var headers=new string[]{
					"name",
					"Remarks",
					"threshold",
					"buyTip",
					"nomoreTip",
					"enableTip",
				};
				return headers;
			}
		}

		static public void Load(IEnumerable<ConfigHelper.Adapter> sources){
			// If Create throws, cfgdict is never assigned and stays null, so a later Load attempts
			// the build again.
			if(null==cfgdict){cfgdict=Create(sources);DelegateExtension.DoOnceNull(OnDictionaryCreated);}
		}
				
		static public Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var create = new Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties>();
			foreach(var one in sources){
				// The lookup reads field "name", as the constructor does. A duplicate key
				// throws from Add and aborts the build.
				var key=one.getFieldValue<GeneralPrivilegeNames>(Headers[0]);
				create.Add(key,new generalPrivilegeProperties(one));
			}
		
			return create;
		}

		/// <summary>
		/// The name comparison ignores case, so "enabletip" returns enableTip. T has to match the
		/// stored type: asking for "buyTip" as string succeeds, but asking for "name" as string
		/// fails the cast and yields false with null. Names outside the four listed return false
		/// and default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName,out T value){
			object val;
			var result=true;
			if(string.Compare(fieldName,"name",true)==0){
				val=name;
			}else if(string.Compare(fieldName,"buyTip",true)==0){
				val=buyTip;
			}else if(string.Compare(fieldName,"nomoreTip",true)==0){
				val=nomoreTip;
			}else if(string.Compare(fieldName,"enableTip",true)==0){
				val=enableTip;
			}else{
				val=default(T);
				result=false;
			}
			try{
				value=(T)val;
			}catch(Exception e){
				value=default(T);
				result=false;
			}
			return result;
		}
		private static generalPrivilegeProperties CreateFrom(CsvReader csv)
		{
			return new generalPrivilegeProperties(csv);
		}
		/// <summary>
		/// The header row is read by GetFieldHeaders, so the first data record gets count 1. A
		/// throwing callback is caught per record and logged with its count and column 0, and
		/// reading continues with the next row.
		/// </summary>
		private static void CreateByLine(CsvReader csv,Action<string[], CsvReader,int> oneLine)
		{
			var count=0;
			csv.MissingFieldAction=MissingFieldAction.ReplaceByEmpty;
			var headers=csv.GetFieldHeaders();
			while(csv.ReadNextRecord()){
				count++;
				try{
					oneLine(headers,csv,count);
				}catch(Exception e){
					GameDebug.LogException(e,"key name={1}, line = {0}",count,csv[0]);
				}
			}
		}
		/// <summary>
		/// Returns at once for a null callback; otherwise UseResouce provides the reader for
		/// configName, which CustomLoader parses row by row.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader,int > oneLine)
		{
			if(null == oneLine)
				return;
			AutoConfigMgr.UseResouce(configName,(reader)=>{CustomLoader(reader,oneLine);});
		}
		/// <summary>
		/// Creates the by meta.
		/// </summary>
		public static void CreateByMeta(Action<string[],CsvReader,int> oneLine)
		{
			CreateByMeta(cfgfilename,oneLine);
		}

		/// <summary>
		/// Any failure outside a single row, such as an unreadable header, is logged and not
		/// rethrown, so the dictionary being built keeps the rows added so far, possibly none.
		/// </summary>
		public static void CustomLoader(TextReader reader,Action<string[], CsvReader,int> oneLine)
		{
			try{
				using(var csv=new CsvReader(reader,true)){
					csv.MissingFieldAction=MissingFieldAction.ReplaceByEmpty;
					CreateByLine(csv,oneLine);
				}
			}catch(Exception e){
				GameDebug.LogException(e);
			}
		}

		public static Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties> Create(TextReader reader)
		{
			var result=new Dictionary<GeneralPrivilegeNames, generalPrivilegeProperties>(8);
			// Uses column 0 as the key; a repeated name makes Add throw inside the callback, so
			// the first row is kept and the repeat is logged and skipped.
			CustomLoader(reader,(headers,csv,rowCount)=>{var key=(GeneralPrivilegeNames)Enum.Parse(typeof(GeneralPrivilegeNames),csv[0]);result.Add(key,CreateFrom(csv));});
			return result;
		}
		public static void Load(TextReader reader)
		{
			if(null==cfgdict){cfgdict=Create(reader);DelegateExtension.DoOnceNull(OnDictionaryCreated);}
		}
		#region not Completed
		/// <summary>
		/// Creates one item in dictionary.
		/// </summary>
		/// <param name="csv">The csvReader,resource.</param>
		/// <param name="keyPred">key pred,position 1.</param>
		/// <param name="linePred">line pred. under condition that the key pred returns true,test the line value  </param>
		private static void CreateOneLine(CsvReader csv,
			Dictionary<GeneralPrivilegeNames, generalPrivilegeProperties> dict,
			Predicate<GeneralPrivilegeNames> keyPred,
			Predicate<generalPrivilegeProperties> linePred=null
		){
			var key=(GeneralPrivilegeNames)Enum.Parse(typeof(GeneralPrivilegeNames),csv[0]);
			if(null!=keyPred&&!keyPred(key))return;
			var line=CreateFrom(csv);
			if(null!=linePred&&!linePred(line))return;
			dict.Add(key,line);			
		}
		/// <summary>
		/// Creates the by filter.
		/// </summary>
		/// <returns>The by filter.</returns>
		/// <param name="keyPred">Key predicate.</param>
		/// <param name="linePred">Line predicate.</param>
		private static Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties> CreateByFilter(CsvReader csv,
			Dictionary<GeneralPrivilegeNames, generalPrivilegeProperties> dict,
			Predicate<GeneralPrivilegeNames> keyPred,
			Predicate<generalPrivilegeProperties> linePred=null
		)
		{
			if(null==keyPred&&null==linePred)
				return null;
			var result=new Dictionary<GeneralPrivilegeNames, generalPrivilegeProperties>();
			CreateByMeta((headers,lineCsv,rowCount)=>{
				CreateOneLine(lineCsv,result,keyPred,linePred);
			});
			return result;
		}
		#endregion

		public static Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties> Create()
		{
			var result=new Dictionary<GeneralPrivilegeNames, generalPrivilegeProperties>(8);
			CreateByMeta((headers,csv,rowCount)=>{var key=(GeneralPrivilegeNames)Enum.Parse(typeof(GeneralPrivilegeNames),csv[0]);result.Add(key,CreateFrom(csv));});
			return result;
		}
		public static void Load()
		{
			if(null==cfgdict){cfgdict=Create();DelegateExtension.DoOnceNull(OnDictionaryCreated);}
		}
		/// <summary>
		/// Hands back the current table and nulls the cache, so the next lookup reads the file
		/// again.
		/// </summary>
		public static Dictionary<GeneralPrivilegeNames,generalPrivilegeProperties> UnLoad()
		{
			var value=cfgdict;
			cfgdict=null;
			return value;
		}
		/// <summary>
		/// The delegate that calls Load is created on first use and cached; after the task
		/// completes, its result is logged through doIfSomething and act runs if present.
		/// </summary>
		public static void LoadAsyn(Action act)
		{
			if(null==loadAction){
				loadAction=()=>{
					Load();
				};
			}
			UIThreadEventMgr.RunNonUITask(loadAction,(result)=>{
				result.doIfSomething((arg)=>{GameDebug.LogException(arg);});
				if(null!=act)act();
			});
		}
		#region function
		/// <summary>
		/// Builds the table on demand; for a missing key TryGetValue leaves result null, and that
		/// null is returned.
		/// </summary>
		public static generalPrivilegeProperties GetByKey(GeneralPrivilegeNames key)
		{
			Load();
			generalPrivilegeProperties result;
			try{
				cfgdict.TryGetValue(key,out result);
				return result;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<KeyValuePair<GeneralPrivilegeNames,generalPrivilegeProperties>> Get(Predicate<KeyValuePair<GeneralPrivilegeNames,generalPrivilegeProperties>> match)
		{
			Load();
			try{
				return cfgdict.Filter(match);
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		/// <summary>
		/// Returns the dictionary's live key collection rather than a copy, so it keeps showing the
		/// old table after UnLoad.
		/// </summary>
		public static IEnumerable<GeneralPrivilegeNames> Keys()
		{
			Load();
			try{
				return cfgdict.Keys;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<generalPrivilegeProperties> Values()
		{
			Load();
			try{
				return cfgdict.Values;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		#endregion
		#region interface
		public string getBuyTip ()
		{
			return buyTip;
		}

		public string getNomoreTip ()
		{
			return nomoreTip;
		}
		public string getEnableTip ()
		{
			return enableTip;
		}
		#endregion
	}
}
namespace ConfigHelper
{
	/// <summary>
	/// Adapts this table to ConfigController: name repeats cfgfilename, and UnLoad ignores the
	/// dictionary handed back by the static UnLoad.
	/// </summary>
	class PrivilegegeneralPrivilegePropertiesController :ConfigController
	{
		public PrivilegegeneralPrivilegePropertiesController ()
		{
		}
		public override void  Load(){
			CONFIG_Privilege.generalPrivilegeProperties.Load();
		}
		public override void  UnLoad(){CONFIG_Privilege.generalPrivilegeProperties.UnLoad();}
		public override string name{
			get{
				return "Assets/Config/Privilege/generalPrivilegeProperties.csv";
			}
		}
		public override void CreateByMeta(string configName, Action<string[], CsvReader,int > oneLine){
			CONFIG_Privilege.generalPrivilegeProperties.CreateByMeta(configName, oneLine);
		}
	}
}
