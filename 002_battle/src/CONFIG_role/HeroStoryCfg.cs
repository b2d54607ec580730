/*
 * Holds hero story rows, each with an int ID, a title and a description, in a static table keyed
 * by int. The table can be built from the CSV resource through CreateByMeta, from a TextReader
 * given to Load(TextReader), or from Adapter objects given to Load(IEnumerable<Adapter>). All
 * three paths fill the same cfgdict. Whichever Load runs first while cfgdict is null wins, and the
 * others do nothing until UnLoad clears it. Each Load that builds the table then calls
 * Common.MachineBase.OnDictionaryCreated.DoOnceNull. roleHeroStoryCfgController forwards
 * ConfigController calls to the static methods.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;

namespace CONFIG_role {
	public class HeroStoryCfg :Common.MachineBase{
		public const string cfgfilename = "Assets/Config/role/HeroStoryCfg.csv";
		private static Dictionary<int, HeroStoryCfg> cfgdict;
		private static Action loadAction;
		/// <summary>
		/// ID comes from column 0, the key column itself, and a non-number there leaves ID at 0.
		/// title and descStr are taken as raw text from columns 2 and 3.
		/// </summary>
		private HeroStoryCfg(CsvReader csv) {
			int.TryParse(csv[0], out ID );
			title = csv[2];
			descStr = csv[3];
			WhenConstructed();
		}
		/// <summary>
		/// Fields are read by header name rather than by position. heads[0] is "ID", heads[2] is
		/// "title" and heads[3] is "descStr", so Headers must keep those names at those indexes.
		/// </summary>
		public HeroStoryCfg(Adapter adapter)
		{
			var heads = Headers;
			adapter.tryGetFieldValue(heads[0], out ID );
			title = adapter.getFieldValue(heads[2]);
			descStr = adapter.getFieldValue(heads[3]);
			WhenConstructed();
		}
		public static string[] Headers {
			get {
				return new string[]{"ID"  ,"Remarks"  ,"title" ,"descStr"};
			}
		}
		public static void Load(IEnumerable<Adapter> sources)
		{
			if (cfgdict == null) {
				cfgdict = Create(sources);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}

		/// <summary>
		/// The dictionary key is read from each source's "key" field, while the record's ID is
		/// filled from the "ID" field. Nothing here catches errors, so a repeated key makes Add
		/// throw out of Create, and Load(sources) then leaves cfgdict null.
		/// </summary>
		public static Dictionary<int, HeroStoryCfg> Create(IEnumerable<Adapter> sources)
		{
			Dictionary<int, HeroStoryCfg> ret = new Dictionary<int, HeroStoryCfg>();
			foreach (var source in sources)
			{
				var id = source.getFieldValue<int>("key");
				ret.Add(id, new HeroStoryCfg(source));
			}
			return ret;
		}
		public readonly int ID ;
		public readonly string title ;
		public readonly string descStr ;
		/// <summary>
		/// Names match ignoring case, and the cast is exact. Asking for "title" as string works,
		/// but asking for "ID" as string fails the cast and returns false with null.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value) {
			object tempVal = null ;
			bool ret = true;
			if (string.Compare(fieldName, "ID", true)==0)
				tempVal = ID;
			else if (string.Compare(fieldName, "title", true)==0)
				tempVal = title;
			else if (string.Compare(fieldName, "descStr", true)==0)
				tempVal = descStr;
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
		private static HeroStoryCfg CreateFrom(CsvReader csv){
			return new HeroStoryCfg(csv);
		}
		/// <summary>
		/// The header row is consumed first, and data rows are counted from 1. A row that throws,
		/// such as one whose key is not a number, is logged and skipped.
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
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			if (oneLine == null)
				return;
			AutoConfigMgr.UseResouce(configName, (reader)=>{
				CustomLoader(reader,oneLine);
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine) {
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// The resource path and Create(TextReader) both use this method, so they parse the same
		/// way. The CsvReader expects a header row and is disposed when done. Any error outside a
		/// single row is logged and ends the read.
		/// </summary>
		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try{
				using (CsvReader csvReader = new CsvReader(reader, true)) {
					csvReader.MissingFieldAction = MissingFieldAction.ParseError;
					CreateByLine(csvReader, oneLine);
				}
			}catch(Exception ex){
				GameDebug.LogException(ex);
			}
		}
		/// <summary>
		/// Parses a reader supplied by the caller directly, without going through AutoConfigMgr.
		/// </summary>
		public static Dictionary<int, HeroStoryCfg> Create(TextReader reader) {
			Dictionary<int, HeroStoryCfg> dict = new Dictionary<int, HeroStoryCfg>(39);
			CustomLoader(reader, (headers, csv, rowCount) => {
				int key = int.Parse(csv[0]);
				dict.Add(key, CreateFrom(csv));
			});
			return dict;
		}
		public static void Load(TextReader reader) {
			if (cfgdict == null) {
				cfgdict = Create(reader);
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		private static void CreateOneLine(
			CsvReader csv, 
			Dictionary<int, HeroStoryCfg> dict,
			Predicate<int> keyPred,
			Predicate<HeroStoryCfg> linePred = null) {
			// Unlike the record's ID, the key uses int.Parse. So "12" gives 12, while "x" throws
			// and the catch in CreateByLine drops the row.
			int key = int.Parse(csv[0]);
			if (keyPred != null && keyPred(key) == false)
				return;
			else {
				HeroStoryCfg item = CreateFrom(csv);
				if (linePred != null && (linePred(item) == false))
					return;
				dict.Add(key, item);
			}
		}
		private static Dictionary<int, HeroStoryCfg> CreateByFilter(
			CsvReader csv, 
			Dictionary<int, HeroStoryCfg> dict,
			Predicate<int> keyPred, 
			Predicate<HeroStoryCfg> linePred = null) {
			// Returns null when no filter is given. Otherwise keyPred runs before the record is
			// built and linePred after it.
			if (keyPred == null && linePred == null)
				return null;
			Dictionary<int, HeroStoryCfg> ret = new Dictionary<int, HeroStoryCfg>();
			CreateByMeta((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, ret, keyPred, linePred);
			});
			return ret;
		}
		public static Dictionary<int, HeroStoryCfg> Create() {
			Dictionary<int, HeroStoryCfg> dict = new Dictionary<int, HeroStoryCfg>(39);
			CreateByMeta((headers, csv, rowCount) => {
				int key = int.Parse(csv[0]);
				dict.Add(key, CreateFrom(csv));
			});
			return dict;
		}
		/// <summary>
		/// Every accessor below calls this first. The first GetByKey, Get, Keys or Values therefore
		/// parses the resource, unless another Load has already filled cfgdict.
		/// </summary>
		public static void Load() {
			if (cfgdict == null) {
				cfgdict = Create();
				Common.MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}
		/// <summary>
		/// Returns the table and clears cfgdict. The next accessor call reloads from the CSV
		/// resource, not from any earlier TextReader or Adapter source.
		/// </summary>
		public static Dictionary<int, HeroStoryCfg> UnLoad() {
			Dictionary<int, HeroStoryCfg> ret = cfgdict;
			cfgdict = null;
			return ret;
		}
		/// <summary>
		/// Reuses one cached Load delegate. The completion callback logs an exception if one came
		/// back, then always calls act.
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
		/// An int key needs no null check, and an absent ID returns null.
		/// </summary>
		public static HeroStoryCfg GetByKey(int key) {
			Load();
			try{
				HeroStoryCfg ret;
				cfgdict.TryGetValue(key, out ret);
				return ret;
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				return default(HeroStoryCfg);
			}
		}
		/// <summary>
		/// Filtering errors are logged and yield null. Keys and Values likewise return null on
		/// error, and the live collections otherwise.
		/// </summary>
		public static IEnumerable<KeyValuePair<int, HeroStoryCfg>> Get(Predicate<KeyValuePair<int, HeroStoryCfg>> match) {
			Load();
			IEnumerable<KeyValuePair<int, HeroStoryCfg>> ret;
			try{
				ret = cfgdict.Filter(match);
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				ret = null;
			}
			return ret;
		}
		public static IEnumerable<int> Keys(){
			Load();
			IEnumerable<int> ret;
			try{
				ret = cfgdict.Keys;
			}catch(Exception ex)
			{
				GameDebug.LogException(ex);
				ret = null;
			}
			return ret;
		}
		public static IEnumerable<HeroStoryCfg> Values(){
			Load();
			IEnumerable<HeroStoryCfg> ret;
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
	/// name repeats the CSV path as a literal, so it must change along with cfgfilename.
	/// </summary>
	internal class roleHeroStoryCfgController : ConfigController {
		public roleHeroStoryCfgController () : base() {
		}
		public override void Load() {
			CONFIG_role.HeroStoryCfg.Load();
		}
		public override void UnLoad() {
			CONFIG_role.HeroStoryCfg.UnLoad();
		}
		public override string name {
			get {
				return "Assets/Config/role/HeroStoryCfg.csv";
			}
		}
		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			CONFIG_role.HeroStoryCfg.CreateByMeta(configName, oneLine);
		}
	}
} //end of namespace ConfigHelper
