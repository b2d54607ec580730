/*
 * Holds one read-only battle-stage configuration row per key: camera start and pose, boss and
 * camera-lock flags, offset, boundary and music. Rows are built either from CSV text read with the
 * LumenWorks CsvReader or from ConfigHelper.Adapter sources. Each Load overload fills the shared
 * static dictionary only while it is still null, then calls OnDictionaryCreated.DoOnceNull.
 * GetByKey, Get, Keys and Values call Load first, so the default CSV file is read lazily on first
 * access, and UnLoad hands back the dictionary and clears it so the next lookup reloads.
 * battlestageController forwards the ConfigController load, unload, name and CreateByMeta calls to
 * these static methods.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace CONFIG_battle {
public partial class stage
: Common.MachineBase
{
	#region 定义
	/// <summary>
	/// Resource name that the parameterless CreateByMeta passes to
	/// ConfigHelper.AutoConfigMgr.UseResouce; the controller also reports it as its name.
	/// </summary>
	public const string cfgfilename = "Assets/Config/battle/stage.csv";

	public readonly string Id;
	public readonly  float enterStartPosX; 
	public readonly  float camStartPosX;
	public readonly  int fov;
	public readonly  float camPosX;
	public readonly  float camPosY;
	public readonly  float camPosZ;
	public readonly  float camRotateX;
	public readonly  float camRotateY;
	public readonly  float camRotateZ;
	public readonly  int BossBattle; 
	public readonly  int LockCamera; 
	public readonly  float BattleOffset;
	public readonly  float fightBoundary;
	public readonly string BGM;

	/// <summary>
	/// Shared cache keyed by each row's first column; null means not loaded, which every Load
	/// overload checks before building it.
	/// </summary>
	static Dictionary<string, stage> cfgdict;
	#endregion

	/// <summary>
	/// Reads cells by fixed position: index 0 is the key and index 1 is Remarks, and neither is
	/// stored; indexes 2 to 16 follow the order of Headers, so the CSV column order must match that
	/// list.
	/// </summary>
	private stage(LumenWorks.Framework.IO.Csv.CsvReader csv) {
		Id = csv[2];
		// float.TryParse and int.TryParse set the field to 0 when the cell is null, empty or not a
		// number, so a bad cell yields zero instead of an exception.
		float.TryParse(csv[3], out enterStartPosX);		
		float.TryParse(csv[4], out camStartPosX);
		int.TryParse(csv[5], out fov);
		float.TryParse(csv[6], out camPosX);
		float.TryParse(csv[7], out camPosY);
		float.TryParse(csv[8], out camPosZ);
		float.TryParse(csv[9], out camRotateX);
		float.TryParse(csv[10], out camRotateY);
		float.TryParse(csv[11], out camRotateZ);
		int.TryParse(csv[12], out BossBattle);		
		int.TryParse(csv[13], out LockCamera);
		float.TryParse(csv[14], out BattleOffset);
		float.TryParse(csv[15], out fightBoundary);
		BGM = csv[16];
		// Runs after every field is set, in both constructors.
		WhenConstructed();
	}
	
	/// <summary>
	/// Looks each field up by its header name instead of by column position, so this path does not
	/// depend on column order.
	/// </summary>
	public stage(ConfigHelper.Adapter adapter) {
		var headers = Headers;
		Id = adapter.getFieldValue(headers[2]);
		adapter.tryGetFieldValue(headers[3], out enterStartPosX);
		adapter.tryGetFieldValue(headers[4], out camStartPosX);
		adapter.tryGetFieldValue(headers[5], out fov);
		adapter.tryGetFieldValue(headers[6], out camPosX);
		adapter.tryGetFieldValue(headers[7], out camPosY);
		adapter.tryGetFieldValue(headers[8], out camPosZ);
		adapter.tryGetFieldValue(headers[9], out camRotateX);
		adapter.tryGetFieldValue(headers[10], out camRotateY);
		adapter.tryGetFieldValue(headers[11], out camRotateZ);
		adapter.tryGetFieldValue(headers[12], out BossBattle);
		adapter.tryGetFieldValue(headers[13], out LockCamera);
		adapter.tryGetFieldValue(headers[14], out BattleOffset);
		adapter.tryGetFieldValue(headers[15], out fightBoundary);
		BGM = adapter.getFieldValue(headers[16]);
		WhenConstructed();
	}
	/// <summary>
	/// Builds a new array on every access, so a caller that changes the returned array does not
	/// affect later reads.
	/// </summary>
	public static string[] Headers {get{
	  string[] headers = {"key","Remarks","Id","enterStartPosX","camStartPosX","fov","camPosX","camPosY","camPosZ","camRotateX","camRotateY","camRotateZ","BossBattle","LockCamera","BattleOffset","fightBoundary","BGM"};
	  return headers;
	}}
	
	/// <summary>
	/// Does nothing when the cache is already filled, whichever overload filled it.
	/// </summary>
	public static void Load(IEnumerable<ConfigHelper.Adapter> sources) {
		if(cfgdict == null) {
			cfgdict = Create(sources);
			OnDictionaryCreated.DoOnceNull();
		}
	}
	
	/// <summary>
	/// Adds one entry per adapter, keyed by its "key" field; Dictionary.Add throws on a duplicate
	/// key, and nothing here catches it, so the whole build fails.
	/// </summary>
	public static Dictionary<string, stage> Create(IEnumerable<ConfigHelper.Adapter> sources) {
		var dictresult = new Dictionary<string, stage>();
		foreach(var e in sources) {
			var key = e.getFieldValue("key");
			dictresult.Add(key, new stage(e));
		}
		return dictresult;
	}


	/// <summary>
	/// Matches the name case-insensitively, so "FOV" returns fov. The boxed value is then cast to
	/// T, which must be the field's exact type: GetByFieldName&lt;double&gt;("camPosX", out v)
	/// returns false because a boxed float cannot be unboxed as double.
	/// </summary>
	public bool GetByFieldName<T>(string fieldName, out T value) {
		object vv;
		var result = true;
		if (String.Compare(fieldName, "Id", true) == 0)		{
			vv = Id;
		} else if( String.Compare(fieldName, "enterStartPosX", true) == 0) {
			vv = enterStartPosX;
		} else if( String.Compare(fieldName, "camStartPosX", true) == 0) {
			vv = camStartPosX;
		} else if( String.Compare(fieldName, "fov", true) == 0) {
			vv = fov;
		} else if( String.Compare(fieldName, "camPosX", true) == 0) {
			vv = camPosX;
		} else if( String.Compare(fieldName, "camPosY", true) == 0) {
			vv = camPosY;
		} else if( String.Compare(fieldName, "camPosZ", true) == 0) {
			vv = camPosZ;
		} else if( String.Compare(fieldName, "camRotateX", true) == 0) {
			vv = camRotateX;
		} else if( String.Compare(fieldName, "camRotateY", true) == 0) {
			vv = camRotateY;
		} else if( String.Compare(fieldName, "camRotateZ", true) == 0) {
			vv = camRotateZ;
		} else if( String.Compare(fieldName, "BossBattle", true) == 0) {
			vv = BossBattle;
		} else if( String.Compare(fieldName, "LockCamera", true) == 0) {
			vv = LockCamera;
		} else if( String.Compare(fieldName, "BattleOffset", true) == 0) {
			vv = BattleOffset;
		} else if( String.Compare(fieldName, "fightBoundary", true) == 0) {
			vv = fightBoundary;
		} else if( String.Compare(fieldName, "BGM", true) == 0) {
			vv = BGM;
		} else {
			// An unknown name returns false with default(T); the cast below then succeeds on that
			// default.
			vv = default(T);
			result = false;
		}
		try {
			value = (T)vv;
		} catch(Exception) {
			value = default(T);
			result = false;
		}
		return result;		
	}

	static stage CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv) {
		return new stage(csv);
	}

	/// <summary>
	/// Counts data rows from 1 after the header row. An exception from the callback on one row is
	/// logged with that row number and csv[0], and reading continues with the next row.
	/// </summary>
	static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[]/*headers*/, LumenWorks.Framework.IO.Csv.CsvReader/*csv*/, int/*row lineCount*/> oneLine)
	{
		int rowCount = 0;
		// Short rows give null for the missing cells instead of throwing, and TryParse turns those
		// nulls into 0.
		csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
		var headers = csv.GetFieldHeaders();			
		while (csv.ReadNextRecord())
		{
			rowCount++;
			try {
				oneLine(headers, csv, rowCount);
			} catch(Exception e) {
				GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);
			}
		}	
	}
	/// <summary>
	/// Returns without loading anything when oneLine is null; otherwise the named resource's reader
	/// is passed to CustomLoader.
	/// </summary>
	public static void CreateByMeta(string configName, Action<string[]/*headers*/, LumenWorks.Framework.IO.Csv.CsvReader/*csv*/, int/*row lineCount*/> oneLine) {
		if(oneLine == null) return;
		ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader)=>CustomLoader(reader, oneLine));
	}
	
	public static void CreateByMeta(Action<string[]/*headers*/, LumenWorks.Framework.IO.Csv.CsvReader/*csv*/, int/*row lineCount*/> oneLine) {
		CreateByMeta(cfgfilename, oneLine);
	}

	/// <summary>
	/// The true argument makes the reader take the first line as headers. Any exception escaping
	/// the row loop, such as a read failure, is logged and swallowed, so callers keep whatever rows
	/// were added before it.
	/// </summary>
	public static void CustomLoader(TextReader reader, Action<string[]/*headers*/, LumenWorks.Framework.IO.Csv.CsvReader/*csv*/, int/*row lineCount*/> oneLine) {
		try{
			using (var csv2 = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true))
			{
				csv2.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
				CreateByLine(csv2, (integer, csv, rowCount) => { oneLine(integer, csv, rowCount); });
			}
		} catch(Exception e) {
			GameDebug.LogException(e);
		}
	}
	
	/// <summary>
	/// With a duplicate key, Add throws inside the row callback and CreateByLine logs it, so the
	/// first row with that key is kept and the later one is dropped.
	/// </summary>
	public static Dictionary<string, stage> Create(TextReader reader) {
		var result = new Dictionary<string, stage>(1021);
		CustomLoader(reader, (headers, csv, rowCount)=>{
			var key = csv[0];
			result.Add(key, CreateFrom(csv));
			});
		return result;
	}
	
	public static void Load(TextReader reader) {
		if(cfgdict == null) {
			cfgdict = Create(reader);
			OnDictionaryCreated.DoOnceNull();
		}
	}
	
	/// <summary>
	/// keyPred filters by key before the row object is built and linePred filters the built row;
	/// only a row that passes both is added.
	/// </summary>
	static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, stage> dict, Predicate<string> keyPred, Predicate<stage> linePred = null) {
		string key = csv[0];
		if(keyPred != null && !keyPred(key)) return;
		var one = CreateFrom(csv);
		if(linePred != null && !linePred(one)) return;
		dict.Add(key, one);
	}	

	/// <summary>
	/// Returns null when neither filter is given; otherwise it reads the default config file and
	/// keeps the rows that pass.
	/// </summary>
	static Dictionary<string, stage> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, stage> dict, Predicate<string> keyPred, Predicate<stage> linePred = null) {
		if(keyPred == null && linePred == null) return null;
		var result = new Dictionary<string, stage>();
		CreateByMeta((headers, lineCsv, rowCount)=>{ CreateOneLine(lineCsv, result, keyPred, linePred);});
		return result;
	}

	/// <summary>
	/// Reads the default cfgfilename resource, with the same duplicate-key handling as
	/// Create(TextReader).
	/// </summary>
	public static Dictionary<string, stage> Create() {
		var result = new Dictionary<string, stage>(1021);
		CreateByMeta((headers, csv, rowCount)=>{
			var key = csv[0];
			result.Add(key, CreateFrom(csv));
			});
		return result;
	}
	
	public static void Load() {
		if(cfgdict == null) {
			cfgdict = Create();
			OnDictionaryCreated.DoOnceNull();
		}
	}

	/// <summary>
	/// Returns the old cache, possibly null, and clears the field so the next Load or lookup builds
	/// a fresh one.
	/// </summary>
	public static Dictionary<string, stage> UnLoad() {
		var result = cfgdict;
		cfgdict = default(Dictionary<string, stage>);
		return result;
	}
	
	/// <summary>
	/// Created on the first LoadAsyn call and reused afterwards.
	/// </summary>
	static Action loadAction;
	/// <summary>
	/// Runs Load through RunNonUITask; the completion callback logs through result.doIfSomething,
	/// then calls act when it is not null.
	/// </summary>
	public static void LoadAsyn(Action act) {
		if(loadAction == null) loadAction = () => Load();
		MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, ( result)=>{
			result.doIfSomething((arg)=>{ GameDebug.LogException(arg); });
			if(act != null) act();
			});			
		}

	/// <summary>
	/// Loads on first use; returns null for a null key or a key not in the table.
	/// </summary>
	public static stage GetByKey(string key) {
		Load();
		try {
			if(key == null) return null;
			stage result;
			cfgdict.TryGetValue(key, out result);
			return result;
		} catch(Exception e) { GameDebug.LogException(e); }
		return null;
	}
	
	/// <summary>
	/// If filtering throws, the exception is logged and null is returned.
	/// </summary>
	public static IEnumerable<KeyValuePair<string, stage>> Get(Predicate<KeyValuePair<string, stage>> match) {
		Load();
		try {
			return cfgdict.Filter(match);
		} catch(Exception e) { GameDebug.LogException(e); }
		return null;
	} 
	
	/// <summary>
	/// Dictionary.Keys is a live view of the cache at the time of the call, not a copy.
	/// </summary>
	public static IEnumerable<string> Keys() {
		Load();
		try {
			return cfgdict.Keys;
		} catch(Exception e) { GameDebug.LogException(e); }
		return null;
	}
	
	public static IEnumerable<stage> Values() {
		Load();
		try {
			return cfgdict.Values;
		} catch(Exception e) { GameDebug.LogException(e); }
		return null;
	}				
}
}
namespace ConfigHelper {
/// <summary>
/// Lets generic config code load, unload and stream this table through ConfigController without
/// referring to the stage type.
/// </summary>
class battlestageController : ConfigController {
	
	public override void Load() {
		CONFIG_battle.stage.Load();
	}
	
	public override void UnLoad() {
		CONFIG_battle.stage.UnLoad();
	}
	
	public override string name { get { return CONFIG_battle.stage.cfgfilename; } }
	
	public override void CreateByMeta(string configName, Action<string[]/*headers*/, LumenWorks.Framework.IO.Csv.CsvReader/*csv*/, int/*row lineCount*/> oneLine) {
		CONFIG_battle.stage.CreateByMeta(configName, oneLine);
	}
}

}
