/*
 * Loads the copy-privilege CSV table into a static dictionary keyed by CopyPrivilegeNames and
 * answers lookups from it. Rows come from a TextReader or the configured resource, each record
 * becoming an instance through CustomLoader, CreateByLine and the column-index constructor, or
 * they come from Adapter sources through the header-name constructor. Load fills the shared
 * cfgdict only while it is null, and GetByKey, Get, Keys and Values call Load first, so the first
 * query builds the table and later ones reuse it until UnLoad clears it. A ConfigController
 * subclass exposes the same load, unload and row-callback entry points for this file path.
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
	public class copyPrivilegeProperties : MachineBase,IPrivilegeProperty
	{
		public const string cfgfilename="Assets/Config/Privilege/copyPrivilegeProperties.csv";
		public readonly CopyPrivilegeNames name;
		public readonly string buyTip;
		public readonly string nomoreTip;
		public readonly string enableTip;
		/// <summary>
		/// Shared by the whole class, and null means not loaded; each Load overload and every
		/// lookup depends on that test.
		/// </summary>
		private static Dictionary<CopyPrivilegeNames,copyPrivilegeProperties> cfgdict=null;
		private static Action loadAction=null;

		/// <summary>
		/// Reads columns by position: 0 for name and 3 to 5 for the tips, while columns 1 and 2
		/// (Remarks, threshold) are not stored. Enum.Parse is case-sensitive and throws on an
		/// unknown name, which loses only this row because CreateByLine catches each record.
		/// </summary>
		private copyPrivilegeProperties (CsvReader csv)
		{
			name=(CopyPrivilegeNames)Enum.Parse(typeof(CopyPrivilegeNames),csv[0]);
			buyTip=csv[3];
			nomoreTip=csv[4];
			enableTip=csv[5];
			WhenConstructed();
		}

		/// <summary>
		/// Looks up the same fields by the header names in Headers instead of by position.
		/// </summary>
		public copyPrivilegeProperties (ConfigHelper.Adapter adapter)
		{
			var headers=Headers;
			name=adapter.getFieldValue<CopyPrivilegeNames>(headers[0]);
			buyTip=adapter.getFieldValue(headers[3]);
			nomoreTip=adapter.getFieldValue(headers[4]);
			enableTip=adapter.getFieldValue(headers[5]);
			WhenConstructed();
		}


		/// <summary>
		/// Builds a new array on every read, so changing a returned array affects no other caller;
		/// indexes 0, 3, 4 and 5 line up with the columns the constructors use.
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
			// An exception from Create propagates before the assignment, leaving cfgdict null so
			// the next Load tries again.
			if(null==cfgdict){cfgdict=Create(sources);DelegateExtension.DoOnceNull(OnDictionaryCreated);}
		}
				
		static public Dictionary<CopyPrivilegeNames,copyPrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			var create = new Dictionary<CopyPrivilegeNames,copyPrivilegeProperties>();
			foreach(var one in sources){
				// The key comes from headers[0] ("name"), as in the constructor. A
				// duplicate key makes Dictionary.Add throw and stops the whole build.
				var key=one.getFieldValue<CopyPrivilegeNames>(Headers[0]);
				create.Add(key,new copyPrivilegeProperties(one));
			}
		
			return create;
		}

		/// <summary>
		/// Matches fieldName without regard to case, so "BUYTIP" finds buyTip. The cast must fit
		/// the stored type: GetByFieldName&lt;string&gt;("name", out v) fails because a boxed enum
		/// is not a string, which gives false and null. An unknown name also returns false with
		/// default(T).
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
		private static copyPrivilegeProperties CreateFrom(CsvReader csv)
		{
			return new copyPrivilegeProperties(csv);
		}
		/// <summary>
		/// Counts data rows from 1 because GetFieldHeaders has already consumed the header row.
		/// Each callback runs in its own try, so a row that throws is logged with its count and
		/// first field, and the loop goes on to the next record.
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
		/// Ignores a null callback; otherwise AutoConfigMgr.UseResouce supplies the reader for
		/// configName and every row goes through CustomLoader.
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
		/// Failures outside a single row, such as a bad header, are logged and swallowed, so Create
		/// returns whatever rows were added before the error, possibly none.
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

		public static Dictionary<CopyPrivilegeNames,copyPrivilegeProperties> Create(TextReader reader)
		{
			var result=new Dictionary<CopyPrivilegeNames, copyPrivilegeProperties>(9);
			// Keys on column 0; a name already present makes Add throw, so the later duplicate is
			// logged and dropped and the first one stays.
			CustomLoader(reader,(headers,csv,rowCount)=>{var key=(CopyPrivilegeNames)Enum.Parse(typeof(CopyPrivilegeNames),csv[0]);result.Add(key,CreateFrom(csv));});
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
			Dictionary<CopyPrivilegeNames, copyPrivilegeProperties> dict,
			Predicate<CopyPrivilegeNames> keyPred,
			Predicate<copyPrivilegeProperties> linePred=null
		){
			var key=(CopyPrivilegeNames)Enum.Parse(typeof(CopyPrivilegeNames),csv[0]);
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
		private static Dictionary<CopyPrivilegeNames,copyPrivilegeProperties> CreateByFilter(CsvReader csv,
			Dictionary<CopyPrivilegeNames, copyPrivilegeProperties> dict,
			Predicate<CopyPrivilegeNames> keyPred,
			Predicate<copyPrivilegeProperties> linePred=null
		)
		{
			if(null==keyPred&&null==linePred)
				return null;
			var result=new Dictionary<CopyPrivilegeNames, copyPrivilegeProperties>();
			CreateByMeta((headers,lineCsv,rowCount)=>{
				CreateOneLine(lineCsv,result,keyPred,linePred);
			});
			return result;
		}
		#endregion

		public static Dictionary<CopyPrivilegeNames,copyPrivilegeProperties> Create()
		{
			var result=new Dictionary<CopyPrivilegeNames, copyPrivilegeProperties>(9);
			CreateByMeta((headers,csv,rowCount)=>{var key=(CopyPrivilegeNames)Enum.Parse(typeof(CopyPrivilegeNames),csv[0]);result.Add(key,CreateFrom(csv));});
			return result;
		}
		public static void Load()
		{
			if(null==cfgdict){cfgdict=Create();DelegateExtension.DoOnceNull(OnDictionaryCreated);}
		}
		/// <summary>
		/// Returns the old table and clears the cache, so the next lookup reloads from the file.
		/// </summary>
		public static Dictionary<CopyPrivilegeNames,copyPrivilegeProperties> UnLoad()
		{
			var value=cfgdict;
			cfgdict=null;
			return value;
		}
		/// <summary>
		/// The load delegate is built once and reused; the completion callback logs the task result
		/// through doIfSomething, then runs act when one is given.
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
		/// Loads on demand, then returns null for a key that is absent, because TryGetValue leaves
		/// result null.
		/// </summary>
		public static copyPrivilegeProperties GetByKey(CopyPrivilegeNames key)
		{
			Load();
			copyPrivilegeProperties result;
			try{
				cfgdict.TryGetValue(key,out result);
				return result;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<KeyValuePair<CopyPrivilegeNames,copyPrivilegeProperties>> Get(Predicate<KeyValuePair<CopyPrivilegeNames,copyPrivilegeProperties>> match)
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
		/// Keys and Values return the dictionary's own collections, not copies, so views taken
		/// before UnLoad still show the old table.
		/// </summary>
		public static IEnumerable<CopyPrivilegeNames> Keys()
		{
			Load();
			try{
				var result=cfgdict.Keys;
				return  result;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<copyPrivilegeProperties> Values()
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
	/// Lets the generic config manager drive this table; name repeats cfgfilename, and UnLoad
	/// discards the dictionary that the static UnLoad returns.
	/// </summary>
	class PrivilegecopyPrivilegePropertiesController :ConfigController
	{
		public PrivilegecopyPrivilegePropertiesController ()
		{
		}
		public override void  Load(){
			CONFIG_Privilege.copyPrivilegeProperties.Load();
		}
		public override void  UnLoad(){CONFIG_Privilege.copyPrivilegeProperties.UnLoad();}
		public override string name{
			get{
				return "Assets/Config/Privilege/copyPrivilegeProperties.csv";
			}
		}
		public override void CreateByMeta(string configName, Action<string[], CsvReader,int > oneLine){
			CONFIG_Privilege.copyPrivilegeProperties.CreateByMeta(configName, oneLine);
		}
	}
}
