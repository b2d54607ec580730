/*
 * Loads a battle CSV config into a static dictionary keyed by the first column, turning each row
 * into a read-only FortuneDamage record. Loading is lazy: each static accessor calls Load first,
 * and Load builds the dictionary only once through Create, which passes rows through CreateByMeta
 * and CreateByLine. UnLoad drops the cache so the next access rereads the file, and LoadAsyn runs
 * the same load away from the UI thread. A row that fails is logged and skipped instead of
 * aborting the load. The controller class at the end forwards the config manager's calls to these
 * static members.
 */
using System;
using System.Collections.Generic;
using Common;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;
using FP;
namespace CONFIG_battle
{
	public class FortuneDamage : MachineBase
	{
		public const string cfgfilename = "Assets/Config/battle/FortuneDamage.csv";

		public readonly string id;
		public readonly string level;
		public readonly int max;
		public readonly string factor;

		private static Dictionary<string, FortuneDamage> cfgdict;
		private static Action loadAction = null;
		
		private FortuneDamage (LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			// Columns 0 and 1 hold the key and Remarks, so record fields start at index 2, in the
			// same order as Headers.
			this.id = csv[2];
			this.level = csv[3];
			// A blank or non-numeric max leaves the field at 0, because TryParse writes 0 when it
			// fails.
			int.TryParse(csv[4],out this.max);
			this.factor = csv[5];
			
			WhenConstructed();
		}

		public static string[] Headers {
			get{
				return new string[]{"key", "Remarks", "id", "level", "max", "factor"};
			}
		}

		/// <summary>
		/// Field names match case-insensitively. An unknown name, or a cast that fails (asking for
		/// max as a string, say), gives default(T) and false. The boxed max only casts to int or
		/// object.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object r = null;
			bool ret = true;

			if(string.Compare(fieldName, "id",true) ==0)
			{
				r = this.id;
			}
			else if(string.Compare(fieldName, "level",true) ==0)
			{
				r = this.level;
			}
			else if(string.Compare(fieldName, "max",true) ==0)
			{
				r = this.max;
			}
			else if(string.Compare(fieldName, "factor",true) ==0)
			{
				r = this.factor;
			}
			else
			{
				r = default(T);
				ret = false;
			}
			try{
				value = (T)r;
			}catch(Exception maybeCastException)
			{
				value = default(T);
				ret = false;
			}

			return ret;
		}

		private static FortuneDamage CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv)
		{
			return new FortuneDamage(csv);
		}
		private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
			string[] headers = csv.GetFieldHeaders();
			
			while (csv.ReadNextRecord())
			{
				rowCount++;
				// Each row's exception is logged with its 1-based row number and key, and reading
				// moves on to the next record.
				try{
					oneLine(headers, csv, rowCount);
				}catch(Exception e)
				{
					GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			// A null callback makes the call a no-op.
			if(oneLine == null){
				return ;
			}
			
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader)=>{
				try{
					// The true argument tells the reader that the first line holds the headers.
					using (CsvReader csv = new CsvReader(reader, true))
					{
						csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
						CreateByLine(csv, oneLine);
					}
				}catch(Exception e){
					GameDebug.LogException(e);
				}
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}

		private static void CreateOneLine(CsvReader csv, Dictionary<string, FortuneDamage> dict, Predicate<string> keyPred, Predicate<FortuneDamage> linePred = null)
		{
			string k = csv [0];
			// keyPred runs before the record is built, so a rejected key is never parsed into a
			// record.
			if (keyPred != null && keyPred (k) == false) {
				return;
			}
			FortuneDamage v = CreateFrom (csv);
			if (linePred != null && linePred (v) == false) {
				return;
			}
			// A duplicate key throws here. CreateByLine catches and logs it, so the first row with
			// that key is kept.
			dict.Add (k, v);
		}

		private static Dictionary<string, FortuneDamage> CreateByFilter(CsvReader csv, Dictionary<string, FortuneDamage> dict, Predicate<string> keyPred, Predicate<FortuneDamage> linePred = null)
		{
			// With no filter at all this returns null, not a full dictionary; Create is the path
			// for loading every row.
			if (keyPred == null && linePred == null) {
				return null;
			}
			Dictionary<string, FortuneDamage> ret = new Dictionary<string, FortuneDamage> ();
			CreateByMeta ((headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, ret, keyPred, linePred);
			});
			return ret;
		}
		public static Dictionary<string, FortuneDamage> Create()
		{
			Dictionary<string, FortuneDamage> dict = new Dictionary<string, FortuneDamage>(6);
			CreateByMeta((headers, csv, rowCount) => {
				string k = csv[0];
				// A repeated key throws on Add and is logged per row, leaving the earlier row in
				// place.
				dict.Add(k, CreateFrom(csv));
			});
			return dict;
		}

		public static void Load()
		{
			// The dictionary is rebuilt only when no cache exists, for example after UnLoad.
			if (cfgdict == null)
				cfgdict = Create ();
		}

		public static Dictionary<string, FortuneDamage> UnLoad()
		{
			// The old dictionary is handed back to the caller, and the next accessor reloads from
			// the file.
			Dictionary<string, FortuneDamage> ret = cfgdict;
			cfgdict = null;
			
			return ret;
		}

		public static void LoadAsyn(Action act) 
		{
			if(loadAction == null)
			{
				// The delegate is created once and reused on later calls.
				loadAction =   (()=>{
					Load();
				});
			}
			MultiTasks.UIThreadEventMgr.RunNonUITask (loadAction, (Maybe<Exception> result) => {
				result.doIfSomething ((Exception arg) => {
					GameDebug.LogException (arg);
				});
				// act runs after the load attempt whether or not it threw.
				if (act != null) {
					act ();
				}
			});
		}
		
		public static FortuneDamage GetByKey(string key)
		{
			Load();
			try{
				// A null key returns null instead of reaching TryGetValue, and a missing key also
				// returns null.
				if (key == null) {
					return null;
				}
				FortuneDamage value; 
				cfgdict.TryGetValue(key, out value);
				return value;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<KeyValuePair<string, FortuneDamage>> Get(Predicate<KeyValuePair<string, FortuneDamage>> match)
		{
			Load();
			IEnumerable< KeyValuePair<string, FortuneDamage>> value;
			try{
				value = cfgdict.Filter(match);
				return value;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<string> Keys()
		{
			Load();
			IEnumerable<string> keys;
			try{
				// Returns the cached dictionary's own key collection, not a copy.
				keys = cfgdict.Keys;
				return keys;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
		public static IEnumerable<FortuneDamage> Values()
		{
			Load();
			IEnumerable<FortuneDamage> vs;
			try{
				vs = cfgdict.Values;
				return vs;
			}catch(Exception e){
				GameDebug.LogException(e);
				return null;
			}
		}
	}
}
namespace ConfigHelper {
    /// <summary>
    /// Adapter that lets the config manager load, unload and read FortuneDamage by its file name.
    /// </summary>
    internal class battleFortuneDamageController: ConfigController
    {
        public battleFortuneDamageController() { }
        public override void Load() { CONFIG_battle.FortuneDamage.Load(); }
        public override void UnLoad() { CONFIG_battle.FortuneDamage.UnLoad(); }
        public override string name { get { return CONFIG_battle.FortuneDamage.cfgfilename; } }
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) { CONFIG_battle.FortuneDamage.CreateByMeta(configName, oneLine); }
    }
}
