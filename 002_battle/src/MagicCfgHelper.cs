/*
 * A single shared instance looks up an item's MagicCfg through ItemCfgHelper and collects the
 * matching entries from GameData. It does this for each id listed in the config's trainItemId
 * field, or for each id in its goods field, and sorts the result with forgeMagicComparer. An id
 * with no MagicCfg yields an empty list. Malformed id strings throw FormatException from
 * int.Parse, and nothing here catches it.
 */
using System.Collections.Generic;

public class MagicCfgHelper
{
    ///----单例处理的类commmon
    private static readonly MagicCfgHelper instance = new MagicCfgHelper();

    public static MagicCfgHelper Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Adds every entry GameData returns for each training item id, one list item per entry,
    /// without merging counts.
    /// </summary>
    public List<tagItemData> GetItemDataList(int itemId)
    {
        List<tagItemData> ret = new List<tagItemData>();

        MagicCfg magicCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(itemId);
        if (magicCfg == null)
        {
            return ret;
        }

        string trainItemId = magicCfg.trainItemId;
        List<int> trainItemIdList = getListFromStr(trainItemId, new char[] { ',' });

        tagItemData _tempItemData = new tagItemData();
        foreach (int _itemId in trainItemIdList)
        {
            int _itemCount = 0;
            List<tagItemData> _itemDataList = NSGameData.GameData.Instance.GetItemDataList(_itemId);
            foreach (tagItemData _itemData in _itemDataList)
            {
                if (_itemId == _itemData.modelId)
                {
                    if (_itemId != _tempItemData.modelId)
                    {
                        _tempItemData = _itemData.Clone();
                    }
                    _itemCount += _itemData.count;
                    _tempItemData.count = _itemCount;
                }
            }
            if (_itemDataList.Count > 0)
            {
                ret.AddRange(_itemDataList);
            }
        }

        ret.Sort(MagicComparerHelper.forgeMagicComparer);
        return ret;
    }

    /// <summary>
    /// Yields one entry per training item id that has data, with count set to the sum over entries
    /// whose modelId matches. Example: entries for 1001 with counts 3 and 4 give one entry with
    /// count 7.
    /// </summary>
    public List<tagItemData> GetTrainItemDataList(int itemId)
    {
        List<tagItemData> ret = new List<tagItemData>();

        MagicCfg magicCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(itemId);
        if (magicCfg == null)
        {
            return ret;
        }

        string trainItemId = magicCfg.trainItemId;
        List<int> trainItemIdList = getListFromStr(trainItemId, new char[] { ',' });

        tagItemData _tempItemData = new tagItemData();
        foreach (int _itemId in trainItemIdList)
        {
            int _itemCount = 0;
            List<tagItemData> _itemDataList = NSGameData.GameData.Instance.GetItemDataList(_itemId);
            foreach (tagItemData _itemData in _itemDataList)
            {
                if (_itemId == _itemData.modelId)
                {
                    // _tempItemData is replaced by a Clone() of the first match for each new id,
                    // so the summed count is written to that returned object rather than to the
                    // entry GameData returned.
                    if (_itemId != _tempItemData.modelId)
                    {
                        _tempItemData = _itemData.Clone();
                    }
                    _itemCount += _itemData.count;
                    _tempItemData.count = _itemCount;
                }
            }
            if (_itemDataList.Count > 0)
            {
                ret.Add(_tempItemData);
            }
        }

        ret.Sort(MagicComparerHelper.forgeMagicComparer);
        return ret;
    }

    /// <summary>
    /// Each goods piece is read as an id before its first underscore. Example: "2001_5,2002_1"
    /// gives ids 2001 and 2002, and all GameData entries for each id are added.
    /// </summary>
    public List<tagItemData> GetAdvancedDataList(int itemId)
    {
        List<tagItemData> ret = new List<tagItemData>();

        MagicCfg magicCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(itemId);
        if (magicCfg == null)
        {
            return ret;
        }

        string _goodsStr = magicCfg.goods;
        string[] _goodsStrArray = magicCfg.goods.Split(',');
        foreach (string goodsStr in _goodsStrArray)
        {
            int goodsId = int.Parse(goodsStr.Split('_')[0]);

            List<tagItemData> _itemDataList = NSGameData.GameData.Instance.GetItemDataList(goodsId);
            if (_itemDataList.Count > 0)
            {
                ret.AddRange(_itemDataList);
            }
        }

        ret.Sort(MagicComparerHelper.forgeMagicComparer);
        return ret;
    }

    /// <summary>
    /// Empty pieces are not removed, so "1,,2" or a trailing comma makes int.Parse throw
    /// FormatException.
    /// </summary>
    private List<int> getListFromStr(string str, char[] split)
    {
        List<int> result = new List<int>();
        string[] strArray = str.Split(split);
        foreach (string s in strArray)
        {
            result.Add(int.Parse(s));
        }
        return result;
    }
}
