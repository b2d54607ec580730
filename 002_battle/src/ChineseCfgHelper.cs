/*
 * Holds one shared instance whose GetString returns a chineseString row's value by key, or logs an
 * error and returns an empty string when the key is absent.
 */
using UnityEngine;
public class ChineseCfgHelper
{
    private static readonly ChineseCfgHelper s_instance = new ChineseCfgHelper();
    public static ChineseCfgHelper instance
    {
        get
        {
            return ChineseCfgHelper.s_instance;
        }
    }

    public string GetString(string key)
    {
        CONFIG_chineseString.ChineseString cs = CONFIG_chineseString.ChineseString.GetByKey(key);
        if (cs == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, @"key not found in chineseString.csv:{0}", key);
            return string.Empty;
        }
        return cs.value;
    }
}
