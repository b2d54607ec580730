/*
 * Loads monster AI rows from a CSV config into a static dictionary keyed by each row's first
 * column, turning each row into an immutable monsterAI with integer fields. Loading is lazy: every
 * lookup calls Load first, and UnLoad drops the dictionary so the next lookup reads the file
 * again. Reading runs CreateByMeta, then CreateByLine, then a per-row callback. A row that throws
 * is logged with its key and row number and skipped while reading goes on.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using FP;

namespace CONFIG_battle
{
	public partial class monsterAI : Common.MachineBase
	{

		public const string cfgfilename = @"Assets/Config/battle/monsterAI.csv";

		/// <summary>
		/// Columns 2 to 17 in Headers order; any cell that is empty, missing or not an integer
		/// leaves its field at 0.
		/// </summary>
		public readonly int id;
		public readonly int groupId;
		public readonly int checkConditionType;
		public readonly int compareType;
		public readonly int conditionValue;
		public readonly int percentage;
		public readonly int priority;
		public readonly int cd;
		public readonly int actionTypeA;
		public readonly int actionAId;
		public readonly int weighteA;
		public readonly int actionTypeB;
		public readonly int actionBId;
		public readonly int weighteB;
		public readonly int groupdIdToChange;
		public readonly int changePercentage;
		/// <summary>
		/// Shared cache that Load fills and UnLoad clears; null means not loaded.
		/// </summary>
		static Dictionary<string, monsterAI> cfgdict;

		/// <summary>
		/// Reads columns by position, not by header name, so the CSV must keep the Headers order;
		/// column 0 (key) and column 1 (Remarks) are not stored on the item.
		/// </summary>
		private monsterAI(CsvReader csv)
		{
			int.TryParse(csv[2],out id);
			int.TryParse(csv[3],out groupId);
			int.TryParse(csv[4],out checkConditionType);
			int.TryParse(csv[5],out compareType);
			int.TryParse(csv[6],out conditionValue);
			int.TryParse(csv[7],out percentage);
			int.TryParse(csv[8],out priority);
			int.TryParse(csv[9],out cd);
			int.TryParse(csv[10],out actionTypeA);
			int.TryParse(csv[11],out actionAId);
			int.TryParse(csv[12],out weighteA);
			int.TryParse(csv[13],out actionTypeB);
			int.TryParse(csv[14],out actionBId);
			int.TryParse(csv[15],out weighteB);
			int.TryParse(csv[16],out groupdIdToChange);
			int.TryParse(csv[17],out changePercentage);
				// Called only after every field is set, so it sees the parsed values.
				WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				return new string[]
				{ 
					"key",
					"Remarks",
					"id",
					"groupId",
					"checkConditionType",
					"compareType",
					"conditionValue",
					"percentage",
					"priority",
					"cd",
					"actionTypeA",
					"actionAId",
					"weighteA",
					"actionTypeB",
					"actionBId",
					"weighteB",
					"groupdIdToChange",
					"changePercentage"
				};
			}
		}

		/// <summary>
		/// Returns a field by case-insensitive name, so "PRIORITY" gives priority. The value is a
		/// boxed int, so the cast succeeds only for T of int, int? or object; asking for long, say,
		/// throws inside the try and yields default(T) with false. Unknown names, including "key"
		/// and "Remarks", also return false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			bool ret = true;
			if (string.Compare(fieldName, "id", true) == 0)
			{
				obj = id;
			}
			else if (string.Compare(fieldName, "groupId", true) == 0)
			{
				obj = groupId;
			}
			else if (string.Compare(fieldName, "checkConditionType", true) == 0)
			{
				obj = checkConditionType;
			}
			else if (string.Compare(fieldName, "compareType", true) == 0)
			{
				obj = compareType;
			}
			else if (string.Compare(fieldName, "conditionValue", true) == 0)
			{
				obj = conditionValue;
			}
			else if (string.Compare(fieldName, "percentage", true) == 0)
			{
				obj = percentage;
			}
			else if (string.Compare(fieldName, "priority", true) == 0)
			{
				obj = priority;
			}
			else if (string.Compare(fieldName, "cd", true) == 0)
			{
				obj = cd;
			}
			else if (string.Compare(fieldName, "actionTypeA", true) == 0)
			{
				obj = actionTypeA;
			}
			else if (string.Compare(fieldName, "actionAId", true) == 0)
			{
				obj = actionAId;
			}
			else if (string.Compare(fieldName, "weighteA", true) == 0)
			{
				obj = weighteA;
			}
			else if (string.Compare(fieldName, "actionTypeB", true) == 0)
			{
				obj = actionTypeB;
			}
			else if (string.Compare(fieldName, "actionBId", true) == 0)
			{
				obj = actionBId;
			}
			else if (string.Compare(fieldName, "weighteB", true) == 0)
			{
				obj = weighteB;
			}
			else if (string.Compare(fieldName, "groupdIdToChange", true) == 0)
			{
				obj = groupdIdToChange;
			}
			else if (string.Compare(fieldName, "changePercentage", true) == 0)
			{
				obj = changePercentage;
			}
			else 
			{
				obj = default(T);
				ret = false;
			}
			try
			{
				value = (T)obj;
			}
			catch(Exception)
			{
				var df = default(T);
				value = df;
				ret = false;
			}
			return ret;
		}

		static private monsterAI CreateFrom(CsvReader csv)
		{
			return new monsterAI(csv);
		}

		/// <summary>
		/// Numbers data records from 1, not counting the header line. If oneLine throws, for
		/// example on a duplicate key in Dictionary.Add, the exception is logged and the loop moves
		/// on, so the first row with a given key wins.
		/// </summary>
		static void CreateByLine(CsvReader csv, Action<string[], CsvReader , int> oneLine)
		{
			int RowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				RowCount++;
				try
				{
					oneLine(headers, csv, RowCount);
				}
				catch(System.Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", RowCount, csv[0]);
				}
			}

		}
		public static void CreateByMeta(string configName, Action<string[], CsvReader , int> oneLine)
		{
			if(oneLine == null)
				return;				
			// Passing true makes the reader treat the first line as headers, which CreateByLine
			// then fetches; the outer catch logs failures in opening or reading the resource, and
			// the using block disposes the reader either way.
			ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
					{
						try
						{
							using (var csv = new CsvReader(reader, true))
							{
								csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
								CreateByLine(csv, oneLine);
							}
						}
						catch(System.Exception ex)
						{
							GameDebug.LogException(ex);
						}
					});
		}
		public static void CreateByMeta(Action<string[], CsvReader , int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}

		/// <summary>
		/// Applies keyPred to the raw key before building the item and linePred to the built item;
		/// either one returning false drops the row.
		/// </summary>
		static void CreateOneLine(CsvReader csv, Dictionary<string, monsterAI> dict, Predicate<string> keyPred, Predicate<monsterAI> linePred = null)
		{
			var key = csv[0];
			if (keyPred != null) {
				if (!keyPred(key)) {
					return;
				}
			}

			var item = CreateFrom(csv);
			if (linePred != null) {
				if (!linePred(item)) {
					return;
				}
			}
			dict.Add(key, item);
		}

		static Dictionary<string, monsterAI> CreateByFilter(CsvReader csv, Dictionary<string, monsterAI> dict, Predicate<string> keyPred, Predicate<monsterAI> linePred = null)
		{
			// With no predicate at all it returns null rather than an unfiltered copy; Create
			// covers the unfiltered case.
			if ((keyPred == null) && (linePred == null)) {
				return null;
			}
				
			var readdict = new Dictionary<string, monsterAI>();
			// Always reads the default file cfgfilename.
			CreateByMeta((string[] headers, CsvReader lineCsv, int rowCount) =>
					{
						CreateOneLine(lineCsv, readdict, keyPred, linePred);
					});
			return readdict;
		}

		static public Dictionary<string, monsterAI> Create()
		{
			// Starts with capacity 5; the dictionary grows as rows are added.
			Dictionary<string, monsterAI> readdict = new Dictionary<string, monsterAI>(5);
			CreateByMeta((string[] headers, CsvReader csv, int rowCount ) => 
					{
						string key = csv[0];
						readdict.Add(key, CreateFrom(csv));
					} );

			return readdict;
		}

		public static void Load()
		{
			// Only the first call builds the dictionary; later calls reuse it until UnLoad.
			if (cfgdict == null) {
				cfgdict = Create();
			}
		}

		/// <summary>
		/// Hands back the old dictionary so callers can still read it; the next lookup reloads from
		/// the file.
		/// </summary>
		public static Dictionary<string, monsterAI> UnLoad()
		{
			var oldData = cfgdict;		
			cfgdict = null;
			return oldData;
		}

		/// <summary>
		/// Cached so repeated LoadAsyn calls reuse one delegate.
		/// </summary>
		static Action loadAction;
		public static void LoadAsyn(Action act)
		{
			if (loadAction == null) {
				loadAction = () => {
					Load();
				};
			}

			// The completion callback logs any exception carried in result, then calls act whether
			// or not loading failed.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (Maybe<Exception> result) => 
					{
						result.doIfSomething(arg => 
								{
									GameDebug.LogException(arg);
								});
						if(act != null)
							act();
					});
		}

		public static monsterAI GetByKey(string key)
		{
			Load();
		   	try
		   	{
				// Checked before TryGetValue, which throws on a null key; an unknown key also
				// gives null.
				if (key == null) {
					return null;
				}
				monsterAI data = null;
		      	cfgdict.TryGetValue(key, out data);
		       	return data;
		   	}
		   	catch(System.Exception ex)
		   	{
				GameDebug.LogException(ex);
				return null;
		   	}
		}

		/// <summary>
		/// Get, Keys and Values log any exception and return null, so callers must handle null as
		/// well as an empty result.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, monsterAI>> Get(System.Predicate<KeyValuePair<string, monsterAI>> match)
		{
			Load();
			IEnumerable<KeyValuePair<string, monsterAI>> lst;
			try 
			{
				lst = cfgdict.Filter(match);
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				lst = null;
			}
			return lst;
		}
		public static IEnumerable<string> Keys()
		{
			Load();
			IEnumerable<string> keys;
			try
			{
				keys = cfgdict.Keys;
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
				keys = null;
			}
			return keys;
		}

		public static IEnumerable<monsterAI> Values()
		{
			Load();
			IEnumerable<monsterAI> values;
			try
			{
				values = cfgdict.Values;
			}
			catch (System.Exception ex)
			{
				GameDebug.LogException(ex);
				values = null;
			}
			return values;
		}

	}
}
