/*
 * Holds one row of the battle skill-effect CSV table per instance and keeps a lazily built, static
 * dictionary of all rows keyed by the first column. Rows come either from a CsvReader, where
 * columns are read by position, or from ConfigHelper.Adapter sources, where they are read by the
 * names in Headers. The fields, Headers and both reading constructors must therefore stay in the
 * same order. Load, GetByKey, Get, Keys and Values build the dictionary on first use from
 * cfgfilename through CreateByMeta, CustomLoader and CreateByLine. UnLoad drops the dictionary so
 * the next access rebuilds it, and GetByFieldName reads any stored column by name at run time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;
using ConfigHelper;
using Common;
using System.IO;

namespace CONFIG_battle
{
	/// <summary>
	/// Each instance is fixed once built: every column value is a readonly field that only a
	/// constructor can set.
	/// </summary>
	public class skillEffect : MachineBase
	{
		#region Const/Readonly 
		/// <summary>
		/// Resource name that the parameterless Create, Load and CreateByFilter read through
		/// CreateByMeta; the ConfigHelper controller reports the same string as its name.
		/// </summary>
		public const string cfgfilename = "Assets/Config/battle/skillEffect.csv";
		public readonly string ModelActionName ; 
		public readonly int Id ; 
		public readonly string SkillName ; 
		public readonly int ReleaseType ; 
		public readonly string EffectBeginName ; 
		public readonly string EffectBeginBindPoint ; 
		public readonly float EffectBeginDelay ; 
		public readonly float EffectBeginDuration ; 
		public readonly string LoopModelAction ; 
		public readonly string EffectLoopName ; 
		public readonly string EffectLoopBindPoint ; 
		public readonly float EffectLoopTime ; 
		public readonly string LoopReleaseModelAction ; 
		public readonly string EffectLoopReleaseName ; 
		public readonly string EffectLoopReleaseBindPoint ; 
		public readonly string EffectFlyName ; 
		public readonly string EffectFlyStartPoint ; 
		public readonly int EffectFlySpeed ; 
		public readonly float EffectFlyTime ; 
		public readonly float EffectFlyDelay ; 
		public readonly string EffectFlyCombo ; 
		public readonly int EffectFlyEndPoint ; 
		public readonly string EffectEndName ; 
		public readonly string EffectEndPoint ; 
		public readonly float EffectEndDelay ; 
		public readonly float EffectEndDuration ; 
		public readonly string HitEffectName ; 
		public readonly string HitEffectPoint ; 
		public readonly float HiteffectDuration ; 
		public readonly int Type ; 
		public readonly int EffectFlyType ; 
		public readonly int EffectFlyAngle ; 
		public readonly int EffectTargetType ; 
		public readonly int EffectTargetNumber ; 
		public readonly int BulletTargetType ; 
		public readonly float BulletTargetParam ; 
		public readonly int AoeType ; 
		public readonly int TargetType ; 
		public readonly int RandomLimit ; 
		public readonly float CD ; 
		public readonly float StartCDTime ; 
		public readonly float TotalTime ; 
		public readonly int Priority ; 
		public readonly float Distance ; 
		public readonly float FindTargetDistance ; 
		public readonly int HitType ; 
		public readonly int Buff ; 
		public readonly int Vampire ; 
		public readonly int EnergyRecovery ; 
		public readonly int MagicEnergyRecovery ; 
		public readonly int HideHeros ; 
		public readonly float MarkTimeDuration ; 
		public readonly string Description ; 
		public readonly string Icon ; 
		public readonly string Atlas ; 
		public readonly string Voice ; 
		public readonly string BeginEffectSound ; 
		public readonly string EffectSound ; 
		public readonly string EndEffectSound ; 
		public readonly string HitSound ; 
		#endregion

		#region static variables
		/// <summary>
		/// Shared table for all static lookups, where null means not loaded. Every Load overload
		/// fills it only while it is null, so a later Load with other sources or another reader is
		/// ignored until UnLoad clears it.
		/// </summary>
		private static Dictionary<string, skillEffect> cfgdict;
		#endregion

		/// <summary>
		/// Maps CSV cells by position: column 0 is the key and column 1 the remarks, neither stored
		/// here, and columns 2 to 61 fill the fields in Headers order. A numeric cell that is
		/// empty, null or not a number leaves its field at 0, because TryParse writes 0 on failure.
		/// With ReplaceByNull set by the readers, a short row gives null strings rather than an
		/// exception.
		/// </summary>
		private skillEffect(CsvReader csv)
		{
			ModelActionName = csv[2];
			int.TryParse(csv[3], out Id);
			SkillName = csv[4];
			int.TryParse(csv[5], out ReleaseType);
			EffectBeginName = csv[6];
			EffectBeginBindPoint = csv[7];
			float.TryParse(csv[8], out EffectBeginDelay);
			float.TryParse(csv[9], out EffectBeginDuration);
			LoopModelAction = csv[10];
			EffectLoopName = csv[11];
			EffectLoopBindPoint = csv[12];
			float.TryParse(csv[13], out EffectLoopTime);
			LoopReleaseModelAction = csv[14];
			EffectLoopReleaseName= csv[15];
			EffectLoopReleaseBindPoint = csv[16];
			EffectFlyName = csv[17];
			EffectFlyStartPoint = csv[18];
			int.TryParse(csv[19], out EffectFlySpeed);
			float.TryParse(csv[20], out EffectFlyTime);
			float.TryParse(csv[21], out EffectFlyDelay);
			EffectFlyCombo = csv[22];
			int.TryParse(csv[23], out EffectFlyEndPoint);
			EffectEndName = csv[24];
			EffectEndPoint = csv[25];
			float.TryParse(csv[26], out EffectEndDelay);
			float.TryParse(csv[27], out EffectEndDuration);
			HitEffectName = csv[28];
			HitEffectPoint = csv[29];
			float.TryParse(csv[30], out HiteffectDuration);
			int.TryParse(csv[31], out Type);
			int.TryParse(csv[32], out EffectFlyType);
			int.TryParse(csv[33], out EffectFlyAngle);
			int.TryParse(csv[34], out EffectTargetType);
			int.TryParse(csv[35], out EffectTargetNumber);
			int.TryParse(csv[36], out BulletTargetType);
			float.TryParse(csv[37], out BulletTargetParam);
			int.TryParse(csv[38], out AoeType);
			int.TryParse(csv[39], out TargetType);
			int.TryParse(csv[40], out RandomLimit);
			float.TryParse(csv[41], out CD);
			float.TryParse(csv[42], out StartCDTime);
			float.TryParse(csv[43], out TotalTime);
			int.TryParse(csv[44], out Priority);
			float.TryParse(csv[45], out Distance);
			float.TryParse(csv[46], out FindTargetDistance);
			int.TryParse(csv[47], out HitType);
			int.TryParse(csv[48], out Buff);
			int.TryParse(csv[49], out Vampire);
			int.TryParse(csv[50], out EnergyRecovery);
			int.TryParse(csv[51], out MagicEnergyRecovery);
			int.TryParse(csv[52], out HideHeros);
			float.TryParse(csv[53], out MarkTimeDuration);
			Description = csv[54];
			Icon = csv[55];
			Atlas = csv[56];
			Voice = csv[57];
			BeginEffectSound = csv[58];
			EffectSound = csv[59];
			EndEffectSound = csv[60];
			HitSound = csv[61];

			// Called only after every field is assigned, so WhenConstructed sees the complete row.
			WhenConstructed();
		}

		/// <summary>
		/// Reads the same 60 columns as the CSV constructor, but asks the adapter by header name,
		/// taking each name from Headers at the index the positional constructor uses.
		/// </summary>
		public skillEffect(ConfigHelper.Adapter adapter )
		{
			// The Headers getter allocates a new array on every call, so it is read once here for
			// all sixty lookups.
			var headers = Headers;
			ModelActionName = adapter.getFieldValue( headers[2]);
			adapter.tryGetFieldValue( headers[3], out Id);
			SkillName = adapter.getFieldValue( headers[4]);
			adapter.tryGetFieldValue( headers[5], out ReleaseType);
			EffectBeginName = adapter.getFieldValue( headers[6]);
			EffectBeginBindPoint = adapter.getFieldValue( headers[7]);
			adapter.tryGetFieldValue( headers[8], out EffectBeginDelay);
			adapter.tryGetFieldValue( headers[9], out EffectBeginDuration);
			LoopModelAction = adapter.getFieldValue( headers[10]);
			EffectLoopName = adapter.getFieldValue( headers[11]);
			EffectLoopBindPoint = adapter.getFieldValue( headers[12]);
			adapter.tryGetFieldValue( headers[13], out EffectLoopTime);
			LoopReleaseModelAction = adapter.getFieldValue( headers[14]);
			EffectLoopReleaseName= adapter.getFieldValue( headers[15]);
			EffectLoopReleaseBindPoint = adapter.getFieldValue( headers[16]);
			EffectFlyName = adapter.getFieldValue( headers[17]);
			EffectFlyStartPoint = adapter.getFieldValue( headers[18]);
			adapter.tryGetFieldValue( headers[19], out EffectFlySpeed);
			adapter.tryGetFieldValue( headers[20], out EffectFlyTime);
			adapter.tryGetFieldValue( headers[21], out EffectFlyDelay);
			EffectFlyCombo = adapter.getFieldValue( headers[22]);
			adapter.tryGetFieldValue( headers[23], out EffectFlyEndPoint);
			EffectEndName = adapter.getFieldValue( headers[24]);
			EffectEndPoint = adapter.getFieldValue( headers[25]);
			adapter.tryGetFieldValue( headers[26], out EffectEndDelay);
			adapter.tryGetFieldValue( headers[27], out EffectEndDuration);
			HitEffectName = adapter.getFieldValue( headers[28]);
			HitEffectPoint = adapter.getFieldValue( headers[29]);
			adapter.tryGetFieldValue( headers[30], out HiteffectDuration);
			// The header at this index is "Type " with a trailing space, so the adapter is asked
			// for exactly that name.
			adapter.tryGetFieldValue( headers[31], out Type);
			adapter.tryGetFieldValue( headers[32], out EffectFlyType);
			adapter.tryGetFieldValue( headers[33], out EffectFlyAngle);
			adapter.tryGetFieldValue( headers[34], out EffectTargetType);
			adapter.tryGetFieldValue( headers[35], out EffectTargetNumber);
			adapter.tryGetFieldValue( headers[36], out BulletTargetType);
			adapter.tryGetFieldValue( headers[37], out BulletTargetParam);
			adapter.tryGetFieldValue( headers[38], out AoeType);
			adapter.tryGetFieldValue( headers[39], out TargetType);
			adapter.tryGetFieldValue( headers[40], out RandomLimit);
			adapter.tryGetFieldValue( headers[41], out CD);
			adapter.tryGetFieldValue( headers[42], out StartCDTime);
			adapter.tryGetFieldValue( headers[43], out TotalTime);
			adapter.tryGetFieldValue( headers[44], out Priority);
			adapter.tryGetFieldValue( headers[45], out Distance);
			adapter.tryGetFieldValue( headers[46], out FindTargetDistance);
			adapter.tryGetFieldValue( headers[47], out HitType);
			adapter.tryGetFieldValue( headers[48], out Buff);
			adapter.tryGetFieldValue( headers[49], out Vampire);
			adapter.tryGetFieldValue( headers[50], out EnergyRecovery);
			adapter.tryGetFieldValue( headers[51], out MagicEnergyRecovery);
			adapter.tryGetFieldValue( headers[52], out HideHeros);
			adapter.tryGetFieldValue( headers[53], out MarkTimeDuration);
			Description = adapter.getFieldValue( headers[54]);
			Icon = adapter.getFieldValue( headers[55]);
			Atlas = adapter.getFieldValue( headers[56]);
			Voice = adapter.getFieldValue( headers[57]);
			BeginEffectSound = adapter.getFieldValue( headers[58]);
			EffectSound = adapter.getFieldValue( headers[59]);
			EndEffectSound = adapter.getFieldValue( headers[60]);
			HitSound = adapter.getFieldValue( headers[61]);

			WhenConstructed();
		}

		//--------------------------------------------
		public skillEffect(
		    string EffectBeginName,         string EffectBeginBindPoint,    float EffectBeginDelay,         float EffectBeginDuration,      
		    int EffectTargetType,          float TotalTime,                int EffectTargetNumber = 1)
		{
			// Builds an entry from code rather than from a table, setting only these seven fields;
			// every other field keeps its default of null or 0. Unlike the two reading
			// constructors, it does not run WhenConstructed. EffectTargetNumber is 1 when the
			// caller omits it.
			this.EffectBeginName = EffectBeginName;
			this.EffectBeginBindPoint = EffectBeginBindPoint;
			this.EffectBeginDelay = EffectBeginDelay;
			this.EffectBeginDuration = EffectBeginDuration;
			this.EffectTargetType = EffectTargetType;
			this.TotalTime = TotalTime;
			this.EffectTargetNumber = EffectTargetNumber;
		}
		//--------------------------------------------
		public static string[] Headers
		{
			get
			{
				// Column names in file order, index for index with the CSV constructor: index 0 is
				// the key column that Create(sources) reads as "key", and index 1 is the remarks
				// column that is never stored. The remaining names match the fields, with "Type "
				// carrying a trailing space.
				return new string[]{ "key", "Remarks","ModelActionName","Id","SkillName","ReleaseType","EffectBeginName","EffectBeginBindPoint","EffectBeginDelay","EffectBeginDuration","LoopModelAction","EffectLoopName","EffectLoopBindPoint","EffectLoopTime","LoopReleaseModelAction","EffectLoopReleaseName","EffectLoopReleaseBindPoint","EffectFlyName","EffectFlyStartPoint","EffectFlySpeed","EffectFlyTime","EffectFlyDelay","EffectFlyCombo","EffectFlyEndPoint","EffectEndName","EffectEndPoint","EffectEndDelay","EffectEndDuration","HitEffectName","HitEffectPoint","HiteffectDuration","Type ","EffectFlyType","EffectFlyAngle","EffectTargetType","EffectTargetNumber","BulletTargetType","BulletTargetParam","AoeType","TargetType","RandomLimit","CD","StartCDTime","TotalTime","Priority","Distance","FindTargetDistance","HitType","Buff","Vampire","EnergyRecovery","MagicEnergyRecovery","HideHeros","MarkTimeDuration","Description","Icon","Atlas","Voice","BeginEffectSound","EffectSound","EndEffectSound","HitSound" };
			}
		}

		//--------------------------------------------
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
		{
			// Builds from adapters only when nothing is loaded yet; OnDictionaryCreated.DoOnceNull
			// runs only after the new dictionary has been stored.
			if( cfgdict == null)
			{
				cfgdict = Create( sources);
				OnDictionaryCreated.DoOnceNull();
			}
		}
		//--------------------------------------------

		public static  Dictionary<string, skillEffect> Create(IEnumerable<ConfigHelper.Adapter> sources)
		{
			// Each adapter is one row keyed by its "key" field. A repeated key makes
			// Dictionary.Add throw, and nothing here catches it, so the whole call fails instead
			// of keeping the first row.
			var result = new Dictionary<string, skillEffect>();

			foreach( var src in sources)
			{
				var key = src.getFieldValue("key");
				result.Add(key, new skillEffect(src) );
			}

			return result;
		}

		// ---------------------------------------
		// ---------------------------------------
		public bool GetByFieldName<T>( string fieldName, out T value)
		{
			object temp;
			bool result = true;
			
			// Names are compared ignoring case, so "id" and "ID" both reach Id, and the first
			// matching branch wins. The key and remarks columns cannot be read this way because
			// they are not stored.
			if( String.Compare( fieldName, "ModelActionName", true) == 0 )
				temp = ModelActionName;
			else if( String.Compare( fieldName, "Id", true) == 0 )
				temp = Id;
			else if( String.Compare( fieldName, "SkillName", true) == 0 )
				temp = SkillName;
			else if( String.Compare( fieldName, "ReleaseType", true) == 0 )
				temp = ReleaseType;
			else if( String.Compare( fieldName, "EffectBeginName", true) == 0 )
				temp = EffectBeginName;
			else if( String.Compare( fieldName, "EffectBeginBindPoint", true) == 0 )
				temp = EffectBeginBindPoint;
			else if( String.Compare( fieldName, "EffectBeginDelay", true) == 0 )
				temp = EffectBeginDelay;
			else if( String.Compare( fieldName, "EffectBeginDuration", true) == 0 )
				temp = EffectBeginDuration;
			else if( String.Compare( fieldName, "LoopModelAction", true) == 0 )
				temp = LoopModelAction;
			else if( String.Compare( fieldName, "EffectLoopName", true) == 0 )
				temp = EffectLoopName;
			else if( String.Compare( fieldName, "EffectLoopBindPoint", true) == 0 )
				temp = EffectLoopBindPoint;
			else if( String.Compare( fieldName, "EffectLoopTime", true) == 0 )
				temp = EffectLoopTime;
			else if( String.Compare( fieldName, "LoopReleaseModelAction", true) == 0 )
				temp = LoopReleaseModelAction;
			else if( String.Compare( fieldName, "EffectLoopReleaseName", true) == 0 )
				temp = EffectLoopReleaseName;
			else if( String.Compare( fieldName, "EffectLoopReleaseBindPoint", true) == 0 )
				temp = EffectLoopReleaseBindPoint;
			else if( String.Compare( fieldName, "EffectFlyName", true) == 0 )
				temp = EffectFlyName;
			else if( String.Compare( fieldName, "EffectFlyStartPoint", true) == 0 )
				temp = EffectFlyStartPoint;
			else if( String.Compare( fieldName, "EffectFlySpeed", true) == 0 )
				temp = EffectFlySpeed;
			else if( String.Compare( fieldName, "EffectFlyTime", true) == 0 )
				temp = EffectFlyTime;
			else if( String.Compare( fieldName, "EffectFlyDelay", true) == 0 )
				temp = EffectFlyDelay;
			else if( String.Compare( fieldName, "EffectFlyCombo", true) == 0 )
				temp = EffectFlyCombo;
			else if( String.Compare( fieldName, "EffectFlyEndPoint", true) == 0 )
				temp = EffectFlyEndPoint;
			else if( String.Compare( fieldName, "EffectEndName", true) == 0 )
				temp = EffectEndName;
			else if( String.Compare( fieldName, "EffectEndPoint", true) == 0 )
				temp = EffectEndPoint;
			else if( String.Compare( fieldName, "EffectEndDelay", true) == 0 )
				temp = EffectEndDelay;
			else if( String.Compare( fieldName, "EffectEndDuration", true) == 0 )
				temp = EffectEndDuration;
			else if( String.Compare( fieldName, "HitEffectName", true) == 0 )
				temp = HitEffectName;
			else if( String.Compare( fieldName, "HitEffectPoint", true) == 0 )
				temp = HitEffectPoint;
			else if( String.Compare( fieldName, "HiteffectDuration", true) == 0 )
				temp = HiteffectDuration;
			else if( String.Compare( fieldName, "Type ", true) == 0 )
				temp = Type;
			else if( String.Compare( fieldName, "EffectFlyType", true) == 0 )
				temp = EffectFlyType;
			else if( String.Compare( fieldName, "EffectFlyAngle", true) == 0 )
				temp = EffectFlyAngle;
			else if( String.Compare( fieldName, "EffectTargetType", true) == 0 )
				temp = EffectTargetType;
			else if( String.Compare( fieldName, "EffectTargetNumber", true) == 0 )
				temp = EffectTargetNumber;
			else if( String.Compare( fieldName, "BulletTargetType", true) == 0 )
				temp = BulletTargetType;
			else if( String.Compare( fieldName, "BulletTargetParam", true) == 0 )
				temp = BulletTargetParam;
			else if( String.Compare( fieldName, "AoeType", true) == 0 )
				temp = AoeType;
			else if( String.Compare( fieldName, "TargetType", true) == 0 )
				temp = TargetType;
			else if( String.Compare( fieldName, "RandomLimit", true) == 0 )
				temp = RandomLimit;
			else if( String.Compare( fieldName, "CD", true) == 0 )
				temp = CD;
			else if( String.Compare( fieldName, "StartCDTime", true) == 0 )
				temp = StartCDTime;
			else if( String.Compare( fieldName, "TotalTime", true) == 0 )
				temp = TotalTime;
			else if( String.Compare( fieldName, "Priority", true) == 0 )
				temp = Priority;
			else if( String.Compare( fieldName, "Distance", true) == 0 )
				temp = Distance;
			else if( String.Compare( fieldName, "FindTargetDistance", true) == 0 )
				temp = FindTargetDistance;
			else if( String.Compare( fieldName, "HitType", true) == 0 )
				temp = HitType;
			else if( String.Compare( fieldName, "Buff", true) == 0 )
				temp = Buff;
			else if( String.Compare( fieldName, "Vampire", true) == 0 )
				temp = Vampire;
			else if( String.Compare( fieldName, "EnergyRecovery", true) == 0 )
				temp = EnergyRecovery;
			else if( String.Compare( fieldName, "MagicEnergyRecovery", true) == 0 )
				temp = MagicEnergyRecovery;
			else if( String.Compare( fieldName, "HideHeros", true) == 0 )
				temp = HideHeros;
			else if( String.Compare( fieldName, "MarkTimeDuration", true) == 0 )
				temp = MarkTimeDuration;
			else if( String.Compare( fieldName, "Description", true) == 0 )
				temp = Description;
			else if( String.Compare( fieldName, "Icon", true) == 0 )
				temp = Icon;
			else if( String.Compare( fieldName, "Atlas", true) == 0 )
				temp = Atlas;
			else if( String.Compare( fieldName, "Voice", true) == 0 )
				temp = Voice;
			else if( String.Compare( fieldName, "BeginEffectSound", true) == 0 )
				temp = BeginEffectSound;
			else if( String.Compare( fieldName, "EffectSound", true) == 0 )
				temp = EffectSound;
			else if( String.Compare( fieldName, "EndEffectSound", true) == 0 )
				temp = EndEffectSound;
			else if( String.Compare( fieldName, "HitSound", true) == 0 )
				temp = HitSound;
			else
			{
				// For an unknown name, value becomes default(T) and the result is false. The cast
				// below still succeeds because temp already holds default(T).
				temp = default(T);
				result = false;
			}
			
			// The cast unboxes, so T must match the stored type exactly. GetByFieldName<int>("Id",
			// out v) returns true with v equal to Id, but GetByFieldName<float>("Id", out v)
			// throws inside, lands in the catch and returns false with v = 0.
			try
			{
				value = (T)temp;
			}
			catch( Exception ex)
			{
				value = default(T);
				result = false;
			}
			
			return result;
		}

		//--------------------------------------------
		private static skillEffect CreateFrom(CsvReader csv)
		{
			var item = new skillEffect(csv);
			
			return item;
		}

		//--------------------------------------------
		private static void CreateByLine( CsvReader csv, Action<string[],CsvReader,int> oneLine)
		{
			// rowCount numbers the data records from 1, because GetFieldHeaders has already
			// consumed the header row; the error log reports this count as the line.
			int rowCount = 0;
			
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var headers = csv.GetFieldHeaders();
			
			while( csv.ReadNextRecord())
			{
				rowCount++;
				
				// A failing row, such as a repeated key hitting Dictionary.Add, is logged with its
				// row count and first-column key, then skipped, and reading goes on with the next
				// record. With a repeated key, the earlier row stays in the dictionary.
				try
				{
					oneLine(headers, csv, rowCount);
				}
				catch( Exception e)
				{
					GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);	
				}
			}
			
		}

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			// A null callback returns at once without opening the resource.
			if( null == oneLine)
				return;

			// UseResouce supplies the reader for configName, and this callback hands it to
			// CustomLoader. UseResouce decides whether that happens before CreateByMeta returns.
			ConfigHelper.AutoConfigMgr.UseResouce( configName, reader => {
				CustomLoader( reader, oneLine);
			});
		}

		//--------------------------------------------
		public static void CreateByMeta(Action<string[],CsvReader,int> oneLine)
		{
			CreateByMeta( cfgfilename, oneLine);
		}

		//--------------------------------------------
		public static void CustomLoader( TextReader reader, Action<string[], CsvReader,int> oneLine)
		{			
			// The true argument makes CsvReader treat the first record as headers. Errors outside
			// a single row, such as one while reading the headers, are logged here and swallowed,
			// so callers keep whatever rows were collected before the failure.
			try
			{
				using( var csv = new CsvReader( reader, true))
				{
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine( csv, oneLine);
				}
			}
			catch( Exception e)
			{
				GameDebug.LogException(e);
			}
		}

		public static Dictionary<string, skillEffect> Create(TextReader reader)
		{
			var result = new Dictionary<string, skillEffect>(811);
			CustomLoader( reader,
			    (headers, csv, rowCount) => {
					// Column 0 is the key; CreateFrom parses the rest by position, and a repeated
					// key makes Add throw into CreateByLine's per-row catch.
					string key = csv[0];
					result.Add(key, CreateFrom(csv) );
			});
			return result;
		}
		
		//--------------------------------------------
		public static void Load(TextReader reader)
		{
			// Follows the same once-only rule as the other Load overloads: a reader passed while a
			// table is loaded is never read.
			if( cfgdict == null)
			{
				cfgdict = Create(reader);
				OnDictionaryCreated.DoOnceNull();
			}
		}
		//--------------------------------------------
		private static void CreateOneLine(CsvReader csv, Dictionary<string, skillEffect> dict, Predicate<string> keyPred, Predicate<skillEffect> linePred = null)
		{
			// keyPred is checked before the row is parsed, so rejected rows are never built, while
			// linePred sees the finished item. A null predicate accepts every row.
			string key = csv[0];
			if( null != keyPred)
			{
				if( keyPred(key) == false)
					return;
			}
			
			var item = CreateFrom(csv);
			if( null != linePred)
			{
				if( linePred(item) == false)
					return;
			}
			
			dict.Add(key, item);
		}
		
		//--------------------------------------------
		private static Dictionary<string,skillEffect> CreateByFilter( CsvReader csv, Dictionary<string, skillEffect> dict, Predicate<string> keyPred, Predicate<skillEffect> linePred = null)
		{
			// With neither predicate it returns null rather than an empty dictionary; otherwise
			// rows are read from cfgfilename through CreateByMeta.
			if( null == keyPred && null == linePred)
				return null;
			
			var result = new Dictionary<string, skillEffect>();
			CreateByMeta( (headers, lineCsv, rowCount) => {
				CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			
			return result;
		}

		//--------------------------------------------
		public static Dictionary<string, skillEffect> Create()
		{
			// Fills the dictionary from cfgfilename; the returned dictionary holds only the rows
			// the CreateByMeta callback has added by the time this returns.
			var result = new Dictionary<string, skillEffect>(811);
			CreateByMeta( (headers, csv, rowCount) => {
				string key = csv[0];
				result.Add(key, CreateFrom(csv) );
			});
			
			return result;
		}
		
		//--------------------------------------------
		public static void Load()
		{
			// Called at the start of every lookup, so the first GetByKey, Get, Keys or Values
			// triggers the file read.
			if( cfgdict == null)
			{
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
		}
		
		//--------------------------------------------
		public static Dictionary<string, skillEffect> UnLoad()
		{
			// Hands back the current table, or null if none was loaded, and clears the static
			// reference. The next Load or lookup reads the file again, while the caller can still
			// use the returned dictionary.
			var dict = cfgdict;
			cfgdict = null;
			return dict;
		}

		#region
		/// <summary>
		/// Delegate for LoadAsyn, created on the first call and reused afterwards so later calls do
		/// not build a new lambda.
		/// </summary>
		static Action loadAction;

		//---------------------------------------
		public static void LoadAsyn( Action act)
		{
			if( null == loadAction)
				loadAction = () => Load();
			// Load runs as a non-UI task. In the completion callback, doIfSomething passes
			// whatever the result holds to LogException, and then act runs if one was given.
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) => {
				result.doIfSomething( arg => GameDebug.LogException(arg));
				if( null != act)
					act();
			});
		}

		/// <summary>
		/// Returns null for a null key or a missing key, since TryGetValue leaves v null on a miss;
		/// any exception is logged and also gives null.
		/// </summary>
		public static skillEffect GetByKey(	string key)
		{
		    Load();

			try
			{
				if( key == null) return null;
				skillEffect v;
				cfgdict.TryGetValue(key, out v);
				return v;
			}
			catch( Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
			
		}
		//--------------------------------------------
		public static IEnumerable<KeyValuePair<string, skillEffect>> Get( Predicate<KeyValuePair<string, skillEffect>> match)
		{
			// Loads if needed and returns the entries that match accepts, through the Filter
			// extension. Exceptions are logged and give null, so callers must handle a null
			// result.
			Load();
			try
			{
				return cfgdict.Filter( match);
			}
			catch( Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}
		
		//--------------------------------------------
		public static IEnumerable<string> Keys()
		{
			Load();
			try
			{
				// Returns the dictionary's own live key collection, not a copy, so it keeps
				// showing the old dictionary after UnLoad.
				return cfgdict.Keys;
			}
			catch( Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}
		
		//--------------------------------------------
		public static IEnumerable<skillEffect> Values()
		{
			Load();
			try
			{
				// Like Keys, this is the dictionary's live value collection rather than a
				// snapshot.
				return cfgdict.Values;
			}
			catch( Exception e)
			{
				GameDebug.LogException(e);
				return null;
			}
		}
		#endregion
	}
}
