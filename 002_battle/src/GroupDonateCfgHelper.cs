/*
 * Loads the donation table and gives access to its rows, either as a list or one field at a time
 * by field name.
 */
using System.Collections.Generic;

public class GroupDonateCfgHelper : ICfgHelper<GroupDonateCfgHelper, GroupDonateCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GroupDonateCfg);
    }

    /// <summary>
    /// 获得到所有捐献信息
    /// </summary>
    /// <returns></returns>
    public List<GroupDonateCfg> getAll()
    {
        // Builds a new list on each call, so callers can change the list without touching
        // cfgDictionary. The order follows the dictionary's enumeration.
        List<GroupDonateCfg> cfgList = new List<GroupDonateCfg>();
        foreach (var item in cfgDictionary.Values)
        {
            cfgList.Add(item);
        }
        return cfgList;
    }

    public bool GetByFieldName<T>(GroupDonateCfg groupDonateCfg, string fieldName, out T value)
    {
        object resultObj = BeanInfoUtil.getValueByFieldName(groupDonateCfg, fieldName);
        bool result = false;
        if(resultObj != null)
        {
            // This cast throws InvalidCastException when the stored type differs from T, for
            // example when an int field is read as long or string.
            value = (T)resultObj;
        }
        else
        {
            // A null lookup result yields default(T), for example 0 for int.
            value = default(T);
        }
        return result;
    }
}
