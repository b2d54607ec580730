/*
 * Draws a hero's sprite attachment panel: six slot displays, one enlarged display of the selected
 * slot, the hero name, an attribute or unlock-condition list, and an experience bar. InitComponent
 * must run once before any UpdatePanel call, because it finds the labels and builds the slot and
 * selected displays that every refresh writes to. UpdatePanel takes a SpriteAttachMainViewData and
 * refreshes each part in turn. The parts share the selected hero id and the selected attachment id
 * from that data, and they ask SpriteAttachHolder again each time whether an item is unlocked.
 * Attribute rows are pooled in attrCache and reused by index across refreshes.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class SpriteAttachFullView : MonoBehaviour
{
    //------------------------------------------top-------------------------------------
    UILabel labelHeroName;                              //英雄名称
    UILabel labelTips;                                  //描述
    /// <summary>
    /// Public so callers can hook its click. UpdateSelectedItem grays it out while the selected
    /// attachment is locked.
    /// </summary>
    public UIButton btnSpriteAttach;                    //剑灵按钮
    //--------------------------------------------------------------------------
    //------------------------------------------bottom-------------------------------------
    List<SpriteAttachItemDisplay> itemDisplayList = new List<SpriteAttachItemDisplay>();
    SpriteAttachItemDisplay selectedItemDisplay;

    UILabel labelCurItemName;
    UILabel labelCurItemLv;
    UIGrid gridAttr;
    UIScrollView scrollViewAttr;
    /// <summary>
    /// Attribute rows created under gridAttr. The cache only grows; unused rows are hidden rather
    /// than destroyed.
    /// </summary>
    List<GameObject> attrCache = new List<GameObject>();
    UILabel labelExp;
    UISlider slider;
    /// <summary>
    /// Scratch references that InitComponent reuses for each slot it builds.
    /// </summary>
    GameObject temp;
    SpriteAttachItemDisplay disTemp;

    public void InitComponent()
    {
        labelHeroName = gameObject.FindCom("Top/Name").GetComponent<UILabel>();
        labelTips = gameObject.FindCom("Top/Tips").GetComponent<UILabel>();
        btnSpriteAttach = gameObject.FindCom("Bottem/BtnSpiritOf").GetComponent<UIButton>();

        GameObject itemObj = null;

        // Builds one slot display per anchor pos1..pos6, each from a pooled copy of the same
        // prefab.
        for (int i = 1; i <= 6; i++)
        {
            temp = gameObject.FindCom("SpiritOf/pos" + i);
            itemObj = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/SpiritOf/Part_SpriteAttach.prefab", ViewID.UI_SpriteAttach);
            temp = UIUtility.AddChildToTarget(temp, itemObj);
            disTemp = temp.AddComponent<SpriteAttachItemDisplay>();
            disTemp.InitComponent();
            itemDisplayList.Add(disTemp);
        }


        // The selected-item display uses the same prefab, loaded through AssetManager instead of
        // the UI pool, and is parented under Bottem/Selected.
        itemObj = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/SpiritOf/Part_SpriteAttach.prefab", typeof(GameObject)) as GameObject;
        temp = UIUtility.AddChildToTarget(gameObject.FindCom("Bottem/Selected"), itemObj);
        selectedItemDisplay = temp.AddComponent<SpriteAttachItemDisplay>();
        selectedItemDisplay.InitComponent();




        labelCurItemName = gameObject.FindCom("Bottem/Attribute/Name").GetComponent<UILabel>();
        labelCurItemLv = gameObject.FindCom("Bottem/Attribute/Level").GetComponent<UILabel>();
        gridAttr = gameObject.FindCom("Bottem/Attribute/Scroll View/Grid").GetComponent<UIGrid>();
        scrollViewAttr = gameObject.FindCom("Bottem/Attribute/Scroll View").GetComponent<UIScrollView>();
        labelExp = gameObject.FindCom("Bottem/Attribute/Progress/num").GetComponent<UILabel>();
        slider = gameObject.FindCom( "Bottem/Attribute/Progress").GetComponent<UISlider>();
           
        //--------------------------------------------------------------------------
    }

    /// <summary>
    /// UpdateSelectedItem, UpdateAttr and UpdateExpInfo all expect the selected attachment id to be
    /// present in the view data's item list.
    /// </summary>
    public void UpdatePanel(SpriteAttachMainViewData viewData)
    {
        UpdateSpriteAttachItem(viewData);
        UpdateDesc(viewData);
        UpdateSelectedItem(viewData);
        UpdateAttr(viewData);
        UpdateExpInfo(viewData);
        DoSpriteItemUnlockEffect(viewData);
    }

    /// <summary>
    /// Reads the cost row for the item's plan and current level; that row's Exp is the bar's full
    /// value. Example: item Exp 30 and row Exp 120 give the text "30/120" and a slider value of
    /// 0.25. With no matching row, the text shows the item's exp over 0 and the slider is 0.
    /// </summary>
    private void UpdateExpInfo(SpriteAttachMainViewData viewData)
    {
        SpriteAttachItem attachItem = viewData.SelectedSpriteAttachItem();
        SpriteAttachCfg curAttachCfg = SpriteAttachCfgHelper.instance.GetCfg(attachItem.SpriteAttachId.ToString());
        // With no config for the selected id, the method returns early and the label and slider
        // keep whatever the previous refresh set.
        if (curAttachCfg == null)
        {
            return;
        }


        SpriteAttachLevelCost curLvCostCfg = SpriteAttachLevelCostCfgHelper.instance.GetByPlanIdAndLv(curAttachCfg.LevelCostPlanId, attachItem.Level);
        long curExp = 0;
        float progress = 0;
        if (curLvCostCfg != null)
        {
            curExp = curLvCostCfg.Exp;
            progress = (float)attachItem.Exp / (float)curExp;
        }

        labelExp.text = string.Format("{0}/{1}", attachItem.Exp, curExp);
        slider.value = progress;

    }

    /// <summary>
    /// 刷新右边属性表
    /// </summary>
    /// <param name="viewData"></param>
    private void UpdateAttr(SpriteAttachMainViewData viewData)
    {
        // Hides every cached row first, so that rows past the new list length stay hidden after
        // the refresh.
        HideAttrCache();
        //如果解锁了，显示属性，否则，显示解锁条件
        if(SpriteAttachHolder.Instance.HasSpriteAttachItemUnlock(viewData.SelectedHeroId, viewData.SelectedSpriteAttachItem().SpriteAttachId))
        {
            SpriteAttachCfg attachCfg = SpriteAttachCfgHelper.instance.GetCfg(viewData.SelectedSpriteAttachId.ToString());
            SpriteAttachAttrCfg attrCfg = SpriteAttachAttrCfgHelper.instance.GetByPlanIdAndLv(attachCfg.LevelPlanId, viewData.SelectedSpriteAttachItem().Level);
            List<string> attrList = SpriteAttachUtil.ParseAttr(attrCfg.attrData);
            Debug.LogError(attrList);
            for (int i = 0; i < attrList.Count; i++)
            {
                // Row i is reused and reactivated if it exists, otherwise it is created.
                GameObject item = GetAttrFromCache(i);
                Debug.LogError(attrList[i]);
                item.FindCom("Att").GetComponent<UILabel>().text = attrList[i];
            }
        }
        else
        {
            List<string> unlockList = SpriteAttachUtil.ParseUnlockCondition(viewData.SelectedHeroId, viewData.SelectedSpriteAttachItem().SpriteAttachId);
            for (int i = 0; i < unlockList.Count; i++)
            {
                GameObject item = GetAttrFromCache(i);
                item.FindCom("Att").GetComponent<UILabel>().text = unlockList[i];
            }
        }
        

        // Re-lays out the grid after rows changed visibility, then returns the scroll view to its
        // start position.
        gridAttr.Reposition();
        scrollViewAttr.ResetPosition();
    }

    /// <summary>
    /// 将属性表格全部隐藏，用于重置状态
    /// </summary>
    private void HideAttrCache()
    {
        for (int i = 0; i < attrCache.Count; i++)
        {
            attrCache[i].SetActive(false);
        }
    }

    /// <summary>
    /// A row is created only when index is at least Count. Callers ask for 0, 1, 2 and so on in
    /// order, so a new row always lands at the requested index. Example: with 3 cached rows,
    /// requests for 0 to 4 reuse rows 0 to 2 and append rows 3 and 4.
    /// </summary>
    private GameObject GetAttrFromCache(int index)
    {
        GameObject item = null;
        GameObject itemPrefab = null;
        if (index >= attrCache.Count)
        {
            itemPrefab = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/SpiritOf/Part_SpiritItem.prefab", ViewID.UI_SpriteAttach);
            item = UIUtility.AddChildToTarget(gridAttr.gameObject, itemPrefab);
            attrCache.Add(item);
        }
        else
        {
            item = attrCache[index];
            item.SetActive(true);
        }
        return item;
    }

    /// <summary>
    /// 刷新选中的属性
    /// </summary>
    /// <param name="viewData"></param>
    private void UpdateSelectedItem(SpriteAttachMainViewData viewData)
    {
        // List.Find returns null when no item has the selected id. The next line reads from
        // attachItem, so the selected id must be in the list.
        List<SpriteAttachItem> attachItemList = viewData.GetSpriteAttachItems();
        SpriteAttachItem attachItem = attachItemList.Find(item => item.SpriteAttachId == viewData.SelectedSpriteAttachId);
        bool unlock = SpriteAttachHolder.Instance.HasSpriteAttachItemUnlock(viewData.SelectedHeroId, attachItem.SpriteAttachId);
        // The enlarged display passes false in the positions that UpdateSpriteAttachItem uses for
        // the is-selected and can-unlock flags.
        selectedItemDisplay.UpdateItem(attachItem, false,unlock, false);

        SpriteAttachCfg attachCfg = SpriteAttachCfgHelper.instance.GetCfg(attachItem.SpriteAttachId.ToString());
        labelCurItemName.text = attachCfg.Name;
        labelCurItemLv.text = string.Format("Lv.{0}", attachItem.Level);

        GameUtil.GrayBtn(btnSpriteAttach, !unlock);
    }

    /// <summary>
    /// 刷新顶部
    /// </summary>
    /// <param name="viewData"></param>
    private void UpdateDesc(SpriteAttachMainViewData viewData)
    {
        // The name shown at the top comes from the role record looked up by the selected hero's
        // UUID.
        tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(viewData.SelectedHeroId);
        labelHeroName.text = roleData.Name;
    }


    /// <summary>
    /// 刷新剑灵的生成
    /// </summary>
    /// <param name="viewData">有谁的剑灵数据的viewdata</param>
    private void UpdateSpriteAttachItem(SpriteAttachMainViewData viewData)
    {
        List<SpriteAttachItem> attachItemList = viewData.GetSpriteAttachItems();

        bool hasUnlock = false;
        bool canUnLock = false;
        tagRoleData roleData = NSGameData.GameData.Instance.GetRoleDataByUUID(viewData.SelectedHeroId);
        SpriteAttachItemDisplay itemDisplay = null;
        for (int i = 0; i < attachItemList.Count; i++)
        {
            itemDisplay = itemDisplayList[i];
            hasUnlock = SpriteAttachHolder.Instance.HasSpriteAttachItemUnlock(viewData.SelectedHeroId, attachItemList[i].SpriteAttachId);
            // This flag is true only when the item is unlocked and its level is below the hero's
            // level. Example: hero level 20 with an unlocked level 19 item gives true; the same
            // item at level 20 gives false; any locked item gives false.
            canUnLock = attachItemList[i].Level >= roleData.Level ? false : hasUnlock;
            itemDisplay.UpdateItem(attachItemList[i], 
                attachItemList[i].SpriteAttachId == viewData.SelectedSpriteAttachId, 
                hasUnlock,
                canUnLock);
        }
    }
    /// <summary>
    /// 如果待开启的剑灵开放了，那么进行激活动画表现
    /// </summary>
    /// <param name="viewData"></param>
    void DoSpriteItemUnlockEffect(SpriteAttachMainViewData viewData)
    {
        // Plays the unlock effect on each slot whose attachment SpriteAttachUtil reports as open
        // but which has no record in the holder yet. Because this runs on every UpdatePanel, the
        // effect is triggered again on each refresh until synced data adds that item.
        List<SpriteAttachItem> attachItemList = viewData.GetSpriteAttachItems();

        bool canUnlock = false;
        bool hasUnlock = false;
        SpriteAttachItemDisplay itemDisplay = null;
        for (int i = 0; i < attachItemList.Count; i++)
        {
            itemDisplay = itemDisplayList[i];
            hasUnlock = SpriteAttachHolder.Instance.HasSpriteAttachItemUnlock(viewData.SelectedHeroId, attachItemList[i].SpriteAttachId);
            canUnlock = SpriteAttachUtil.IsAttachOpen(viewData.SelectedHeroId, attachItemList[i].SpriteAttachId);
            if (canUnlock && !hasUnlock)
            {
                itemDisplay.DoUnlockEffect();
            }
        }
    }

    /// <summary>
    /// Only drops the references held in both lists; the GameObjects are not destroyed here.
    /// InitComponent must run again before the next UpdatePanel, or the slot lookups by index go
    /// out of range.
    /// </summary>
    public void ClearGO()
    {
        itemDisplayList.Clear();
        attrCache.Clear();
    }
}
