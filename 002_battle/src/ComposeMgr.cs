/*
 * Answers crafting questions by walking an item's compose recipes recursively through
 * ItemCfgHelper and comparing them with owned counts from GameData. An item whose mate map is null
 * is a leaf that cannot be composed. CheckComposeRecursion flattens the recipe tree into leaf
 * totals with CalComposeMate. GetComposeIds lists the compose steps still needed.
 * CheckEquipAvailable also accepts an open level that yields the item. The class holds no state
 * between calls and is reached through the lazily created instance.
 */
using System;
using System.Collections.Generic;
using ItemBag;
using NSGameData;
/// <summary>
/// One recipe input: the item id, how many of it one compose needs, and its kind.
/// </summary>
public class ComposeMate
{
    public int id;
    public int count;

    public ComposeMateType type;
}
public class ComposeMgr
{

    private static ComposeMgr m_Instance = null;
    public static ComposeMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ComposeMgr();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// True whenever the item has a compose config, since GetComposeIds returns null only then;
    /// owned materials do not matter.
    /// </summary>
    public bool CheckEquipCompose(int id)
    {

        List<int> allIds = GetComposeIds(id);
        return allIds != null;
    }

    /// <summary>
    /// Leaf items report NoCompose. Otherwise CalComposeMate sums the leaf materials for one unit,
    /// skipping sub-recipes already covered by owned intermediates. The result is Enough only if
    /// every summed leaf is owned in that amount, so an empty sum also gives Enough.
    /// </summary>
    public ComposeState CheckComposeRecursion(int id)
    {
        if (IsComposeLeaf(id))
        {
            return ComposeState.NoCompose;
        }

        Dictionary<int, int> needSet = new Dictionary<int, int>();

        instance.CalComposeMate(id, ref needSet);

        foreach (KeyValuePair<int, int> kvp in needSet)
        {
            if (GameData.Instance.GetItemCountByModelId(kvp.Key) < kvp.Value)
            {
                return ComposeState.NotEnough;
            }
        }


        return ComposeState.Enough;
    }

    public bool IsComposeLeaf(int id)
    {
        Dictionary<int, ComposeMate> dic = ItemCfgHelper.instance.GetComposeMate(id);
        return dic == null;
    }

    //检查限时功能是否开放
    private bool CheckAvailableCopyOpen(int curId)
    {
        ItemGainCfg cfg = ICfgHelper<ItemGainCfgHelper, ItemGainCfg>.instance.GetItemGainCfg(curId);

        if (String.IsNullOrEmpty(cfg.levelIds))
        {
            return false;
        }
        string[] levelIds = cfg.levelIds.Split(',');

        foreach (string levelIdStr in levelIds)
        {
            int levelId = 0;
            int.TryParse(levelIdStr, out levelId);
            CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(levelId);
            if (CopyDataMgr.Instance.IsOpenLevel(copyCfg))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Available if enough are owned, if an open level yields it, or if every leaf material is
    /// available in its summed amount. Leaves have no recipe, so their own check ends at owned
    /// count or open level, or else returns false through the empty-set branch.
    /// </summary>
    public bool CheckEquipAvailable(int equipId, int needNum = 1)
    {
        //直接检测
        int itemCount = GameData.Instance.GetItemCountByModelId(equipId);

        if (itemCount >= needNum)
        {
            return true;
        }
        //是否有限时功能可获取
        if (CheckAvailableCopyOpen(equipId))
        { 
            return true;
        }
        Dictionary<int, int> dic = new Dictionary<int, int>();

        GetCanNotComposeMateSet(equipId, ref dic);

        if (dic.Count == 0)
        {
            return false;
        }

        foreach (KeyValuePair<int, int> kvp in dic)
        {
            //递归检查每个叶子节点所需的数量
            bool dicEnough = CheckEquipAvailable(kvp.Key, kvp.Value);
            if (!dicEnough)
            {
                return false;
            }

        }
        return true;
    }

    /// <summary>
    /// Depth-first list of items to compose, with the item itself last; only mates owned below
    /// their count are expanded. Example: A needs 2 B, B needs C, nothing owned; C has no config,
    /// so B gives [B] and A gives [B, A].
    /// </summary>
    public List<int> GetComposeIds(int id)
    {
        ComposeCfg thisComp = ItemCfgHelper.instance.GetComposeCfg(id);
        if (thisComp == null)
        {
            return null;
        }
        List<int> allIds = new List<int>();

        Dictionary<int, ComposeMate> composeSet = ItemCfgHelper.instance.GetComposeMate(id);

        foreach (KeyValuePair<int, ComposeMate> kvp in composeSet)
        {
            ComposeMate mate = kvp.Value;
            if (GameData.Instance.GetItemCountByModelId(mate.id) < mate.count)
            {
                List<int> ids = GetComposeIds(mate.id);
                if (ids != null)
                {
                    allIds.AddRange(ids);
                }
            }
        }

        allIds.Add(id);
        return allIds;
    }

    /// <summary>
    /// Adds each leaf mate's recipe count into dic without checking inventory, and without scaling
    /// by the parent's count. Example: A needs 2 B (B needs 3 C) and 1 C, which gives C = 4.
    /// </summary>
    private void GetCanNotComposeMateSet(int id, ref Dictionary<int, int> dic)
    {
        ComposeCfg thisComp = ItemCfgHelper.instance.GetComposeCfg(id);
        if (thisComp == null)
        {
            return;
        }
        if (dic == null)
        {
            dic = new Dictionary<int, int>();
        }
        Dictionary<int, ComposeMate> composeSet = ItemCfgHelper.instance.GetComposeMate(id);

        foreach (KeyValuePair<int, ComposeMate> kvp in composeSet)
        {
            ComposeMate mate = kvp.Value;

            int newId = mate.id;

            Dictionary<int, ComposeMate> compSet = ItemCfgHelper.instance.GetComposeMate(newId);

            if (compSet == null)
            {
                if (dic.ContainsKey(newId))
                    dic[newId] += mate.count;
                else
                    dic[newId] = mate.count;
            }
            else
            {
                GetCanNotComposeMateSet(newId, ref dic);
            }
        }
    }


    /// <summary>
    /// num is how many of id still have to be built, and leaf mates add count times num. A
    /// composable mate is skipped when owned copies cover count times num; otherwise the call
    /// recurses for the shortfall. Example: num 1, mate B count 2, owned 1, so B's leaves are added
    /// for num 1.
    /// </summary>
    private void CalComposeMate(int id, ref Dictionary<int, int> dic, int num = 1)
    {
        ComposeCfg thisComp = ItemCfgHelper.instance.GetComposeCfg(id);
        if (thisComp == null)
        {
            return;
        }
        if (dic == null)
        {
            dic = new Dictionary<int, int>();
        }
        Dictionary<int, ComposeMate> composeSet = ItemCfgHelper.instance.GetComposeMate(id);

        foreach (KeyValuePair<int, ComposeMate> kvp in composeSet)
        {
            ComposeMate mate = kvp.Value;

            int newId = mate.id;

            Dictionary<int, ComposeMate> compSet = ItemCfgHelper.instance.GetComposeMate(newId);

            if (compSet == null)
            {
                if (dic.ContainsKey(newId))
                    dic[newId] += mate.count * num;
                else
                    dic[newId] = mate.count * num;


            }
            else
            {
                int curCount = GameData.Instance.GetItemCountByModelId(mate.id);
                if (curCount >= mate.count * num)
                {
                    continue;
                }
                CalComposeMate(newId, ref dic, mate.count * num - curCount);
            }
        }
    }
}
