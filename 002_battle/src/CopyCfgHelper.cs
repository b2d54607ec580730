/*
 * Indexes the level, drop-display and enemy tables by integer id and answers queries about a
 * level's drops and enemies. The single Instance is created during type initialization, and its
 * constructor runs ReLoad, so all three tables load on first use of the class. ReLoad also
 * precomputes lists on each row: up to five drop entries, a first-drop list and up to five enemy
 * names. Enemy lookups first pass the level id through GetMonsterCopyId, which may swap in another
 * id until the level has earned a star.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CopyCfgHelper
{
    public const int MOVIE = 110000;
    public const int ARENA = 190001;
    public const int TOWER = 190002;
    public const int PEAK_ARENA = 190003;
    public const int SECRET_ARENA = 190004;
    public const int WARFARE = 1;

    private CopyCfgHelper()
    {
        ReLoad();
    }

    public static readonly CopyCfgHelper Instance = new CopyCfgHelper();

    /// <summary>
    /// Keyed by levelID rather than by the string key the loader returns; a repeated levelID keeps
    /// the last row.
    /// </summary>
    Dictionary<int, CopyCfg> dicCopy = new Dictionary<int, CopyCfg>();

    Dictionary<int, ItemShowCfg> dicItemShow = new Dictionary<int, ItemShowCfg>();

    Dictionary<int, EnemyCfg> dicEnemy = new Dictionary<int, EnemyCfg>();

    public CopyCfg GetCopyCfg(int id)
    {
        if (dicCopy.ContainsKey(id))
        {
            return dicCopy[id];
        }
        else
        {
            // A missing id is reported through the config error log and yields null, which
            // GetMonsterCopyId treats as no substitution.
            GameUtil.ConfigErrorLog("CopyCfg 无关卡ID=" + id, true);
            return null;
        }
    }

    public void ReLoad()
    {
        Dictionary<string, CopyCfg> dic = CfgCsvHelper.load<CopyCfg>(ConfigMgr.instance.m_CopyCfg);

        foreach (var item in dic.Values)
        {
            dicCopy[item.levelID] = item;
        }

        Dictionary<string, ItemShowCfg> dicShow = CfgCsvHelper.load<ItemShowCfg>(ConfigMgr.instance.m_ItemShowCfg);

        foreach (var item in dicShow.Values)
        {
            dicItemShow[item.id] = item;
            // Builds the regular drop list and the first-drop list and stores both on the row
            // itself.
            SetListItem(item);
            item.firstDropList = AddFirstDropItem(item.firstDrop);
        }

        Dictionary<string, EnemyCfg> dicEnemy = CfgCsvHelper.load<EnemyCfg>(ConfigMgr.instance.m_EnemyCfg);

        foreach (var item in dicEnemy.Values)
        {
            // The local dicEnemy shadows the field, hence this.dicEnemy; rows are keyed by copyID.
            this.dicEnemy[item.copyID] = item;
            SetListEnemy(item);
        }
    }

    private void SetListEnemy(EnemyCfg cfg)
    {
        AddListEnemy(cfg.list, cfg.enemy1);
        AddListEnemy(cfg.list, cfg.enemy2);
        AddListEnemy(cfg.list, cfg.enemy3);
        AddListEnemy(cfg.list, cfg.enemy4);
        AddListEnemy(cfg.list, cfg.enemy5);
    }

    private void AddListEnemy(List<string> list, string p)
    {
        // Empty slots are skipped, so a row with only enemy1 and enemy3 set yields a two-name
        // list.
        if (p != string.Empty)
        {
            list.Add(p);
        }
    }

    private void SetListItem(ItemShowCfg cfg)
    {
        AddListItem(cfg.list, cfg.item1);
        AddListItem(cfg.list, cfg.item2);
        AddListItem(cfg.list, cfg.item3);
        AddListItem(cfg.list, cfg.item4);
        AddListItem(cfg.list, cfg.item5);
    }

    private void AddListItem(List<string[]> list, string p)
    {
        // Each slot reads id~count; for example, 1001~5 becomes [1001, 5], while 0 or an empty
        // slot is left out because its first part is 0 or empty.
        string[] t = p.Split('~');
        if (t[0] != string.Empty && t[0] != "0")
        {
            list.Add(t);
        }
    }

    private List<string[]> AddFirstDropItem(string firstDrop)
    {
        if (string.IsNullOrEmpty(firstDrop))
        {
            return new List<string[]>();
        }
        string[] strs = firstDrop.Split('|');
        // Only the first entry is tested: if it is 0 or empty, the whole first-drop list is empty.
        if (null == strs || strs.Length <= 0 || strs[0].Equals("0") || strs[0].Equals(string.Empty))
        {
            return new List<string[]>();
        }
        int count = strs.Length;
        List<string[]> result = new List<string[]>(count);

        for (int i = 0; i < count; i++)
        {
            // Entries read id_count and are separated by |; for example, 1001_2|1002 gives [1001,
            // 2] and [1002].
            string[] pair = strs[i].Split('_');
            int len = pair.Length;
            string[] one = new string[len];
            one[0] = pair[0];
            if (len >= 2)
            {
                one[1] = pair[1];
            }

            result.Add(one);
        }

        return result;
    }


    public List<ItemVo> GetCopyItemVo(int id)
    {
        return GetCopyItemVoList(id, false);
    }

    public List<ItemVo> GetCopyFisrtDropItemVo(int id)
    {
        return GetCopyItemVoList(id, true);
    }

    private List<ItemVo> GetCopyItemVoList(int id, bool isFirstDrop)
    {
        List<ItemVo> list = new List<ItemVo>();

        List<string[]> strList = GetCopyItems(id, isFirstDrop);

        for (int i = 0; i < strList.Count; i++)
        {
            string[] strs = strList[i];

            // int.Parse throws on a non-numeric id; ids with no item config are skipped.
            BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(int.Parse(strs[0]));

            if (itemCfg == null)
            {
                continue;
            }

            int num = 0;
            // When there is no count part, the item number stays 0.
            if (strs.Length == 2)
            {
                num = int.Parse(strs[1]);
            }

            ItemVo vo = new ItemVo();
            vo.itemCfg = itemCfg;
            TagItemInfo info = new TagItemInfo();
            info.itemID = itemCfg.id;
            info.itemNum = num;
            vo.itemInfo = info;
            list.Add(vo);
        }

        return list;
    }

    public List<string[]> GetCopyItems(int id, bool isFirstDrop = false)
    {
        if (dicItemShow.ContainsKey(id))
        {
            if (isFirstDrop)
            {
                return dicItemShow[id].firstDropList;
            }
            return dicItemShow[id].list;
        }
        return new List<string[]>();
    }

    public List<string> GetCopyEnemys(int id)
    {
        // Swaps in the substitute enemy table id when one applies.
        id = GetMonsterCopyId(id);
        if (dicEnemy.ContainsKey(id))
        {
            return dicEnemy[id].list;
        }
        return new List<string>();
    }

    public bool IfCanGainEquip(int levelId, int equipId)
    {
        List<ItemVo> list = GetCopyItemVo(levelId);
        for (int i = 0; i < list.Count; i++)
        {
            ItemVo vo = list[i];
            // Only the regular drop list is checked, not the first drops.
            if (vo.itemInfo.itemID == equipId)
            {
                return true;
            }
        }
        return false;
    }

    public EnemyCfg GetEnemyCfg(int id)
    {
        id = GetMonsterCopyId(id);
        if (dicEnemy.ContainsKey(id))
        {
            return dicEnemy[id];
        }
        return null;
    }

    /// <summary>
    /// 获取军情按照类型查找军情的副本
    /// </summary>
    public int[] getWarfareCopyIDByTypeID()
    {
        List<int> list = new List<int>();
        foreach (KeyValuePair<int, CopyCfg> item in dicCopy)
        {
            CopyCfg cfg = item.Value;
            // The result follows dictionary enumeration order, not id order.
            if (cfg != null && cfg.levelType == CopyType.COPY_TYPE_WARFARE)
            {
                list.Add(cfg.levelID);
            }
        }
        return list.ToArray();
    }

    public int GetMonsterCopyId(int copyId)
    {
        CopyCfg cfg = GetCopyCfg(copyId);
        if (cfg == null)
        {
            return copyId;
        }
        // A monsterInfo of 0 or below means the level has no substitute.
        if (cfg.monsterInfo <= 0)
        {
            return copyId;
        }

        TagCopyLevelRecord tag = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(copyId);
        // Once the level has at least one star, its own enemies apply; before that, monsterInfo is
        // returned. For example, copy 10203 with monsterInfo 10299 and passStar 0 yields 10299.
        if (tag.passStar > 0)
        {
            return copyId;
        }

        return cfg.monsterInfo;
    }

    public void GetCopyChapterAndOrder(int copyId, out int chapterNum, out int orderInChapter)
    {
        // The last two digits are the order and the two before them are the chapter: 10203 gives
        // order 3 and chapter 2, and digits above the fourth are ignored.
        orderInChapter = copyId % 100;
        chapterNum = copyId % 10000 / 100;
    }
}
