/*
 * Loads CSV config tables into dictionaries, either of typed rows built by BeanCopyUtil.fromCsv or
 * of raw lines. Text in NetMsg_Config.ServerConfigDic, keyed by file name, is preferred over the
 * packaged TextAsset. When server text is used, an action is registered through
 * NetMsg_Config.AddAction that rebuilds the same dictionary object in place, so callers holding
 * the returned reference see later updates. Files are read without the reader's header option.
 * getFieldNameArray takes the first record as field names from the third column on, and a bad row
 * is logged and skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using LumenWorks.Framework.IO.Csv;
using System.IO;
using System.Text;
using UnityEngine;


/// <summary>
/// Config csv file data to Hashtable
/// 这个类匹配 的是 json2csv 工具生成的csv
/// </summary>
public class CfgCsvHelper
{

	/// <summary>
	/// load cfg file, to hashtable
	/// </summary>
    public static Hashtable loadHashtable<U, T>(string cfgfilename, string keyFieldName)
    {
        // Copies the result of load<U,T>. A null result, such as a missing asset, gives an empty
        // Hashtable rather than null.
        Hashtable hash = new Hashtable();

        Dictionary<U, T> dictionary = load<U, T>(cfgfilename, keyFieldName);
        if (dictionary != null)
        {
            foreach (U tmpkey in dictionary.Keys)
            {
				hash.Add(tmpkey, dictionary[tmpkey]);
            }
        }

        return hash;

    }

    /// <summary>
    /// load cfg file, to list
    /// </summary>
    public static List<T> loadList<T>(string cfgfilename)
    {
        // Values come in the dictionary's enumeration order. A missing asset gives an empty list.
        List<T> list = new List<T>();

        Dictionary<string, T> dictionary = load<T>(cfgfilename);
        if(dictionary != null)
        {
            foreach(T item in dictionary.Values)
            {
                list.Add(item);
            }
        }

        return list;

    }

    public static Dictionary<string, T> load<T>(string cfgfilename,Action callBack = null)
    {
        // No key field name is passed, so getKey falls back to column 0 unless fromCsv reports a
        // key.
        return load<string, T>(cfgfilename, null, callBack);
    }

    public static string GetTheWholeCsv(string cfgfilename)
    {
        // The override is looked up by file name alone. For example, "Assets/Config/A/B.csv"
        // checks "B.csv", so two paths ending in the same name share one override.
        string theFileName = Path.GetFileName(cfgfilename);
        if(theFileName != null )
        {
            if (Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.ContainsKey(theFileName))
            {
                return Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic[theFileName];
            }
        }
        
        try
        {            
            TextAsset txt = AssetManager.Instance.LoadRes(cfgfilename, typeof(TextAsset), false) as TextAsset;

            // A missing asset gives an empty string, and so does a load exception after it is
            // logged.
            if (!txt)
            {
                return string.Empty;
            }

            return txt.text;
        }
        catch (System.Exception e)
        {
            GameDebug.LogException(e);
        }
        return string.Empty;
    }

    public static Dictionary<string, string> loadAllData(string cfgfilename)
    {
        // This dictionary is returned to the caller and, for server-sourced text, refilled later
        // in place by the registered action.
        Dictionary<string, string> cfgDictionary = new Dictionary<string, string>();
		
		string csvAll = string.Empty;
        string theFileName = Path.GetFileName(cfgfilename);
        if (theFileName != null && Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.ContainsKey(theFileName))
        {
            csvAll = Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic[theFileName];

            // Runs when the server text for this file changes. It rereads the current text and
            // clears the dictionary first, so rows that were removed do not linger.
            Action act = () =>
            {
                try
                {
                    csvAll = Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic[theFileName];
                    cfgDictionary.Clear();

                    // Splits only on "\r\n". Text with bare "\n" endings stays one line and ends
                    // up under "key".
                    string[] lines = csvAll.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    for (int i = 0; i < lines.Length; ++i)
                    {
                        string line = lines[i];
                        // The key is the text before the first comma, with no CSV quoting.
                        // "101,abc,x" gets key "101". If a key repeats, the later line overwrites
                        // the earlier one.
                        string key = line.Split(new char[] { ',' })[0];
                        if (i == 0)
                        {
                            key = "key";
                        }

                        cfgDictionary[key] = line;
                    }
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e);
                }
                return;
            };
            Assets.Script.NetMsg.NetMsg_Config.AddAction(theFileName, act);
        }
		else {
			csvAll = GetTheWholeCsv (cfgfilename);
		}
		// Both branches reach this loop, so the first fill happens here even when a refresh action
		// was registered.
		string[] tempStrArray = csvAll.Split(new[] { "\r\n" }, StringSplitOptions.None);
		try
		{
			for(int i = 0; i < tempStrArray.Length; ++ i)
			{
				string tempStr = tempStrArray[i];
				string key = tempStr.Split (new char[] { ',' })[0];
				// The header line is always stored under "key", whatever its first column holds.
				// CfgHelperLua reads the headers from this entry.
				if (i == 0) {
					key = "key";
				}

				cfgDictionary[key] = tempStr;
			}
		}catch (System.Exception e)  {
			Debug.LogError(e);
		}
		
        return cfgDictionary;
    }


    public static Dictionary<U, T> load<U,T>(string cfgfilename,string keyFieldName, Action callBack=null)
    {
        string key = keyFieldName;

        // The row callback given here does nothing. The dictionary returned below comes from a
        // separate read.
        ConfigHelper.AutoConfigMgr.LoadByMeta(cfgfilename, delegate(string[] headers, CsvReader csvline, int rowCounts)
        {
        }

        );

        Dictionary<U, T> cfgDictionary = null;
        try
        {
            string fileName;
            byte[] array;
            fileName = Path.GetFileName(cfgfilename);
            // Server text is encoded to UTF-8 bytes, so both sources go through the same
            // MemoryStream and CsvReader path.
            if (fileName != null && Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.ContainsKey(fileName))
            {
                array = Encoding.UTF8.GetBytes(Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic[fileName]);
            }
            else
            {
                TextAsset m_txt = AssetManager.Instance.LoadRes(cfgfilename, typeof(TextAsset), false) as TextAsset;
                if (!m_txt)
                {
                    // A missing asset returns null, not an empty dictionary.
                    return null;
                }
                array = m_txt.bytes;
            }
            using (MemoryStream csv_memstream = new MemoryStream(array))
            using (CsvReader csv = new CsvReader(new StreamReader(csv_memstream), false))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                cfgDictionary = createFromCsv<U, T>(csv, key, cfgfilename);

                // A refresh is registered only for tables taken from server text.
                if (fileName != null && Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic.ContainsKey(fileName))
                {
                    System.Action act = () =>
                    {
                        try
                        {
                            array = Encoding.UTF8.GetBytes(Assets.Script.NetMsg.NetMsg_Config.ServerConfigDic[fileName]);

                            using (MemoryStream csv_memstream2 = new MemoryStream(array))
                            using (CsvReader csv2 = new CsvReader(new StreamReader(csv_memstream2), false))
                            {
                                csv2.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                                // The new table is parsed before the old one is cleared. If
                                // parsing or reading throws, the old rows stay and callBack is
                                // skipped. callBack runs only after a refresh, never after the
                                // first load.
                                var tmpCfgDictionary = createFromCsv<U, T>(csv2, key, cfgfilename);
                                cfgDictionary.Clear();
                                foreach (var kv in tmpCfgDictionary)
                                {
                                    cfgDictionary.Add(kv.Key, kv.Value);
                                }

                                if (callBack != null)
                                {
                                    callBack();
                                }

                            }
                    
                        
                        }
                        catch (Exception e)
                        {
                            GameDebug.LogException(e);
                        } 
                    };
                    Assets.Script.NetMsg.NetMsg_Config.AddAction(fileName, act);
                }
            }
        }
        catch (Exception ex)
        {
            // Logged and swallowed. The result is null if the exception came before cfgDictionary
            // was assigned.
            GameDebug.LogException(ex);
        }

        return cfgDictionary;
    }
    /// <summary>
    /// Unlike load&lt;U,T&gt;, this ignores server overrides and registers no refresh. Keys come
    /// from int.Parse of column 0, and keyFieldName is only passed on to fromCsv.
    /// </summary>
    public static Dictionary<int, T> loadIntKeyCsv<T>(string cfgfilename, string keyFieldName)
    {
        ConfigHelper.AutoConfigMgr.LoadByMeta(cfgfilename, delegate(string[] headers, CsvReader csvline, int rowCounts)
        {
        }

        );

        Dictionary<int, T> cfgDictionary = null;
        try
        {
            TextAsset m_txt = AssetManager.Instance.LoadRes(cfgfilename, typeof(TextAsset), false) as TextAsset;
            if (!m_txt)
            {
                return null;
            }
            using (MemoryStream csv_memstream = new MemoryStream(m_txt.bytes))
            using (CsvReader csv = new CsvReader(new StreamReader(csv_memstream), false))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                cfgDictionary = createFromCsvByIntKey<T>(csv, keyFieldName, cfgfilename);
            }
        }
        catch (Exception ex)
        {
            GameDebug.LogException(ex);
        }

        return cfgDictionary;
    }

    static Dictionary<int, T> createFromCsvByIntKey<T>(CsvReader csv, string keyFieldName, string csvFile)
    {
        string[] FieldNameArray = getFieldNameArray(csv);
        Dictionary<int, T> cfgDictionary = new Dictionary<int, T>();
        int line = 0;
        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
        while (csv.ReadNextRecord())
        {
            ++line;
            try
            {
                object keyValue;
                T valueObject = BeanCopyUtil.fromCsv<T>(FieldNameArray, csv, keyFieldName, out keyValue);
                // If column 0 is not numeric or the key repeats, the row is logged and skipped,
                // and the first row with that key is kept.
                cfgDictionary.Add(int.Parse(csv[0]), valueObject);
            }
            catch (System.Exception e)
            {
                Debug.LogError("[CfgCsvHelper] createFromCsv error, csv : " + csvFile + ", key name=" + csv[0] + ", line = " + line + ", msg : " + e.Message);
            }
        }

        return cfgDictionary;
    }

    static Dictionary<U, T> createFromCsv<U, T>(CsvReader csv, string keyFieldName, string csvFile)
    {
        string[] FieldNameArray = getFieldNameArray(csv);
        Dictionary<U, T> cfgDictionary = new Dictionary<U, T>();
        int line = 0;
        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
        while (csv.ReadNextRecord())
        {
            ++line;
            try
            {
                object keyValue;
                T valueObject = BeanCopyUtil.fromCsv<T>(FieldNameArray, csv, keyFieldName, out keyValue);
                // If the key repeats, Add throws. The row is logged and skipped, and the first row
                // with that key is kept.
                cfgDictionary.Add(getKey<U>(csv, keyValue), valueObject);
            }
            catch (System.Exception e)
            {
                Debug.LogError("[CfgCsvHelper] createFromCsv error, csv : " + csvFile + ", key name=" + csv[0] + ", line = " + line + ", msg : " + e.Message);
            }
        }
 
        return cfgDictionary;
    }

    /// <summary>
    /// Key priority: the key that fromCsv reports, then column 0, then "0" when column 0 is empty.
    /// With a null keyValue and an empty column 0, the result is "0".
    /// </summary>
    static U getKey<U>(CsvReader csv, object keyValue)
    {
        object tmpkey = csv[0];
        if (keyValue != null)
        {
            tmpkey = keyValue;
        }
        else if (string.IsNullOrEmpty((string)tmpkey))
        {
            tmpkey = "0";
        }
        // This is a cast, not a conversion, so U must match the runtime type. With U = int and a
        // string key, InvalidCastException is thrown and the row is skipped by its caller.
        return (U)tmpkey;
    }

    /// <summary>
    /// Reads the first record and keeps the fields from index 2 on. A five-column header gives
    /// three names, taken from columns 2, 3 and 4. An empty file returns null.
    /// </summary>
    static string[] getFieldNameArray(CsvReader csv)
    {
        if (csv.ReadNextRecord())
        {
            int len = csv.FieldCount - 2;
            string[] FieldNameArray = new string[len];
            for (int i = 0; i < len; ++i)
            {
                FieldNameArray[i] = csv[i + 2];
            }
            return FieldNameArray;
        }
        return null;
    }
}
