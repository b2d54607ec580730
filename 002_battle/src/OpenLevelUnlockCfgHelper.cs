/*
 * Groups openLevelUnlock rows by their level on first use and returns the list for one level.
 */
using System;
using System.Collections.Generic;
using CONFIG_openLevelLimit;

/// <summary>
/// 类说明     : 按等级开启功能项的读表工具
/// </summary>
public class OpenLevelUnlockCfgHelper
{
    private static Dictionary<int,List<openLevelUnlock>> _dictionary = new Dictionary<int, List<openLevelUnlock>>();

    private static void Init()
    {
        IEnumerable<openLevelUnlock> list = openLevelUnlock.Values();
        foreach (openLevelUnlock config in list)
        {
            if (!_dictionary.ContainsKey(config.level))
            {
                _dictionary.Add(config.level,new List<openLevelUnlock>());
            }
            _dictionary[config.level].Add(config);
        }
    }

    public static List<openLevelUnlock> GetCfgList(int level)
    {
        // Init runs while the dictionary is empty. An unknown level gets a new empty list, while a
        // known level returns the cached list itself, so changes made to it persist.
        if (null == _dictionary || _dictionary.Count <= 0)
        {
            Init();
        }
        if (_dictionary.ContainsKey(level)) 
        {
            return _dictionary[level];
        }
        return new List<openLevelUnlock>();
    }
}
