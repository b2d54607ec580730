/*
 * Loads the rows of EquipAttachCfg.csv into EquipAttachCfg records keyed by the text in column 0,
 * and serves them through static lookups. CreateByMeta gets a reader for the file from
 * AutoConfigMgr, CreateByLine passes each record to a callback, and Create gathers those records
 * into a dictionary. The static cfgdict is shared by every accessor. Each accessor calls Load
 * first, so the first lookup parses the file, and UnLoad clears the table so the next lookup
 * parses it again. roleEquipAttachCfgController forwards the ConfigController calls to these
 * static methods.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace CONFIG_role {
	public class EquipAttachCfg :Common.MachineBase{
		public const string cfgfilename = "Assets/Config/role/EquipAttachCfg.csv";
		private static Dictionary<string, EquipAttachCfg> cfgdict;
		private static Action loadAction;
		/// <summary>
		/// Columns are read by position, so the CSV must keep the order of Headers: column 0 is the
		/// key and column 1 the remarks, and neither is stored here. A cell that does not parse as
		/// an int leaves its field at 0. For example, an empty needCoin cell gives needCoin 0 and
		/// raises no error.
		/// </summary>
		private EquipAttachCfg(CsvReader csv) {
			int.TryParse(csv[2], out id );
			int.TryParse(csv[3], out preId );
			int.TryParse(csv[4], out nextId );
			int.TryParse(csv[5], out quality );
			int.TryParse(csv[6], out needExp );
			int.TryParse(csv[7], out needCoin );
			int.TryParse(csv[8], out attriPercent );
			int.TryParse(csv[9], out starLevel );
			WhenConstructed();
		}
		public static string[] Headers {
			get {
				return new string[]{"key"  ,"Remarks"  ,"id" ,"preId" ,"nextId" ,"quality" ,"needExp" ,"needCoin" ,"attriPercent" ,"starLevel"};
			}
		}
		public readonly int id ;
		public readonly int preId ;
		public readonly int nextId ;
		public readonly int quality ;
		public readonly int needExp ;
		public readonly int needCoin ;
		public readonly int attriPercent ;
		public readonly int starLevel ;
		/// <summary>
		/// Finds the field by name, ignoring case, and casts its boxed value to T. An unknown name
		/// returns false with default(T). The cast unboxes exactly, so
		/// GetByFieldName&lt;int&gt;("NEEDEXP", out v) returns true.
		/// GetByFieldName&lt;long&gt;("needExp", out v) fails the cast and returns false with v =
		/// 0.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value) {
			object tempVal = null ;
			bool ret = true;
			if (string.Compare(fieldName, "id", true)==0)
				tempVal = id;
			else if (string.Compare(fieldName, "preId", true)==0)
				tempVal = preId;
			else if (string.Compare(fieldName, "nextId", true)==0)
				tempVal = nextId;
			else if (string.Compare(fieldName, "quality", true)==0)
				tempVal = quality;
			else if (string.Compare(fieldName, "needExp", true)==0)
				tempVal = needExp;
			else if (string.Compare(fieldName, "needCoin", true)==0)
				tempVal = needCoin;
			else if (string.Compare(fieldName, "attriPercent", true)==0)
				tempVal = attriPercent;
			else if (string.Compare(fieldName, "starLevel", true)==0)
				tempVal = starLevel;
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
		private static EquipAttachCfg CreateFrom(CsvReader csv){
			return new EquipAttachCfg(csv);
		}
		/// <summary>
		/// The header row is read first, and data records are then numbered from 1. An exception in
		/// one record is logged with that number and the record's key, and the loop goes on. A bad
		/// row, such as a duplicate key that Dictionary.Add rejects, is therefore dropped while
		/// later rows still load.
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
					// In the format, {1} receives csv[0] and {0} receives lineCount, matching the
					// argument order.
					GameDebug.LogException(ex, "key name={1}, line = {0}", lineCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// A null callback returns at once without opening the resource. Errors outside a single
		/// row, such as while reading the headers or moving to the next record, end the read and
		/// are only logged. Rows handled before the error stay in whatever the callback built.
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
		/// The key is tested before the record is built, so keyPred can skip a row without parsing
		/// it. linePred then judges the built record.
		/// </summary>
		private static void CreateOneLine(
			CsvReader csv, 
			Dictionary<string, EquipAttachCfg> dict,
			Predicate<string> keyPred,
			Predicate<EquipAttachCfg> linePred = null) {
			string key = csv[0];
			if (keyPred != null && keyPred(key) == false)
				return;
			else {
				EquipAttachCfg item = CreateFrom(csv);
				if (linePred != null && (linePred(item) == false))
					return;
				dict.Add(key, item);
			}
		}
		private static Dictionary<string, EquipAttachCfg> CreateByFilter(
			CsvReader csv, 
			Dictionary<string, EquipAttachCfg> dict,
			Predicate<string> keyPred, 
			Predicate<EquipAttachCfg> linePred = null) {
			// With no filter at all, this returns null instead of the full table.
			if (keyPred == null && linePred == null)
				return null;
			Dictionary<string, EquipAttachCfg> ret = new Dictionary<string, EquipAttachCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, ret, keyPred, linePred);
			});
			return ret;
		}
		public static Dictionary<string, EquipAttachCfg> Create() {
			// Rows are added through the callback. For a duplicate key the first row is kept,
			// because the second Add throws and CreateByLine logs it.
			Dictionary<string, EquipAttachCfg> dict = new Dictionary<string, EquipAttachCfg>(108);
			CreateByMeta((headers, csv, rowCount) => {
				string key = csv[0];
				dict.Add(key, CreateFrom(csv));
			});
			return dict;
		}
		/// <summary>
		/// The table is built only while cfgdict is null, so repeated calls do nothing. A reload
		/// needs UnLoad first.
		/// </summary>
		public static void Load() {
			if (cfgdict == null) {
				cfgdict = Create();
			}
		}
		/// <summary>
		/// Returns the current table and clears cfgdict. The caller may keep the returned
		/// dictionary, and the next accessor call parses the file again.
		/// </summary>
		public static Dictionary<string, EquipAttachCfg> UnLoad() {
			Dictionary<string, EquipAttachCfg> ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		/// <summary>
		/// The Load delegate is created once and reused. The completion callback logs any exception
		/// held in the Maybe, then runs act whether or not loading succeeded, so act must not
		/// assume cfgdict is filled.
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
		/// A null key returns null before it reaches TryGetValue, which would throw on it. An
		/// absent key also yields null, because TryGetValue sets its out value to default.
		/// </summary>
		public static EquipAttachCfg GetByKey(string key) {
			Load();
			try{
				if (key == null) 
					return default(EquipAttachCfg);
				EquipAttachCfg ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return default(EquipAttachCfg);
			}
		}
		/// <summary>
		/// An exception from filtering is logged and becomes a null result, so callers must check
		/// for null as well as for an empty sequence.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, EquipAttachCfg>> Get(Predicate<KeyValuePair<string, EquipAttachCfg>> match) {
			Load();
			IEnumerable<KeyValuePair<string, EquipAttachCfg>> ret;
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
		/// Keys and Values return the dictionary's live collections. After UnLoad they still point
		/// at the old table, not at one built later.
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
		public static IEnumerable<EquipAttachCfg> Values(){
			Load();
			IEnumerable<EquipAttachCfg> ret;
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
	/// Adapts the static class to ConfigController. name repeats cfgfilename as a literal, so the
	/// two must change together.
	/// </summary>
	internal class roleEquipAttachCfgController : ConfigController {
		public roleEquipAttachCfgController () : base() {
		}
		public override void Load() {
			CONFIG_role.EquipAttachCfg.Load();
		}
		public override void UnLoad() {
			CONFIG_role.EquipAttachCfg.UnLoad();
		}
		public override string name {
			get {
				return "Assets/Config/role/EquipAttachCfg.csv";
			}
		}
		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			CONFIG_role.EquipAttachCfg.CreateByMeta(configName, oneLine);
		}
	}
} //end of namespace ConfigHelper
