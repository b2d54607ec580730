/*
 * Loads the PVE privilege table from CSV into a static dictionary keyed by the PvePrivilegeNames
 * enum. Each row holds three prompt strings: for buying, for lacking the privilege, and for
 * enabling it. The loading paths match the string-keyed tip table above: a TextReader, the
 * configured resource through CreateByMeta, or Adapter rows, each filling a fresh dictionary that
 * Load keeps only while cfgdict is null. Here the key is parsed from the first column as an enum
 * member name, so a row with an unknown name is rejected during loading, not at lookup. GetByKey
 * and the other lookups load on demand, UnLoad resets the table, and the trailing controller
 * forwards the config manager's calls.
 */
namespace CONFIG_Privilege{
using System.Collections;
using System.Collections.Generic;
using Common;

    using System;
    using LumenWorks.Framework.IO.Csv;
    using ConfigHelper;
    using System.IO;

public class pvePrivilegeProperties : Common.MachineBase, IPrivilegeProperty
{
	public const string cfgfilename = "Assets/Config/Privilege/pvePrivilegeProperties.csv";
		/// <summary>
    /// PVE权限属性
    /// 权限名称
    /// </summary>
    public readonly Privilege.PvePrivilegeNames	name;
    		/// <summary>
    /// PVE权限属性
    /// 购买界面提示
    /// </summary>
    public readonly string	buyTip;
    		/// <summary>
    /// PVE权限属性
    /// 无权限提示
    /// </summary>
    public readonly string	nomoreTip;
    		/// <summary>
    /// PVE权限属性
    /// 开启界面提示
    /// </summary>
    public readonly string	enableTip;
	/// <summary>
	/// These accessors return the tip columns as read. On the CSV path a tip is null when its row
	/// lacked that column.
	/// </summary>
	public string getBuyTip()
	{
		return buyTip;
	} 
	public string getNomoreTip()
	{
		return nomoreTip;
	} 
	public string getEnableTip()
	{
		return enableTip;
	} 
	#region config data table
	/// <summary>
	/// Because the table is keyed by the enum, each PvePrivilegeNames member has at most one row.
	/// </summary>
	static System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> cfgdict = null;

	#endregion config data

	#region construct
	/// <summary>
	/// Column 0 must be an exact, case-sensitive enum member name for Enum.Parse. Columns 1
	/// (Remarks) and 2 (threshold) are not stored, and the three tips are read from columns 3, 4
	/// and 5, matching their positions in Headers.
	/// </summary>
	private pvePrivilegeProperties(CsvReader csv)
	{
		
		name = (Privilege.PvePrivilegeNames)Enum.Parse(typeof(Privilege.PvePrivilegeNames), csv[0]);
		buyTip = csv[3];
		nomoreTip = csv[4];
		enableTip = csv[5];
		WhenConstructed();
	}

    public pvePrivilegeProperties(ConfigHelper.Adapter adapter) 
    {
		var headers = CONFIG_Privilege.pvePrivilegeProperties.Headers;

		name = adapter.getFieldValue<Privilege.PvePrivilegeNames>(headers[0]);
		buyTip = adapter.getFieldValue(headers[3]);
		nomoreTip = adapter.getFieldValue(headers[4]);
		enableTip = adapter.getFieldValue(headers[5]);
		WhenConstructed();
    }
    #endregion construct

	#region operation about progress

	public static string[] Headers
	{
	    get
	    {
	        return new string[]
	            {
	            "name","Remarks","threshold","buyTip","nomoreTip","enableTip",
	            };
	    }
	}

    

    /// <summary>
    /// Returns at once if a table exists. A repeated enum key in sources throws from
    /// Dictionary.Add, which is not caught here, and leaves cfgdict null.
    /// </summary>
    public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
    {
        if (null != cfgdict) return;

        cfgdict = Create(sources);

        OnDictionaryCreated.DoOnceNull();
    }

    public static System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> Create(IEnumerable<ConfigHelper.Adapter> sources)
    {
        var dict = new System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties>();
        foreach(var row in sources)
        {
            // This adapter path reads its key from the same field as the constructor, Headers[0].
            var key = row.getFieldValue<Privilege.PvePrivilegeNames>(Headers[0]);
            dict.Add(key, new pvePrivilegeProperties(row)) ;
        }
        return dict;
    }

    /// <summary>
    /// Field names match without regard to case. For "name" the boxed enum casts to
    /// PvePrivilegeNames or object, while asking for it as a string throws InvalidCastException,
    /// which is caught and reported as false with default(T).
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
        object result;
        var ret = true;
        if (string.Compare(fieldName, "name", true) == 0)
        {
            result = name;
        }
		else if (string.Compare(fieldName, "buyTip", true) == 0)
        {
            result = buyTip;
        }
		else if (string.Compare(fieldName, "nomoreTip", true) == 0)
        {
            result = nomoreTip;
        }
		else if (string.Compare(fieldName, "enableTip", true) == 0)
        {
            result = enableTip;
        }
        else 
        {
            result = default(T);
            ret = false;
        }

        try
        {
            value = (T)result;
        }
        catch (Exception)
        {
            value = default(T);
            ret = false;
        }

        return ret;
    }

    #endregion operation about progress

    #region load Config

    private static
    pvePrivilegeProperties CreateFrom(CsvReader csv)
    {
		return new pvePrivilegeProperties(csv);
    }
    
    private static
    void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
    {
        // The counter starts at 1 for the first data line, after GetFieldHeaders has consumed the
        // header.
        var rowCount = 0;
        csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
        var headers = csv.GetFieldHeaders();
        while (csv.ReadNextRecord())
        {
            rowCount++;
            // A throwing row is logged with its row number and first cell and then skipped, so one
            // bad row does not stop the remaining rows from loading.
            try
            {
                oneLine(headers, csv, rowCount);
            }
			catch (Exception e)
			{
				GameDebug.LogException(e, "key name={1}, line = {0}", rowCount, csv[0]);
			}
        }
    }

    public static 
    void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
    {
        if (null == oneLine) return;

        ConfigHelper.AutoConfigMgr.UseResouce(configName, (TextReader reader) =>
        {
            CustomLoader( reader, oneLine );
        });
    }

    public static 
    void CreateByMeta(Action<string[], CsvReader, int> oneLine)
    {
        CreateByMeta( cfgfilename, oneLine);
    }

    public static
    void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
    {
        try
        {
            // Passing true makes the reader treat the first line as headers, which CreateByLine
            // relies on.
            using (var csv = new CsvReader(reader, true))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                CreateByLine(csv, oneLine);
            }
        }
		catch (Exception e)
		{
			GameDebug.LogException(e);
		}
    }

    public static
    System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> Create( TextReader reader )
    {
        // The capacity of 15 is only an initial size. The key is parsed separately from the
        // constructor's own parse of the same cell, so both see csv[0].
        var result = new System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties>(15);
        CustomLoader(reader, (headers, csv, rowCount) =>
            {
				// Parsing the key before CreateFrom means an unknown name throws before any object
				// is built. A second row naming the same member throws in Add and is dropped, so
				// the first row is kept.
				var key = (Privilege.PvePrivilegeNames)Enum.Parse(typeof(Privilege.PvePrivilegeNames), csv[0]);
				result.Add(key, CreateFrom(csv));
            });

        return result;
    }

    public static
    void Load(TextReader reader)
    {
        if (null != cfgdict) return;

        cfgdict = Create(reader);

        OnDictionaryCreated.DoOnceNull();
    }

    private static void CreateOneLine (CsvReader csv, System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> dict, Predicate<Privilege.PvePrivilegeNames> keyPred, Predicate<pvePrivilegeProperties> linePred = null)
    {
        Privilege.PvePrivilegeNames key;
		key = (Privilege.PvePrivilegeNames)Enum.Parse(typeof(Privilege.PvePrivilegeNames), csv[0]);
		// Rows whose key the predicate rejects return before the tips are read. Rows the line
		// predicate rejects are built and then discarded.
		if ( keyPred != null &&  !keyPred(key)) return;
		var line = CreateFrom(csv);
		if (null != linePred && !linePred(line)) return;
		dict.Add(key, line);
    }

    static System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> CreateByFilter (CsvReader csv, System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> dict, Predicate<Privilege.PvePrivilegeNames> keyPred, Predicate<pvePrivilegeProperties> linePred = null)
    {
        // With neither predicate there is nothing to filter, so null is returned instead of a
        // dictionary.
        if (keyPred == null && linePred == null) return null;
        var result = new System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties>();
        CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine( lineCsv, result, keyPred,linePred);
            });
        return result;
    }

    public static 
    System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> Create()
    {
        var result = new System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties>(15);
        CreateByMeta((headers, csv, rowCount) =>
            {
				var key = (Privilege.PvePrivilegeNames)Enum.Parse(typeof(Privilege.PvePrivilegeNames), csv[0]);
				result.Add(key, CreateFrom(csv));
            });

        return result;
    }

    public static
    void Load()
    {
        if (null != cfgdict) return;

        cfgdict = Create();

        OnDictionaryCreated.DoOnceNull();
    }

	/// <summary>
	/// Hands back the current table, or null if none was loaded, and clears cfgdict so the next
	/// access reloads.
	/// </summary>
	public static System.Collections.Generic.Dictionary<Privilege.PvePrivilegeNames, pvePrivilegeProperties> UnLoad()
	{
		var dict = cfgdict;
		cfgdict = null;
		return dict;
	}

    static Action loadAction = null;

    public static
    void LoadAsyn(Action act )
    {
        // The delegate is created once and reused by every later LoadAsyn call.
        if(null == loadAction)
        {
            loadAction = () =>
                {
                    Load();
                };
        }

        MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
            {
                result.doIfSomething(arg =>
                    {
                        GameDebug.LogException(arg);
                    });

                // act runs after the background load even if it failed, so callers cannot assume
                // the table is filled.
                if (null != act) act();
            });
    }
    #endregion load Config

    public static 
        pvePrivilegeProperties  GetByKey(Privilege.PvePrivilegeNames key)
    {
        // Builds the table on first use. Later calls skip the work because cfgdict is then
        // non-null.
        Load();
        try
        {
            pvePrivilegeProperties result;
            // An enum key cannot be null, so no null check is needed. A member with no row in the
            // CSV yields null.
            cfgdict.TryGetValue(key, out result);
            return result;
        }
        catch(Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }
    }
    
    public static 
        IEnumerable< System.Collections.Generic.KeyValuePair<Privilege.PvePrivilegeNames, pvePrivilegeProperties> > Get(System.Predicate<System.Collections.Generic.KeyValuePair<Privilege.PvePrivilegeNames, pvePrivilegeProperties>> match )
    {
        Load();
        try
        {
            return cfgdict.Filter(match);
        }
        catch(Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }
    }

    public static
        IEnumerable<Privilege.PvePrivilegeNames> Keys()
    {
        Load();
        try
        {
            // This returns the dictionary's live key view, so after UnLoad and a reload it still
            // reflects the old table.
            return cfgdict.Keys;
        }
        catch(Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }
    }
    
    public static
        IEnumerable< pvePrivilegeProperties > Values()
    {
        Load();
        try
        {
            return cfgdict.Values;
        }
        catch(Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }
    }
}
}


namespace ConfigHelper{
using System;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;

/// <summary>
/// Forwards Load, UnLoad and CreateByMeta to the static members of pvePrivilegeProperties. The name
/// property repeats cfgfilename and must match it.
/// </summary>
internal class PrivilegepvePrivilegePropertiesController : ConfigController
{
    public PrivilegepvePrivilegePropertiesController()
    {
    }
    public override void Load()
    {
		CONFIG_Privilege.pvePrivilegeProperties.Load();
    }
    public override void UnLoad()
    {
		CONFIG_Privilege.pvePrivilegeProperties.UnLoad();
    }

    public override string name
    {
		get
		{
			return "Assets/Config/Privilege/pvePrivilegeProperties.csv";
		}
    }

    public  override
        void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
    {
        CONFIG_Privilege.pvePrivilegeProperties.CreateByMeta(configName, oneLine);
    }
}
}
