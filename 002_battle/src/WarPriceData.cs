/*
 * Holds reward data for one chapter: its id, its own copy of the item id list, and the drop/apply
 * map keyed by item. GetDropData returns null for keys without progress.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 参战奖励数据
/// </summary>
public class WarPriceData
{
    //章节ID
    private string chaterID;
    //物品列表
    private List<string> ids = new List<string>();
    //进度数据
    private Dictionary<string,ItemDropAndApplyTemplate> dropMap = new Dictionary<string,ItemDropAndApplyTemplate>();

    public WarPriceData(string id, List<string> ids, Dictionary<string, ItemDropAndApplyTemplate> dictionary)
    {
        chaterID = id;
        // The ids are copied, so later changes to the caller's list do not affect this object.
        this.ids.AddRange(ids);
        if (dictionary != null)
        {
            // The map is stored by reference. A null argument keeps the empty map, so lookups
            // still work.
            dropMap = dictionary;
        }

    }

    /// <summary>
    /// 获取章节ID
    /// </summary>
    public string ChaterID
    {
        get { return this.chaterID; }
    }

    /// <summary>
    /// 获取物品列表
    /// </summary>
    public List<string> Ids
    {
        get { return this.ids; }
    }
    
    /// <summary>
    /// 获取物品进度数据
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public ItemDropAndApplyTemplate GetDropData(string key)
    {
        // A key with no progress entry gives null instead of throwing.
        if (!dropMap.ContainsKey(key))
        {
            return null;
        }
        return dropMap[key];
    }
}
