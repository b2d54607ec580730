/*
 * Loads two CSV tables into static dictionaries keyed by the integer in column 0. PetByHeroCfg
 * turns per-pet, per-view position, rotation and scale strings into vectors and picks a best
 * match. PetModelCfg holds per-model float values. Each class loads lazily: every accessor calls
 * Load, which builds the dictionary only while the static field is null, and UnLoad clears it so
 * the next access rebuilds. CSV rows pass through CreateByMeta, CustomLoader and CreateByLine to a
 * per-row callback, and each controller class forwards loading, unloading, file name and row
 * iteration to its table and supplies the column names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ConfigHelper;
using Common;
using LumenWorks.Framework.IO.Csv;


namespace CONFIG_fashion
{
	public class PetByHeroCfg : MachineBase
	{
		/// <summary>
		/// Resource path that the parameterless CreateByMeta hands to AutoConfigMgr.UseResouce; the
		/// controller also reports it as its name.
		/// </summary>
		public const string cfgfilename = "Assets/Config/fashion/PetByHeroCfg.csv";

		/// <summary>
		/// Filled from CSV columns 0 and 2 to 6; column 1 (Remarks) is read by neither constructor.
		/// </summary>
		public readonly int key;
		public readonly int petID;
		public readonly ViewID viewId;
		public readonly string position;
		public readonly string rotation;
		public readonly string scale;

		/// <summary>
		/// Shared table for the whole class; null means not loaded, and every Load overload builds
		/// it only in that state.
		/// </summary>
		private static Dictionary<int, PetByHeroCfg> cfgdict = null;

		/// <summary>
		/// Reads cells by fixed index, so the file's columns must stay in Headers order. TryParse
		/// leaves key or petID at 0 on a blank or non-numeric cell, but the row builders parse
		/// column 0 again with int.Parse first, so a bad key rejects the row before this runs.
		/// </summary>
		private PetByHeroCfg(CsvReader csv)
		{
			int.TryParse(csv[0], out key);
			int.TryParse(csv[2], out petID);
			viewId = EnumerationHelper.EnumParserHelper.TryParse<ViewID>(csv[3]);
			position = csv[4];
			rotation = csv[5];
			scale = csv[6];

			// Must follow the assignments, because the override below parses position, rotation
			// and scale into vectors.
			WhenConstructed();
		}

		/// <summary>
		/// Maps fields by Headers index, so headers[1] is skipped and reordering Headers would
		/// shift every field this constructor reads.
		/// </summary>
		public PetByHeroCfg(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;

			adapter.tryGetFieldValue(headers[0], out key);
			adapter.tryGetFieldValue(headers[2], out petID);
			viewId = adapter.getFieldValue<ViewID>(headers[3]);
			position = adapter.getFieldValue(headers[4]);
			rotation = adapter.getFieldValue(headers[5]);
			scale = adapter.getFieldValue(headers[6]);

			WhenConstructed();
		}

		/// <summary>
		/// Builds a new array on each call; index i names the CSV column that the CSV constructor
		/// reads as csv[i].
		/// </summary>
		public static string[] Headers
		{
			get
			{
				return new string[]
				{
					fashionPetByHeroCfgController.Column_key, fashionPetByHeroCfgController.Column_Remarks, fashionPetByHeroCfgController.Column_petID, fashionPetByHeroCfgController.Column_viewId, fashionPetByHeroCfgController.Column_position, fashionPetByHeroCfgController.Column_rotation, fashionPetByHeroCfgController.Column_scale
				};
			}
		}

		/// <summary>
		/// If a table is already loaded, the sources are ignored and the existing table stays.
		/// </summary>
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}
		/// <summary>
		/// Nothing here catches errors: a repeated key makes Dictionary.Add throw and the whole
		/// build fails, unlike the CSV paths, which skip single rows.
		/// </summary>
		public static Dictionary<int, PetByHeroCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{

			Dictionary<int, PetByHeroCfg> dict = new Dictionary<int, PetByHeroCfg>();

			foreach (var one in sources)
			{
				var key = one.getFieldValue<int>(fashionPetByHeroCfgController.Column_key);
				dict.Add(key, new PetByHeroCfg(one));
			}

			return dict;
		}

		/// <summary>
		/// Matches fieldName case-insensitively, so "PETID" finds petID. The cast unboxes, so T
		/// must be the field's exact type or object: asking for key as long throws inside the try
		/// and yields false with default. Unknown names, including Remarks, also return false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object result;
			bool has = true;
			if (String.Compare(fieldName, fashionPetByHeroCfgController.Column_key, true) == 0)
				result = key;
			else if (String.Compare(fieldName, fashionPetByHeroCfgController.Column_petID, true) == 0)
				result = petID;
			else if (String.Compare(fieldName, fashionPetByHeroCfgController.Column_viewId, true) == 0)
				result = viewId;
			else if (String.Compare(fieldName, fashionPetByHeroCfgController.Column_position, true) == 0)
				result = position;
			else if (String.Compare(fieldName, fashionPetByHeroCfgController.Column_rotation, true) == 0)
				result = rotation;
			else if (String.Compare(fieldName, fashionPetByHeroCfgController.Column_scale, true) == 0)
				result = scale;
			else
			{
				// Boxing default(T) lets the cast below succeed, so an unknown name ends with has
				// false rather than in the catch.
				result = default(T);
				has = false;
			}

			try
			{
				value = (T)result;
			}
			catch (Exception)
			{
				var def = default(T);
				value = def;
				has = false;
			}
			return has;
		}
		#region static 
		private static PetByHeroCfg CreateFrom(CsvReader csv)
		{
			return new PetByHeroCfg(csv);
		}

		/// <summary>
		/// lineCount starts at 1 for the first data record because the reader is built with
		/// headers. A callback that throws is logged and the loop continues, so one bad row drops
		/// only that row.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int lineCount = 0;
			// Short rows yield null for missing cells instead of throwing; TryParse then leaves
			// numeric fields at 0 and string fields become null.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();

			while (csv.ReadNextRecord())
			{
				++lineCount;
				try
				{
					oneLine(headers, csv, lineCount);
				}
				catch (Exception ex)
				{
					// {0} is the data-row count and {1} the raw column 0 cell, in argument order.
					GameDebug.LogException(ex, "key name={1}, line = {0}", lineCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// A null callback returns at once without opening the resource; otherwise UseResouce
		/// supplies a reader for configName and each data row goes to oneLine.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (oneLine == null)
				return;

			ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
			{
				CustomLoader(reader, oneLine);
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// 自定义加载逻辑,由Function传进来
		/// </summary>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			// The outer catch logs failures outside the per-row loop, such as reading headers; the
			// using disposes the CsvReader when the loop ends.
			try
			{
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}

        /// <summary>
        /// Capacity 9 is only an initial size. int.Parse runs before the row is built, so a blank,
        /// non-numeric or repeated key throws inside CreateByLine's per-row catch and only that row
        /// is logged and skipped.
        /// </summary>
        public static Dictionary<int, PetByHeroCfg> Create(System.IO.TextReader reader)
        {
            Dictionary<int, PetByHeroCfg> result = new Dictionary<int, PetByHeroCfg>(9);
			CustomLoader(reader, (headers, csv, rowCount) => {
				int key = int.Parse(csv[0]);
				result.Add(key, CreateFrom(csv));
			});
			return result;
        }

		/// <summary>
		/// The reader is not read at all when a table is already loaded.
		/// </summary>
		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null)
			{
                cfgdict = Create(reader);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}

		/// <summary>
		/// keyPred runs on the parsed key before the row object is built, so rejected keys skip the
		/// other columns; linePred then sees the built object. A null predicate accepts everything.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<int, PetByHeroCfg> dict, Predicate<int> keyPred, Predicate<PetByHeroCfg> linePred = null)
		{
			var key = int.Parse(csv[0]);
			if(keyPred != null && !keyPred(key))
				return;

			var conf = CreateFrom(csv);

			if(linePred != null && !linePred(conf))
				return;
					
			dict.Add(key, conf);
		}
		/// <summary>
		/// Returns null when neither predicate is given. Otherwise it reads the file at cfgfilename
		/// and keeps the rows passing both predicates in a new dictionary, leaving cfgdict
		/// untouched.
		/// </summary>
		private static Dictionary<int, PetByHeroCfg> CreateByFilter(CsvReader csv, Dictionary<int, PetByHeroCfg> dict, Predicate<int> keyPred, Predicate<PetByHeroCfg> linePred = null)
		{
			if(keyPred == null && linePred == null)
				return null;

			var collect = new Dictionary<int, PetByHeroCfg>();
			CreateByMeta((headers, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, collect, keyPred, linePred);
			});
			return collect;
		}

		/// <summary>
		/// Same per-row rules as Create(reader), reading the resource at cfgfilename.
		/// </summary>
		public static Dictionary<int, PetByHeroCfg> Create()
		{
			Dictionary<int, PetByHeroCfg> result = new Dictionary<int, PetByHeroCfg>(9);
			CreateByMeta((headers, csv, rowCount) => {
				int key = int.Parse(csv[0]);
				result.Add(key, CreateFrom(csv));
			});
			return result;
		}

		/// <summary>
		/// Every accessor calls this first, so the first lookup triggers a synchronous load from
		/// the file.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null)
			{
				cfgdict = Create();
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}

		/// <summary>
		/// Returns the previous table, or null if none, so a caller can keep using it; the next
		/// accessor rebuilds from the file.
		/// </summary>
		public static Dictionary<int, PetByHeroCfg> UnLoad()
		{
			var oldvalue = cfgdict;
			cfgdict = null;
			return oldvalue;
		}
		private static System.Action loadAction;
		/// <summary>
		/// The Load delegate is built once and kept in a static field. The completion callback logs
		/// any exception the task reported, then runs act, so act runs even when loading failed.
		/// </summary>
		public static void LoadAsyn(System.Action act)
		{
			if(loadAction == null)
				loadAction = ()=>{
				Load();
			};
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result=>{
				result.doIfSomething(arg=>{
					GameDebug.LogException(arg);
				});
				if(act != null)
					act();
			});
		}

		/// <summary>
		/// A key that is absent from the table returns null; an exception is logged and also
		/// returns null.
		/// </summary>
		public static PetByHeroCfg GetByKey(int key)
		{
			Load();
			PetByHeroCfg result;
			try
			{
				cfgdict.TryGetValue(key, out result);
				return result;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		/// <summary>
		/// On an exception the error is logged and null is returned instead of a sequence.
		/// </summary>
		public static IEnumerable<KeyValuePair<int, PetByHeroCfg>> Get(Predicate<KeyValuePair<int, PetByHeroCfg>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static IEnumerable<int> Keys()
		{
			Load();
			try
			{
				// Returns the dictionary's live key view, not a copy; after UnLoad it still refers
				// to the old table.
				return cfgdict.Keys;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static IEnumerable<PetByHeroCfg> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		#endregion
		#region User Code Start

		/// <summary>
		/// Cached once per row by WhenConstructed, so the properties below do no parsing.
		/// </summary>
		private UnityEngine.Vector3 pos;
		private UnityEngine.Vector3 rot;
		private UnityEngine.Vector3 localScale;

		/// <summary>
		/// Called by both constructors after the strings are assigned; only scale passes
		/// Vector3.one as the second argument to TryParseVector3.
		/// </summary>
		protected override void WhenConstructed()
		{
			pos = ParserExtesion.TryParseVector3(position);
			rot = ParserExtesion.TryParseVector3(rotation);
			localScale = ParserExtesion.TryParseVector3(scale, UnityEngine.Vector3.one);
		}

		public UnityEngine.Vector3 Pos
		{
			get
			{
				return pos;
			}
		}
		public UnityEngine.Vector3 Rot
		{
			get
			{
				return rot;
			}
		}
		public UnityEngine.Vector3 LocalScale
		{
			get
			{
				return localScale;
			}
		}

		/// <summary>
		/// Candidates have viewId Invaild or vid and petID 0 or petId, so Invaild and 0 act as
		/// wildcards. Rank: exact view and pet, then view match, then pet match, then wildcard;
		/// ties keep the earlier row in dictionary order. Example with petId 5, view A, rows
		/// (Invaild,0), (Invaild,5), (A,0): the first is taken, the second replaces it on pet, the
		/// third replaces that on view, so (A,0) is returned. No candidate gives null.
		/// </summary>
		public static PetByHeroCfg BestMatch(int petId, ViewID vid)
		{
			var enumerator = Get(some =>{
				var value = some.Value;
				if(value.viewId == ViewID.Invaild || value.viewId == vid)
				{
					if(value.petID == 0)
						return true;
					if(value.petID == petId)
						return true;
				}
				return false;
			});
			
			PetByHeroCfg res = null;
			foreach (var keypair in enumerator)
			{
				var one = keypair.Value;
				if(res == null)
					res = one;
				else if(one.viewId == vid)
				{
					if(one.petID == petId)
						res = one;
					else if(res.viewId != vid)
						res = one;
				}
				else if(res.viewId != vid
					&& res.petID != petId
					&& one.petID == petId)
					res = one;
				
				// An exact view-and-pet match cannot be outranked, so the scan stops early.
				if(res.petID == petId
					&& res.viewId == vid)
					break;
			}
			return res;
		}
		#endregion
	}
}

namespace ConfigHelper
{
	/// <summary>
	/// Connects the generic ConfigController to PetByHeroCfg's static members and holds no state of
	/// its own.
	/// </summary>
	internal class fashionPetByHeroCfgController : ConfigController
	{
		#region 

		public fashionPetByHeroCfgController()
		{
		}


		public override void Load()
		{
			CONFIG_fashion.PetByHeroCfg.Load();
		}

		public override void UnLoad()
		{
			CONFIG_fashion.PetByHeroCfg.UnLoad();
		}

		public override string name
		{
			get
			{
				return CONFIG_fashion.PetByHeroCfg.cfgfilename;
			}
		}

		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_fashion.PetByHeroCfg.CreateByMeta(configName, oneLine);
		}

		#endregion

		#region key
		/// <summary>
		/// Headers, the adapter constructor, Create(adapters) and GetByFieldName look fields up by
		/// these names, while the CSV constructor uses column positions.
		/// </summary>
		public const string Column_key = "key";
		#region petID
		public const string Column_petID = "petID";
		#endregion
		#region viewId
		public const string Column_viewId = "viewId";
		#endregion
		#region position
		public const string Column_position = "position";
		#endregion
		#region rotation
		public const string Column_rotation = "rotation";
		#endregion
		#region scale
		public const string Column_scale = "scale";
		#endregion
		#endregion

		#region Remarks
		/// <summary>
		/// Sits at index 1 of Headers, but no field or GetByFieldName branch reads it.
		/// </summary>
		public const string Column_Remarks = "Remarks";
		#endregion
	}
}


namespace CONFIG_fashion
{
	/// <summary>
	/// Per-model table of float values keyed by ModelID, using the same lazy loading and per-row
	/// CSV rules as PetByHeroCfg.
	/// </summary>
	public class PetModelCfg : MachineBase
	{
		public const string cfgfilename = "Assets/Config/fashion/PetModelCfg.csv";

		/// <summary>
		/// ModelID comes from column 0 and the ten floats from columns 2 to 11; Remarks at column 1
		/// is skipped.
		/// </summary>
		public readonly int ModelID;
		public readonly float XOffset;
		public readonly float ZOffset;
		public readonly float mainSpeed;
		public readonly float maxIdleTime;
		public readonly float leftLook;
		public readonly float rightLook;
		public readonly float scale;
		public readonly float hangX;
		public readonly float hangY;
		public readonly float hangZ;

		private static Dictionary<int, PetModelCfg> cfgdict = null;

		/// <summary>
		/// float.TryParse without a culture argument uses the current culture, and a blank, missing
		/// or unparseable cell leaves the field at 0.
		/// </summary>
		private PetModelCfg(CsvReader csv)
		{
			int.TryParse(csv[0], out ModelID);
			float.TryParse(csv[2], out XOffset);
			float.TryParse(csv[3], out ZOffset);
			float.TryParse(csv[4], out mainSpeed);
			float.TryParse(csv[5], out maxIdleTime);
			float.TryParse(csv[6], out leftLook);
			float.TryParse(csv[7], out rightLook);
			float.TryParse(csv[8], out scale);
			float.TryParse(csv[9], out hangX);
			float.TryParse(csv[10], out hangY);
			float.TryParse(csv[11], out hangZ);

			WhenConstructed();
		}

		/// <summary>
		/// Reads by Headers index like the CSV constructor, so both depend on Headers keeping the
		/// file's column order.
		/// </summary>
		public PetModelCfg(ConfigHelper.Adapter adapter)
		{
			var headers = Headers;

			adapter.tryGetFieldValue(headers[0], out ModelID);
			adapter.tryGetFieldValue(headers[2], out XOffset);
			adapter.tryGetFieldValue(headers[3], out ZOffset);
			adapter.tryGetFieldValue(headers[4], out mainSpeed);
			adapter.tryGetFieldValue(headers[5], out maxIdleTime);
			adapter.tryGetFieldValue(headers[6], out leftLook);
			adapter.tryGetFieldValue(headers[7], out rightLook);
			adapter.tryGetFieldValue(headers[8], out scale);
			adapter.tryGetFieldValue(headers[9], out hangX);
			adapter.tryGetFieldValue(headers[10], out hangY);
			adapter.tryGetFieldValue(headers[11], out hangZ);

			WhenConstructed();
		}

		public static string[] Headers
		{
			get
			{
				return new string[]
				{
					fashionPetModelCfgController.Column_ModelID, fashionPetModelCfgController.Column_Remarks, fashionPetModelCfgController.Column_XOffset, fashionPetModelCfgController.Column_ZOffset, fashionPetModelCfgController.Column_mainSpeed, fashionPetModelCfgController.Column_maxIdleTime, fashionPetModelCfgController.Column_leftLook, fashionPetModelCfgController.Column_rightLook, fashionPetModelCfgController.Column_scale, fashionPetModelCfgController.Column_hangX, fashionPetModelCfgController.Column_hangY, fashionPetModelCfgController.Column_hangZ
				};
			}
		}

		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			if (cfgdict == null)
			{
				cfgdict = Create(sources);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}
		/// <summary>
		/// A repeated ModelID makes Add throw and fails the whole build.
		/// </summary>
		public static Dictionary<int, PetModelCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{

			Dictionary<int, PetModelCfg> dict = new Dictionary<int, PetModelCfg>();

			foreach (var one in sources)
			{
				var key = one.getFieldValue<int>(fashionPetModelCfgController.Column_ModelID);
				dict.Add(key, new PetModelCfg(one));
			}

			return dict;
		}

		/// <summary>
		/// Same lookup rules as PetByHeroCfg.GetByFieldName: the floats unbox only as float or
		/// object, so asking for scale as double returns false.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object result;
			bool has = true;
			if (String.Compare(fieldName, fashionPetModelCfgController.Column_ModelID, true) == 0)
				result = ModelID;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_XOffset, true) == 0)
				result = XOffset;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_ZOffset, true) == 0)
				result = ZOffset;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_mainSpeed, true) == 0)
				result = mainSpeed;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_maxIdleTime, true) == 0)
				result = maxIdleTime;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_leftLook, true) == 0)
				result = leftLook;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_rightLook, true) == 0)
				result = rightLook;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_scale, true) == 0)
				result = scale;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_hangX, true) == 0)
				result = hangX;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_hangY, true) == 0)
				result = hangY;
			else if (String.Compare(fieldName, fashionPetModelCfgController.Column_hangZ, true) == 0)
				result = hangZ;
			else
			{
				result = default(T);
				has = false;
			}

			try
			{
				value = (T)result;
			}
			catch (Exception)
			{
				var def = default(T);
				value = def;
				has = false;
			}
			return has;
		}
		#region static 
		private static PetModelCfg CreateFrom(CsvReader csv)
		{
			return new PetModelCfg(csv);
		}

		/// <summary>
		/// A row whose callback throws is logged with its count and column 0 cell, and reading
		/// continues with the next row.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int lineCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();

			while (csv.ReadNextRecord())
			{
				++lineCount;
				try
				{
					oneLine(headers, csv, lineCount);
				}
				catch (Exception ex)
				{
					GameDebug.LogException(ex, "key name={1}, line = {0}", lineCount, csv[0]);
				}
			}
		}
		/// <summary>
		/// A null callback returns without opening the resource.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if (oneLine == null)
				return;

			ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
			{
				CustomLoader(reader, oneLine);
			});
		}
		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
		{
			CreateByMeta(cfgfilename, oneLine);
		}
		/// <summary>
		/// 自定义加载逻辑,由Function传进来
		/// </summary>
		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
		{
			try
			{
				using (CsvReader csv = new CsvReader(reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
			}
		}

        /// <summary>
        /// Capacity 6 is only an initial size; rows with a bad or repeated ModelID are logged and
        /// skipped by CreateByLine.
        /// </summary>
        public static Dictionary<int, PetModelCfg> Create(System.IO.TextReader reader)
        {
            Dictionary<int, PetModelCfg> result = new Dictionary<int, PetModelCfg>(6);
			CustomLoader(reader, (headers, csv, rowCount) => {
				int key = int.Parse(csv[0]);
				result.Add(key, CreateFrom(csv));
			});
			return result;
        }

		public static void Load(System.IO.TextReader reader)
		{
			if (cfgdict == null)
			{
                cfgdict = Create(reader);
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}

		/// <summary>
		/// The key predicate runs before construction and the row predicate after it; a null
		/// predicate accepts everything.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<int, PetModelCfg> dict, Predicate<int> keyPred, Predicate<PetModelCfg> linePred = null)
		{
			var key = int.Parse(csv[0]);
			if(keyPred != null && !keyPred(key))
				return;

			var conf = CreateFrom(csv);

			if(linePred != null && !linePred(conf))
				return;
					
			dict.Add(key, conf);
		}
		/// <summary>
		/// Returns null without predicates; otherwise it reads cfgfilename into a new filtered
		/// dictionary and leaves cfgdict as it is.
		/// </summary>
		private static Dictionary<int, PetModelCfg> CreateByFilter(CsvReader csv, Dictionary<int, PetModelCfg> dict, Predicate<int> keyPred, Predicate<PetModelCfg> linePred = null)
		{
			if(keyPred == null && linePred == null)
				return null;

			var collect = new Dictionary<int, PetModelCfg>();
			CreateByMeta((headers, lineCsv, rowCount)=>{
				CreateOneLine(lineCsv, collect, keyPred, linePred);
			});
			return collect;
		}

		public static Dictionary<int, PetModelCfg> Create()
		{
			Dictionary<int, PetModelCfg> result = new Dictionary<int, PetModelCfg>(6);
			CreateByMeta((headers, csv, rowCount) => {
				int key = int.Parse(csv[0]);
				result.Add(key, CreateFrom(csv));
			});
			return result;
		}

		/// <summary>
		/// Builds the table only while cfgdict is null, so repeated calls reuse the first result
		/// until UnLoad.
		/// </summary>
		public static void Load()
		{
			if (cfgdict == null)
			{
				cfgdict = Create();
				DelegateExtension.DoOnceNull(OnDictionaryCreated);
			}
		}

		/// <summary>
		/// The next accessor after this reloads from the file.
		/// </summary>
		public static Dictionary<int, PetModelCfg> UnLoad()
		{
			var oldvalue = cfgdict;
			cfgdict = null;
			return oldvalue;
		}
		private static System.Action loadAction;
		/// <summary>
		/// act runs after the background load even if it failed; any failure is only logged.
		/// </summary>
		public static void LoadAsyn(System.Action act)
		{
			if(loadAction == null)
				loadAction = ()=>{
				Load();
			};
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result=>{
				result.doIfSomething(arg=>{
					GameDebug.LogException(arg);
				});
				if(act != null)
					act();
			});
		}

		/// <summary>
		/// Returns null for an unknown ModelID.
		/// </summary>
		public static PetModelCfg GetByKey(int key)
		{
			Load();
			PetModelCfg result;
			try
			{
				cfgdict.TryGetValue(key, out result);
				return result;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static IEnumerable<KeyValuePair<int, PetModelCfg>> Get(Predicate<KeyValuePair<int, PetModelCfg>> match)
		{
			Load();
			try
			{
				return cfgdict.Filter(match);
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		/// <summary>
		/// Keys and Values return live views of the current dictionary, not copies.
		/// </summary>
		public static IEnumerable<int> Keys()
		{
			Load();
			try
			{
				return cfgdict.Keys;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		public static IEnumerable<PetModelCfg> Values()
		{
			Load();
			try
			{
				return cfgdict.Values;
			}
			catch (Exception ex)
			{
				GameDebug.LogException(ex);
				return null;
			}
		}

		#endregion
		
	}
}

namespace ConfigHelper
{
	/// <summary>
	/// Forwards ConfigController calls to PetModelCfg's static members and holds no state.
	/// </summary>
	internal class fashionPetModelCfgController : ConfigController
	{
		#region 

		public fashionPetModelCfgController()
		{
		}


		public override void Load()
		{
			CONFIG_fashion.PetModelCfg.Load();
		}

		public override void UnLoad()
		{
			CONFIG_fashion.PetModelCfg.UnLoad();
		}

		public override string name
		{
			get
			{
				return CONFIG_fashion.PetModelCfg.cfgfilename;
			}
		}

		public override void CreateByMeta(string configName, System.Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
		{
			CONFIG_fashion.PetModelCfg.CreateByMeta(configName, oneLine);
		}

		#endregion

		#region ModelID
		/// <summary>
		/// The adapter path and GetByFieldName look fields up by these names; the CSV constructor
		/// uses positions instead.
		/// </summary>
		public const string Column_ModelID = "ModelID";
		#region XOffset
		public const string Column_XOffset = "XOffset";
		#endregion
		#region ZOffset
		public const string Column_ZOffset = "ZOffset";
		#endregion
		#region mainSpeed
		public const string Column_mainSpeed = "mainSpeed";
		#endregion
		#region maxIdleTime
		public const string Column_maxIdleTime = "maxIdleTime";
		#endregion
		#region leftLook
		public const string Column_leftLook = "leftLook";
		#endregion
		#region rightLook
		public const string Column_rightLook = "rightLook";
		#endregion
		#region scale
		public const string Column_scale = "scale";
		#endregion
		#region hangX
		public const string Column_hangX = "hangX";
		#endregion
		#region hangY
		public const string Column_hangY = "hangY";
		#endregion
		#region hangZ
		public const string Column_hangZ = "hangZ";
		#endregion
		#endregion

		#region Remarks
		/// <summary>
		/// Placed at index 1 of Headers, but no field or lookup branch reads it.
		/// </summary>
		public const string Column_Remarks = "Remarks";
		#endregion
	}
}
