/*
 * Loads a CSV table of permission-system prompt rows (tip text, button label, linked ViewID) into
 * a static dictionary keyed by string, and answers lookups from it. Rows come from a CSV
 * TextReader, from the configured resource through CreateByMeta, or from Adapter rows, and each
 * path builds instances into a fresh dictionary. Load stores that dictionary in cfgdict only while
 * cfgdict is still null. Every lookup calls Load first, so the table is built on first access, and
 * UnLoad clears it so the next access rebuilds it. The ConfigHelper controller at the end forwards
 * the config manager's load, unload and parse calls to these statics.
 */
namespace CONFIG_Privilege{
using System.Collections;
using System.Collections.Generic;
using Common;

    using System;
    using LumenWorks.Framework.IO.Csv;
    using ConfigHelper;
    using System.IO;

public class privilegeCommonTips : Common.MachineBase
{
	/// <summary>
	/// The parameterless CreateByMeta and Load paths read this resource name, and the controller's
	/// name property returns the same string, so the two must change together.
	/// </summary>
	public const string cfgfilename = "Assets/Config/Privilege/privilegeCommonTips.csv";
		/// <summary>
    /// 权限系统通用提示
    /// key
    /// </summary>
    public readonly string	key;
    		/// <summary>
    /// 权限系统通用提示
    /// 提示语
    /// </summary>
    public readonly string	tip;
    		/// <summary>
    /// 权限系统通用提示
    /// 按钮文字
    /// </summary>
    public readonly string	btnlabel;
    		/// <summary>
    /// 权限系统通用提示
    /// 关联界面id
    /// </summary>
    public readonly ViewID	viewID;
	
	#region config data table
	/// <summary>
	/// This is the shared table for all static lookups. Null means not loaded; Load tests for that
	/// and UnLoad restores it.
	/// </summary>
	static System.Collections.Generic.Dictionary<string, privilegeCommonTips> cfgdict = null;

	#endregion config data

	#region construct
	/// <summary>
	/// Fields are read by column position, not by header name. Column 0 is key and column 1
	/// (Remarks) is skipped, then tip, btnlabel and viewID sit at 2, 3 and 4, matching the order in
	/// Headers. A viewID cell that is empty or is not a ViewID member name makes Enum.Parse throw,
	/// and CreateByLine catches that, so the row is logged and left out.
	/// </summary>
	private privilegeCommonTips(CsvReader csv)
	{
		
		key = csv[0];
		tip = csv[2];
		btnlabel = csv[3];
		viewID = (ViewID)Enum.Parse(typeof(ViewID), csv[4]);
		WhenConstructed();
	}

    public privilegeCommonTips(ConfigHelper.Adapter adapter) 
    {
		var headers = CONFIG_Privilege.privilegeCommonTips.Headers;

		key = adapter.getFieldValue(headers[0]);
		tip = adapter.getFieldValue(headers[2]);
		btnlabel = adapter.getFieldValue(headers[3]);
		viewID = adapter.getFieldValue<ViewID>(headers[4]);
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
	            "key","Remarks","tip","btnlabel","viewID",
	            };
	    }
	}

    

    /// <summary>
    /// Returns at once if a table is already loaded. A duplicate key in sources makes
    /// Dictionary.Add throw out of Create, which leaves cfgdict null.
    /// </summary>
    public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
    {
        if (null != cfgdict) return;

        cfgdict = Create(sources);

        OnDictionaryCreated.DoOnceNull();
    }

    public static System.Collections.Generic.Dictionary<string, privilegeCommonTips> Create(IEnumerable<ConfigHelper.Adapter> sources)
    {
        var dict = new System.Collections.Generic.Dictionary<string, privilegeCommonTips>();
        foreach(var row in sources)
        {
            var key = row.getFieldValue("key");
            dict.Add(key, new privilegeCommonTips(row)) ;
        }
        return dict;
    }

    /// <summary>
    /// Matches fieldName against the four stored fields without regard to case. It returns false
    /// with default(T) for an unknown name, and also when the value cannot be cast to T: asking for
    /// "tip" with T = int throws InvalidCastException inside the try, which is caught.
    /// </summary>
    public bool GetByFieldName<T>(string fieldName, out T value)
    {
        object result;
        var ret = true;
        if (string.Compare(fieldName, "key", true) == 0)
        {
            result = key;
        }
		else if (string.Compare(fieldName, "tip", true) == 0)
        {
            result = tip;
        }
		else if (string.Compare(fieldName, "btnlabel", true) == 0)
        {
            result = btnlabel;
        }
		else if (string.Compare(fieldName, "viewID", true) == 0)
        {
            result = viewID;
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
    privilegeCommonTips CreateFrom(CsvReader csv)
    {
		return new privilegeCommonTips(csv);
    }
    
    private static
    void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
    {
        // Data rows are counted from 1, because GetFieldHeaders has already taken the header line.
        var rowCount = 0;
        // When a row is short, its missing trailing columns read as null instead of throwing on
        // access.
        csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
        var headers = csv.GetFieldHeaders();
        while (csv.ReadNextRecord())
        {
            rowCount++;
            // The catch is per row, so a bad row (an unparsable enum, or a duplicate key in
            // Dictionary.Add) is logged with its row number and key, and reading goes on with the
            // next row.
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
        // This outer catch covers failures outside the per-row handler, such as reading the
        // headers. Rows already added before such a failure stay in the caller's dictionary.
        try
        {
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
    System.Collections.Generic.Dictionary<string, privilegeCommonTips> Create( TextReader reader )
    {
        // The capacity of 7 only sets the initial size. For a duplicated key the first row wins,
        // and later rows are logged and dropped.
        var result = new System.Collections.Generic.Dictionary<string, privilegeCommonTips>(7);
        CustomLoader(reader, (headers, csv, rowCount) =>
            {
				var key = csv[0];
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

    private static void CreateOneLine (CsvReader csv, System.Collections.Generic.Dictionary<string, privilegeCommonTips> dict, Predicate<string> keyPred, Predicate<privilegeCommonTips> linePred = null)
    {
        string key;
		key = csv[0];
		// The key predicate runs before the row is constructed, so rejected keys are never parsed.
		// The line predicate sees the built object.
		if ( keyPred != null &&  !keyPred(key)) return;
		var line = CreateFrom(csv);
		if (null != linePred && !linePred(line)) return;
		dict.Add(key, line);
    }

    static System.Collections.Generic.Dictionary<string, privilegeCommonTips> CreateByFilter (CsvReader csv, System.Collections.Generic.Dictionary<string, privilegeCommonTips> dict, Predicate<string> keyPred, Predicate<privilegeCommonTips> linePred = null)
    {
        if (keyPred == null && linePred == null) return null;
        var result = new System.Collections.Generic.Dictionary<string, privilegeCommonTips>();
        CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine( lineCsv, result, keyPred,linePred);
            });
        return result;
    }

    public static 
    System.Collections.Generic.Dictionary<string, privilegeCommonTips> Create()
    {
        var result = new System.Collections.Generic.Dictionary<string, privilegeCommonTips>(7);
        CreateByMeta((headers, csv, rowCount) =>
            {
				var key = csv[0];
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
	/// Returns the old table, which may be null, and resets cfgdict so the next lookup reloads from
	/// the resource.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, privilegeCommonTips> UnLoad()
	{
		var dict = cfgdict;
		cfgdict = null;
		return dict;
	}

    static Action loadAction = null;

    public static
    void LoadAsyn(Action act )
    {
        if(null == loadAction)
        {
            loadAction = () =>
                {
                    Load();
                };
        }

        // Runs Load through RunNonUITask. The completion callback logs whatever the result carries
        // through doIfSomething, then calls act whether or not loading succeeded.
        MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result =>
            {
                result.doIfSomething(arg =>
                    {
                        GameDebug.LogException(arg);
                    });

                if (null != act) act();
            });
    }
    #endregion load Config

    public static 
        privilegeCommonTips  GetByKey(string key)
    {
        Load();
        try
        {
            // Dictionary keys cannot be null, so a null key is answered here. An absent key leaves
            // result null through TryGetValue.
            if (null == key) return null;

            privilegeCommonTips result;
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
        IEnumerable< System.Collections.Generic.KeyValuePair<string, privilegeCommonTips> > Get(System.Predicate<System.Collections.Generic.KeyValuePair<string, privilegeCommonTips>> match )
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
        IEnumerable<string> Keys()
    {
        Load();
        try
        {
            return cfgdict.Keys;
        }
        catch(Exception e)
        {
            GameDebug.LogException(e);
            return null;
        }
    }
    
    public static
        IEnumerable< privilegeCommonTips > Values()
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

    /// <summary>
    /// key must not be null, because ToLower runs before any check. For example, "VIP3_Buy" becomes
    /// "vip3_buy", contains "vip" at index 0, and so looks up "vip*", while "Shop" looks up "shop".
    /// Dictionary lookup is case-sensitive, so rows reached this way need lowercase keys in the
    /// CSV.
    /// </summary>
    public static
        privilegeCommonTips GetByKeyStr(string key)
    {
        key = key.ToLower();
        var defaultKey = key;
    	var index = key.IndexOf("vip");
    	if(index >= 0)
    	{
    		defaultKey = "vip*";
    	}
    	return GetByKey(defaultKey);
    }
}
}


namespace ConfigHelper{
using System;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;

/// <summary>
/// Connects this table to ConfigController, and each override forwards to the static member of the
/// same name. The name property must stay equal to cfgfilename.
/// </summary>
internal class PrivilegeprivilegeCommonTipsController : ConfigController
{
    public PrivilegeprivilegeCommonTipsController()
    {
    }
    public override void Load()
    {
		CONFIG_Privilege.privilegeCommonTips.Load();
    }
    public override void UnLoad()
    {
		CONFIG_Privilege.privilegeCommonTips.UnLoad();
    }

    public override string name
    {
		get
		{
			return "Assets/Config/Privilege/privilegeCommonTips.csv";
		}
    }

    public  override
        void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
    {
        CONFIG_Privilege.privilegeCommonTips.CreateByMeta(configName, oneLine);
    }
}


}
