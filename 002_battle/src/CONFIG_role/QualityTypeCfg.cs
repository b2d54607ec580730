/*
 * Loads QualityTypeCfg.csv into records keyed by the text in column 0, each holding a string id,
 * display strings and two int values. CreateByMeta gets a reader for the file from AutoConfigMgr,
 * CreateByLine passes each record to a callback, and Create collects the records into a
 * dictionary. The static cfgdict is shared by every lookup. Each lookup calls Load first, so the
 * first one parses the file, and UnLoad clears the table so the next lookup parses it again.
 * roleQualityTypeCfgController forwards ConfigController calls here.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace CONFIG_role {
	public class QualityTypeCfg :Common.MachineBase{
		public const string cfgfilename = "Assets/Config/role/QualityTypeCfg.csv";
		private static Dictionary<string, QualityTypeCfg> cfgdict;
		private static Action loadAction;
		/// <summary>
		/// Columns are read by position in Headers order. The key in column 0 is separate from id
		/// in column 2, and lookups go by the key. The string fields keep the cell text as it is.
		/// maxAttachLevel and attachId become 0 when their cell is not an int; for example, "5a"
		/// gives 0.
		/// </summary>
		private QualityTypeCfg(CsvReader csv) {
			id = csv[2];
			name = csv[3];
			qualityBg = csv[4];
			int.TryParse(csv[5], out maxAttachLevel );
			int.TryParse(csv[6], out attachId );
			careerName = csv[7];
			careerIcon = csv[8];
			WhenConstructed();
		}
		public static string[] Headers {
			get {
				return new string[]{"key"  ,"Remarks"  ,"id" ,"name" ,"qualityBg" ,"maxAttachLevel" ,"attachId" ,"careerName" ,"careerIcon"};
			}
		}
		public readonly string id ;
		public readonly string name ;
		public readonly string qualityBg ;
		public readonly int maxAttachLevel ;
		public readonly int attachId ;
		public readonly string careerName ;
		public readonly string careerIcon ;
		/// <summary>
		/// Field names match ignoring case, and the cast is exact. Reading maxAttachLevel as string
		/// fails the cast and returns false with null, while an unknown name returns false with
		/// default(T).
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value) {
			object tempVal = null ;
			bool ret = true;
			if (string.Compare(fieldName, "id", true)==0)
				tempVal = id;
			else if (string.Compare(fieldName, "name", true)==0)
				tempVal = name;
			else if (string.Compare(fieldName, "qualityBg", true)==0)
				tempVal = qualityBg;
			else if (string.Compare(fieldName, "maxAttachLevel", true)==0)
				tempVal = maxAttachLevel;
			else if (string.Compare(fieldName, "attachId", true)==0)
				tempVal = attachId;
			else if (string.Compare(fieldName, "careerName", true)==0)
				tempVal = careerName;
			else if (string.Compare(fieldName, "careerIcon", true)==0)
				tempVal = careerIcon;
			else{
				tempVal = default(T);
				ret = false;
			}
			try{
				value = (T)tempVal;
			}catch(Exception )
			{
				value = default(T);
				ret = false;
			}
			return ret;
		}
		private static QualityTypeCfg CreateFrom(CsvReader csv){
			return new QualityTypeCfg(csv);
		}
		/// <summary>
		/// Rows are numbered from 1 after the header row. An exception in one row is logged with
		/// the row number and key, and the next row is then read.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine){
			int lineCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ParseError;
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord()) {
				++lineCount;
				try{
					oneLine(headers, csv, lineCount);
				}catch(Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", lineCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// A null callback skips the resource. Errors while opening or advancing the reader are
		/// logged and stop the read, so the table keeps only the rows handled before the error.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			if (oneLine == null)
				return;
			AutoConfigMgr.UseResouce(configName, (reader)=>{
				try{
					using (CsvReader csvReader = new CsvReader(reader, true)) {
						csvReader.MissingFieldAction = MissingFieldAction.ParseError;
						CreateByLine(csvReader, oneLine);
					}
				}catch(Exception ex){
					GameDebug.LogException(ex);
				}
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine) {
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// keyPred filters on the raw key before the row is parsed, and linePred on the built
		/// record.
		/// </summary>
		private static void CreateOneLine(
			CsvReader csv, 
			Dictionary<string, QualityTypeCfg> dict,
			Predicate<string> keyPred,
			Predicate<QualityTypeCfg> linePred = null) {
			string key = csv[0];
			if (keyPred != null && keyPred(key) == false)
				return;
			else {
				QualityTypeCfg item = CreateFrom(csv);
				if (linePred != null && (linePred(item) == false))
					return;
				dict.Add(key, item);
			}
		}
		private static Dictionary<string, QualityTypeCfg> CreateByFilter(
			CsvReader csv, 
			Dictionary<string, QualityTypeCfg> dict,
			Predicate<string> keyPred, 
			Predicate<QualityTypeCfg> linePred = null) {
			// At least one filter is needed; with none, this returns null.
			if (keyPred == null && linePred == null)
				return null;
			Dictionary<string, QualityTypeCfg> ret = new Dictionary<string, QualityTypeCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, ret, keyPred, linePred);
			});
			return ret;
		}
		/// <summary>
		/// For a duplicate key the first row is kept, because the second Add throws inside the
		/// callback and CreateByLine logs it.
		/// </summary>
		public static Dictionary<string, QualityTypeCfg> Create() {
			Dictionary<string, QualityTypeCfg> dict = new Dictionary<string, QualityTypeCfg>(18);
			CreateByMeta((headers, csv, rowCount) => {
				string key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});
			return dict;
		}
		/// <summary>
		/// The table is built only while cfgdict is null, so a second call does nothing until
		/// UnLoad.
		/// </summary>
		public static void Load() {
			if (cfgdict == null) {
				cfgdict = Create();
			}
		}
		/// <summary>
		/// Returns the loaded table, which may be null, and clears the static reference.
		/// </summary>
		public static Dictionary<string, QualityTypeCfg> UnLoad() {
			Dictionary<string, QualityTypeCfg> ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		/// <summary>
		/// The cached Load delegate is reused. act runs after the task completes, even if an
		/// exception was logged.
		/// </summary>
		public static void LoadAsyn(Action act) {
			if (loadAction == null) {
				loadAction = delegate {
					Load();
				};
			}
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (FP.Maybe<Exception> result) => {
				result.doIfSomething((arg) => {
					GameDebug.LogException(arg);
				});
				if (act != null)
					act();
			});
		}
		/// <summary>
		/// A null key returns null early, since TryGetValue would throw on it. An unknown key also
		/// returns null.
		/// </summary>
		public static QualityTypeCfg GetByKey(string key) {
			Load();
			try{
				if (key == null) 
					return default(QualityTypeCfg);
				QualityTypeCfg ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return default(QualityTypeCfg);
			}
		}
		/// <summary>
		/// Errors from Filter are logged and produce null, so callers must check for it.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, QualityTypeCfg>> Get(Predicate<KeyValuePair<string, QualityTypeCfg>> match) {
			Load();
			IEnumerable<KeyValuePair<string, QualityTypeCfg>> ret;
			try{
				ret = cfgdict.Filter(match);
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				ret = null;
			}
			return ret;
		}
		/// <summary>
		/// Returns the dictionary's live key view, which still points at the old table after
		/// UnLoad.
		/// </summary>
		public static IEnumerable<string> Keys(){
			Load();
			IEnumerable<string> ret;
			try{
				ret = cfgdict.Keys;
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				ret = null;
			}
			return ret;
		}
		public static IEnumerable<QualityTypeCfg> Values(){
			Load();
			IEnumerable<QualityTypeCfg> ret;
			try{
				ret = cfgdict.Values;
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				ret = null;
			}
			return ret;
		}
		}
	} //end of namespace CONFIG_role

namespace ConfigHelper {
	/// <summary>
	/// name repeats cfgfilename as a literal, so keep the two in step.
	/// </summary>
	internal class roleQualityTypeCfgController : ConfigController {
		public roleQualityTypeCfgController () : base() {
		}
		public override void Load() {
			CONFIG_role.QualityTypeCfg.Load();
		}
		public override void UnLoad() {
			CONFIG_role.QualityTypeCfg.UnLoad();
		}
		public override string name {
			get {
				return "Assets/Config/role/QualityTypeCfg.csv";
			}
		}
		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			CONFIG_role.QualityTypeCfg.CreateByMeta(configName, oneLine);
		}
	}
} //end of namespace ConfigHelper
