/*
 * Drives a scrollable grid of enchant-material icons where the player picks how many of each
 * inventory item to feed into an equipment attachment level-up. ShowData loads the starting config
 * and experience, then builds or refreshes the icons from items whose config has enchant exp.
 * Clicks and held presses on an icon or its cut button go through AddMaterial or ReduceMaterial.
 * These update useMaterials, the running experience and the previewed config level, and
 * InvokeChangeMaterials recomputes needCoin before calling the changeUseMaterials callback.
 * ShowData has to run before any add or reduce, since both read showAttachCfg and curAttachCfg.
 */
using GameFramework;
using MultiTasks;
using NSGameData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipAttachMaterial
{
    /// <summary>
    /// Needs a child named "Grid" holding a UIGrid and a UIScrollView on the given transform
    /// itself; either callback may be null and is then skipped.
    /// </summary>
    public EquipAttachMaterial(Transform transform, Action<string> exceptionBreak, Action<int, RoleEquipAttachCfg, bool> changeUseMaterials)
    {
        this.transform = transform;
        this.grid = transform.Find("Grid").GetComponent<UIGrid>();
        this.scroll = transform.GetComponent<UIScrollView>();
        this.useMaterials = new Dictionary<string, int>();
        this.exceptionBreak = exceptionBreak;
        this.changeUseMaterials = changeUseMaterials;
    }
    public Transform transform { get; private set; }
    /// <summary>
    /// Maps an item database id to how many of that item are currently chosen; an id is removed
    /// once its count drops back to zero.
    /// </summary>
    public Dictionary<string, int> useMaterials { get; private set; }
    public int needCoin { get; private set; }
    public int totalExp { get; private set; }
    public int curAddExp { get; private set; }
    /// <summary>
    /// Experience inside the level of showAttachCfg, not the total; it starts at curTrueExp.
    /// </summary>
    private int curLevelExp;
    private RoleEquipAttachCfg showAttachCfg;//正在要显示的装备对象
    private RoleEquipAttachCfg curAttachCfg;//当前配置信息
    private Action taskCancelBack = null;
    private Action<string> exceptionBreak;
    private Action<int, RoleEquipAttachCfg, bool> changeUseMaterials;
    private UIGrid grid;
    private UIScrollView scroll;
    /// <summary>
    /// Resets every selection and preview back to the equipment's real level and experience before
    /// the material list is rebuilt.
    /// </summary>
    public void ShowData(RoleEquipAttachCfg curCfg, int curTrueExp)
    {
        this.curTrueExp = curTrueExp;
        curLevelExp = curTrueExp;
        totalExp = curTrueExp;
        showAttachCfg = curCfg;
        curAttachCfg = curCfg;
        useMaterials.Clear();
        needCoin = 0;
        truncateExp = 0;

        {
            List<tagItemData> materailList = GetMaterails();
            if (materailList.Count > 0)
            {
                // The first call builds icons from scratch, later calls reuse the icons kept in
                // partMaterailList.
                if (partMaterailList.Count == 0)
                {
                    AddList(materailList);
                }
                else
                {
                    RefreshList(materailList);
                }
                TweenBegin();
            }
            else
            {
                // With no usable materials the existing icons are returned to the pool.
                ClearMaterials();
            }
        }
    }
    public void DoGridGC()
    {
        GameUtil.DeleteAllChildrenToCommonPool(grid.transform);
    }
    private List<PartItemIcon> partMaterailList = new List<PartItemIcon>();
    private void AddList(List<tagItemData> materailList)
    {
        this.DoGridGC();
        for (int i = 0; i < materailList.Count; i++)
        {
            PartItemIcon item = AddItem(materailList[i]);
            partMaterailList.Add(item);
        }

    }
    private void RefreshList(List<tagItemData> materailList)
    {
        // Hands the new data, the existing icons and both SetItem and AddItem to
        // PathUtil.RefreshList, instead of clearing the grid as AddList does.
        PathUtil.RefreshList(materailList, partMaterailList, SetItem, AddItem);
    }
    private void TweenBegin()
    {
        this.grid.repositionNow = true;
        TweenAlpha.Begin(grid.gameObject, 0, 0.5f);
    }

    private PartItemIcon AddItem(tagItemData data)
    {
        PartItemIcon obj = PartItemIcon.GetItemIcon(grid.transform, true, true);
        SetItem(data, obj);
        obj.EnlargeDragRec();

        return obj;
    }
    private int truncateExp = 0;//截取生成的经验是溢出的部分，
    private int curTrueExp;//当前装备实际拥有的经验
    private void SetItem(tagItemData data, PartItemIcon part)
    {
        // Starts each icon unselected with the cut button hidden; the item click adds one, the cut
        // click removes one, and pressing either repeats the same action.
        part.CutActive = false;
        part.SetData(data.id, data.modelId, data.count);
        part.ItemOnClick = () => { this.OnClickHandler(data.id, true, true); };
        part.CutOnClick = () => { this.OnClickHandler(data.id, false, true); };
        part.ItemOnPress = (GameObject go, bool isPress) =>
        {
            this.OnPressHandler(data.id, isPress, true);
        };
        part.CutOnPress = (GameObject go, bool isPress) =>
        {
            this.OnPressHandler(data.id, isPress, false);
        };
    }

    /// <summary>
    /// Keeps only inventory items whose config gives enchantExp above zero.
    /// </summary>
    private static List<tagItemData> GetMaterails()
    {
        List<int> soulId = new List<int>() { 804001, 804002, 804003 };
        List<tagItemData> itemDataList = GameData.Instance.GetItemList().ToList();
        var materailList = new List<tagItemData>();
        for (int i = 0; i < itemDataList.Count; i++)
        {
            var itemData = ItemCfgHelper.instance.GetConfig(itemDataList[i].modelId);
            if (itemData != null && itemData.enchantExp > 0)
            {
                materailList.Add(itemDataList[i]);
            }
        }

        // Items whose modelId is in soulId always sort ahead of other items, and soulId items sort
        // among themselves by ascending enchantExp. Other items sort by ascending enchantExp, then
        // by modelId; for example, 10 exp sorts before 30 exp.
        materailList.Sort((tagItemData x, tagItemData y) =>
        {
            BaseItemCfg itemx = ItemCfgHelper.instance.GetConfig(x.modelId);
            BaseItemCfg itemy = ItemCfgHelper.instance.GetConfig(y.modelId);
            if (soulId.Contains(x.modelId) && soulId.Contains(y.modelId))
            {
                return SortUtil.CompareAscending(itemx.enchantExp, itemy.enchantExp);
            }
            else
            {
                if (soulId.Contains(y.modelId))
                {
                    return 1;
                }
                if (soulId.Contains(x.modelId))
                {
                    return -1;
                }
            }

            int res = SortUtil.CompareAscending(itemx.enchantExp, itemy.enchantExp);
            if (res != 0) return res;
            res = SortUtil.CompareAscending(x.modelId, y.modelId);
            return res;

        });
        return materailList;
    }
    public void OnClickHandler(string itemId, bool isAdd, bool isRealClick)
    {
        if (isAdd)
        {
            AddMaterial(itemId, isRealClick);
        }
        else
        {
            ReduceMaterial(itemId, isRealClick);
        }
    }

    private void OnPressHandler(string itemId, bool isPress, bool isAdd)
    {
        // Any repeat already pending is handled through DoOnceNull first, so releasing the press
        // ends the hold and a new press starts with one fresh task.
        taskCancelBack.DoOnceNull();
        if (!isPress)
        {
            return;
        }
        if (isAdd)
        {
            // Holding down waits 0.3 seconds, then func applies one add and schedules itself again
            // every 0.3 seconds until the release or a drag intervenes.
            taskCancelBack = AsynUITask.Run(0.3f, () => 
            {
                func(() => { AddMaterial(itemId, true); });
            });
        }
        else
        {
            taskCancelBack = AsynUITask.Run(0.3f, () =>
            {
                func(() => { ReduceMaterial(itemId, true); });
            });
        }
    }

    void func(Action callback)
    {
        taskCancelBack.DoOnceNull();
        if (callback != null)
        {
            callback();
            taskCancelBack = AsynUITask.Run(0.3f, () => { func(callback); });
        }
    }

    void AddMaterial(string itemId, bool isRealClick)
    {
        // While the list is being dragged, presses stop repeating and change nothing.
        if (scroll.isDragging)
        {
            taskCancelBack.DoOnceNull(); ;
            return;
        }
        // A nextId of 0 means the previewed level is the last one, so nothing more can be added.
        if (this.showAttachCfg.nextId == 0)
        {
            this.InvokeExceptionBreak = EquipAttachView.full_exp;
            GameDebug.LogError("EquipAttachView.full_exp");
            return;
        }
        
        tagItemData itemData = GameData.Instance.GetItemDataByDbId(itemId);
        if (itemData == null)
        {
            return;
        }
        int hasCount = 0;
        if (useMaterials.ContainsKey(itemId))
        {
            hasCount = useMaterials[itemId];
        }
        // The chosen count can never exceed the owned count.
        if (hasCount >= itemData.count)
        {
            GameDebug.LogError("hasCount >= itemData.count");
            this.InvokeExceptionBreak = ChineseCfgHelper.instance.GetString("MAGIC_NO_ITEM");
            return;
        }

        ++hasCount;
        useMaterials[itemId] = hasCount;

        SetMaterialItem(itemId, hasCount + "/" + itemData.count, true);

        curAddExp = this.GetAttachExp(itemData);
        totalExp += curAddExp;
        curLevelExp += curAddExp;
        // Carries the overflow into higher levels. With needExp 100, curLevelExp 80 and 50 added,
        // the sum is 130, so curLevelExp becomes 30 and the preview moves to nextId. At the last
        // level the excess is saved in truncateExp and curLevelExp is set to 0.
        while (curLevelExp >= this.showAttachCfg.needExp)
        {
            bool isHasNext = CheckIsHasNext(showAttachCfg);
            if (isHasNext)
            {
                curLevelExp -= showAttachCfg.needExp;
                showAttachCfg = RoleEquipAttachCfgHelper.instance.GetConfig(showAttachCfg.nextId);
            }
            else
            {
                truncateExp = curLevelExp;
                curLevelExp = 0;
                break;
            }
        }
        this.InvokeChangeMaterials(curLevelExp, showAttachCfg, isRealClick);
    }

    void SetMaterialItem(string itemId, string count, bool showCut)
    {
        PartItemIcon partItemIcon = partMaterailList.Find(
            (PartItemIcon s) => { return s.SlotId == itemId; });
        partItemIcon.SetCount(count);
        partItemIcon.CutActive = showCut;
    }

    void ReduceMaterial(string itemId, bool isRealClick)
    {
        if (scroll.isDragging)
        {
            taskCancelBack.DoOnceNull();
            return;
        }
        if (!useMaterials.ContainsKey(itemId))
        {
            return;
        }
        tagItemData itemData = GameData.Instance.GetItemDataByDbId(itemId);
        int itemExp = this.GetAttachExp(itemData);
        curAddExp = -itemExp;

        // 减少选择的item数量
        useMaterials[itemId]--;
        string showCount = useMaterials[itemId] + "/" + itemData.count;
        bool showCut = true;
        // 如果不用了就移除该项
        if (useMaterials[itemId] == 0)
        {
            useMaterials.Remove(itemId);
            // With none chosen, the icon shows only the owned count and hides the cut button.
            showCount = itemData.count.ToString();
            showCut = false;
        }
        SetMaterialItem(itemId, showCount, showCut);

        totalExp -= itemExp;

        // Adds back the excess that was cut off at the last level, so the item's experience is
        // subtracted from the true in-level value.
        curLevelExp += truncateExp;
        truncateExp = 0;
        // Steps down levels, but never below curAttachCfg. For example, with curLevelExp 20 and
        // itemExp 150, and each lower level needing 100, the value goes -130, then -30 one level
        // down, then 70 in the level below that.
        if (curLevelExp - itemExp < 0 && CheckIsHasPre(showAttachCfg))
        {
            showAttachCfg = RoleEquipAttachCfgHelper.instance.GetConfig(showAttachCfg.preId);
            int needLevelMaxExp = curLevelExp - itemExp;
            while (needLevelMaxExp + showAttachCfg.needExp < 0)
            {
                needLevelMaxExp += showAttachCfg.needExp;
                if (showAttachCfg.preId != 0)
                {
                    showAttachCfg = RoleEquipAttachCfgHelper.instance.GetConfig(showAttachCfg.preId);
                }
            }
            curLevelExp = needLevelMaxExp + showAttachCfg.needExp;
        }
        else
        {
            curLevelExp -= itemExp;
        }
        this.InvokeChangeMaterials(curLevelExp, showAttachCfg, isRealClick);
    }

    string InvokeExceptionBreak { set { if (this.exceptionBreak != null) this.exceptionBreak.Invoke(value); } }
    /// <summary>
    /// needCoin is only recomputed when a listener exists, and always before that listener is
    /// called.
    /// </summary>
    void InvokeChangeMaterials(int curexp, RoleEquipAttachCfg curcfg, bool isRealClick)
    {
        if (this.changeUseMaterials != null)
        {
            needCoin = 0;
            int tempTotalExp = totalExp;
            // The rate of the starting level covers experience up to its needExp. For example,
            // with needExp 100, needCoin 2 and curTrueExp 40, a totalExp of 90 costs 100.
            if (tempTotalExp <= curAttachCfg.needExp)
            {
                needCoin = (totalExp - curTrueExp) * curAttachCfg.needCoin;
            }
            else
            {
                needCoin = (curAttachCfg.needExp - curTrueExp) * curAttachCfg.needCoin;
                tempTotalExp -= curAttachCfg.needExp;
                RoleEquipAttachCfg tempCfg = null;
                if (curAttachCfg.nextId != 0)
                {
                    tempCfg = RoleEquipAttachCfgHelper.instance.GetConfig(curAttachCfg.nextId);
                    // Each further level that is fully passed costs its needExp times its own
                    // needCoin, until the remainder fits or the last level is reached.
                    while (tempTotalExp > tempCfg.needExp && tempCfg.nextId != 0)
                    {
                        tempTotalExp -= tempCfg.needExp;
                        needCoin += tempCfg.needExp * tempCfg.needCoin;
                        tempCfg = RoleEquipAttachCfgHelper.instance.GetConfig(tempCfg.nextId);
                    }
                }
                // The leftover is charged at tempCfg's rate only when tempCfg has a next level.
                if (tempCfg != null && tempCfg.nextId != 0)
                {
                    needCoin += tempTotalExp * tempCfg.needCoin;
                }
            }
            this.changeUseMaterials.Invoke(curexp, curcfg, isRealClick);
        }
    }

    int GetAttachExp(tagItemData data)
    {
        BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(data.modelId);
        return (itemCfg != null) ? itemCfg.enchantExp : 0;
    }

    bool CheckIsHasNext(RoleEquipAttachCfg cfg)
    {
        if (cfg == null || cfg.nextId == 0)
        {
            return false;
        }
        return true;
    }

    bool CheckIsHasPre(RoleEquipAttachCfg cfg)
    {
        // Comparing against curAttachCfg stops a reduce from previewing below the level the
        // equipment started at.
        if (cfg.preId == 0 || cfg == curAttachCfg)
        {
            return false;
        }
        return true;

    }
    /// <summary>
    /// Counts every entry from GetItemList, not only the items that give enchant exp.
    /// </summary>
    public int MaterialCount { get { return GameData.Instance.GetItemList().ToList().Count; } }

    public void ClearMaterials()
    {
        for (int i = 0; i < partMaterailList.Count; i++)
        {
            // After each icon is returned to the pool, the BoxCollider on its "bg" child is
            // disabled.
            Pools.DeleteFromCommonPool(partMaterailList[i].gameObject);
            GameObject obj = partMaterailList[i].gameObject;
            var Collider = obj.FindThenScript<BoxCollider>("bg");
            Collider.enabled = false;
        }
        partMaterailList.Clear();
    }

    public void ClearSelected()
    {
        for (int i = 0; i < partMaterailList.Count; i++)
        {
            PartItemIcon partItemIcon = partMaterailList[i];
            partItemIcon.CutActive = false;
            // Resets each icon's display to the owned count nCount and hides its cut button.
            partItemIcon.SetCount(partItemIcon.nCount.ToString());
        }
    }
    public void Clear()
    {
        // Runs the pending repeat handle through DoOnceNull and keeps its result, then empties the
        // grid.
        taskCancelBack = taskCancelBack.DoOnceNull(); ;
        DoGridGC();
    }
}
