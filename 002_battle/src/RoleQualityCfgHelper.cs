/*
 * Reads the role quality table and derives data from it: the six equipment ids of a quality, the
 * next and previous quality in the chain, and attribute totals. A quality's own attribute values
 * come through BeanOperationUtil. GetEquipAndQualityAttr adds each equipment item's attributes
 * from ItemCfgHelper to them.
 */
using System;
using System.Collections.Generic;

using ConfigHelper;
using LumenWorks.Framework.IO.Csv;


public class RoleQualityCfgHelper : ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>
{
    public RoleQualityCfgHelper()
	{
        // Unlike the other helpers, the table loads in the constructor, so it is ready as soon as
        // the instance exists.
        LoadByPath(ConfigMgr.instance.m_RoleQualityCfg);
	}

  

    public List<int> GetEquipList(string qualityId)
    {
        List<int> list = new List<int>();
        RoleQualityCfg cfg = GetCfg(qualityId);
        if (cfg == null)
        {
            // An unknown quality gives an empty list, not null; otherwise the list holds the six
            // ids in column order.
            return list;
        }
        list.Add(cfg.equip1);
        list.Add(cfg.equip2);
        list.Add(cfg.equip3);
        list.Add(cfg.equip4);
        list.Add(cfg.equip5);
        list.Add(cfg.equip6);
        return list;
    }

    public RoleQualityCfg getNextConfig(string id)
    {
        List<RoleQualityCfg> cfgs = GetAllCfg();
        RoleQualityCfg current = cfgs.Find(s => s.id == id);
        if (current == null)
        {
            return null;
        }
        return GetCfg(current.nextId);
    }

    public RoleQualityCfg getBeforeConfig(string id)
    {
        List<RoleQualityCfg> cfgs = GetAllCfg();
        // Rows only link forward through nextId, so the previous quality is the row whose nextId
        // equals id.
        return cfgs.Find(s => s.nextId.Equals(id));

    }
    /// <summary>
    /// 取得品质属性
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public Dictionary<string, int> GetQualityAttr(string quality)
    {
        Dictionary<string, int> dic = new Dictionary<string, int>();
        RoleQualityCfg cfg = GetCfg(quality);
        List<string> list = BeanOperationUtil.GetPositiveValueDiscription(cfg);
        for (int i = 0; i < list.Count; i++)
        {
            // Each name from the description list is read back from the same row and stored as an
            // int.
            dic.Add(list[i], (int)BeanOperationUtil.GetValueByName(cfg,list[i]));
        }
        return dic;
    }

    /// <summary>
    /// 取得装备加品质加成属性
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public Dictionary<string, int> GetEquipAndQualityAttr(string quality)
    {
        List<int> list = GetEquipList(quality);
        Dictionary<string, int> equipDic = new Dictionary<string, int>();
        // Same-named attributes are summed over all six items, then the quality's own values are
        // added. For example, equipment attack 10 and 5 plus quality attack 20 gives 35.
        foreach (int item in list)
        {
            Dictionary<string, int> itemDic = ItemCfgHelper.instance.GetDiscriptionAttriById(item);
            foreach (var items in itemDic)
            {
                if (equipDic.ContainsKey(items.Key) == true)
                {
                    equipDic[items.Key] = equipDic[items.Key] + items.Value;
                }
                else
                {
                    equipDic.Add(items.Key, items.Value);
                }

            }
        }
        Dictionary<string, int> qualityDic = GetQualityAttr(quality);
        foreach (var item in qualityDic)
        {
            if (equipDic.ContainsKey(item.Key) == true)
            {
                equipDic[item.Key] = equipDic[item.Key] + item.Value;
            }
            else
            {
                equipDic.Add(item.Key, item.Value);
            }
        }
        return equipDic;
    }
}
