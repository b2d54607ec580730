/*
 * Drives the hero gem-inlay screen: `Show` passes a hero template id, `InitData` stores it, and
 * `OnShowView` builds six slot icons before `ShowInfo` picks the hero and calls `RefreshUI`.
 * `RefreshUI` redraws the head icon, the sorted bag gem list, the inlaid slots and three
 * bonus-attribute lines. Button clicks go to `InlayLogic` handlers, and a Compose event also
 * triggers `RefreshUI`. `selectItem`, `curGemId` and `selectRole` hold the current selection
 * between calls, and `InlayLogic.oldInlayingIndex` decides which slots play an effect.
 * `OnHideView` returns the icons to the common pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIInlayView : UIBaseView
{
    /// <summary>
    /// Result of checking one bonus-attribute tier list; index picks the matching entry from the
    /// comma-separated level and description lists.
    /// </summary>
    class ExtraArrtObj
    {
        /// <summary>
        /// True only when some tier was reached; when false, index stays 0, so the first tier is
        /// shown in gray as the next goal.
        /// </summary>
        public bool enoughtGetExtraAttr = false;
        /// <summary>
        /// Holds the parsed level threshold taken from the extraLv list, not a gem quality read
        /// from the gem config.
        /// </summary>
        public int quality = 0;
        public string value;
        public int index = 0;
    }

    /// <summary>
    /// Bag gem currently chosen; SetItem swaps in the fresh data object for the same id on each
    /// refresh so the count stays current.
    /// </summary>
    public tagItemData selectItem;

    public tagRoleData selectRole;

    private PartRoleHeadIcon partRoleHeadIcon = null;

    private GameObject itemFunObj = null;

    private PartItemIcon shuXingItem = null;

    private GameObject noneGemTxt;

    /// <summary>
    /// Six icons for the inlay slots, rebuilt on every show and indexed in the same order as the
    /// role's inlay data list.
    /// </summary>
    private List<PartItemIcon> inlayItemList = new List<PartItemIcon>();

    /// <summary>
    /// Icons in the bag gem grid, kept in the sorted order of the bag list.
    /// </summary>
    private List<PartItemIcon> partGemList = new List<PartItemIcon>();

    /// <summary>
    /// SlotId of the highlighted bag icon; empty means nothing selected, and RefreshBagGemList then
    /// falls back to the first gem.
    /// </summary>
    public string curGemId = string.Empty;

    /// <summary>
    /// Null or empty means the main role's hero; ShowInfo fills it in for that case.
    /// </summary>
    private string heroTemplateID = null;

    /// <summary>
    /// Handle returned by the Compose event registration, kept so ViewWillDestroy can pass it to
    /// DoOnceNull.
    /// </summary>
    private Action eventAction;

    public float lastTime = 0.0f;

    public static UIInlayView Show(string templateID)
    {
        ViewData viewData = new ViewData();
        viewData.data = templateID;        
        // OnInLayViewRecover is handed to the UI manager with the view, alongside the template id
        // as view data.
        return UIManager.Instance.ShowView<UIInlayView>(ViewID.UIInlay, viewData, InlayLogic.OnInLayViewRecover);
    }

    protected override void InitData(ViewData viewData)
    {
        if (viewData != null)
        {
            heroTemplateID = (String)viewData.data;
        }
    }        

    protected override void OnBindViewElements()
    {
        partRoleHeadIcon = null;
        // The head icon prefab is loaded and parented under the central slot area before the
        // component is added to it.
        GameObject roleIconObj = AssetManager.Instance.LoadRes(PartRoleHeadIcon.GetIconPrefab(), typeof(GameObject)) as GameObject;
        UIUtility.AddChildToTarget(transform.Find("offset/BaoShi/ZhongJian").gameObject, roleIconObj);
        partRoleHeadIcon = roleIconObj.AddComponent<PartRoleHeadIcon>();
        noneGemTxt = transform.Find("offset/Scroll View/Label1").gameObject;
        itemFunObj = transform.Find("offset/ShuXing").gameObject;

        UIEventListener.Get(transform.Find("offset/FanHui").gameObject).onClick = InlayLogic.OnButtonBackClose;
        //说明
        UIEventListener.Get(transform.Find("offset/ShuoMing").gameObject).onClick = InlayLogic.OnShuoMingClick;
        //生成宝石
        UIEventListener.Get(itemFunObj.transform.Find("HeCheng").gameObject).onClick = InlayLogic.OnHeChenglick;
        //镶嵌宝石
        UIEventListener.Get(itemFunObj.transform.Find("XiangQian").gameObject).onClick = InlayLogic.OnXiangQianlick;
        //卸下宝石
        UIEventListener.Get(transform.Find("offset/XieXia").gameObject).onClick = (go) =>
        {            
            // With no gems inlaid on the selected role, a tip is shown and the unequip handler is
            // never reached.
            List<InlayItem> itemList = NSGameData.GameData.Instance.GetInlayDataList(selectRole.UUID);
            if (itemList.Count <= 0)
            {
                UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("900").Text);            
                return;
            }
            InlayLogic.OnXieXiaClick(go);
        };
        //镶嵌按钮
        UIEventListener.Get(transform.Find("offset/XiangQian").gameObject).onClick = InlayLogic.OnOneXiangQianClick;

        // Both arrow buttons share one handler, which receives the clicked object.
        UIEventListener.Get(transform.Find("offset/L").gameObject).onClick = InlayLogic.OnLAndRClick;
        UIEventListener.Get(transform.Find("offset/R").gameObject).onClick = InlayLogic.OnLAndRClick;

        transform.Find("offset/JiangLi/Label5").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("901").Text;

        // Composing gems changes bag counts, so the whole view is redrawn.
        eventAction = UIEventSystem.UIEventMgr.Register(ComposeEvent.Compose.ToString(), (a,b)=>
        {          
            RefreshUI();
        });
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        eventAction.DoOnceNull();
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        // Icons left from an earlier show are released first, so the list never grows past six.
        foreach(PartItemIcon item in inlayItemList)
        {
            item.GC();
        }
        inlayItemList.Clear();
        const int emptySlotNum = 6;
        for (int i = 0; i < emptySlotNum; i++)
        {
            // Slot parents are named 01 to 06, so the "0" prefix only works for up to nine slots.
            Transform father = transform.Find("offset/BaoShi/0" + (i + 1)).transform;
            PartItemIcon item = PartItemIcon.GetItemIcon(father, true, true);
            item.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0.8f);
            inlayItemList.Add(item);
        }
        shuXingItem = PartItemIcon.GetItemIcon(itemFunObj.transform.Find("TUBiao"), true, true);
        ShowInfo(heroTemplateID);
    }

    protected override void OnHideView(System.Action callbackAction)
    {        
        base.OnHideView(callbackAction);

        for (int i = 0; i < inlayItemList.Count; i++)
        {
            // Each icon is returned to the common pool rather than kept, because OnShowView
            // creates fresh ones.
            Pools.DeleteFromCommonPool(inlayItemList[i].gameObject);
        }
        inlayItemList.Clear();

        for (int i = 0; i < partGemList.Count; i++)
        {
            Pools.DeleteFromCommonPool(partGemList[i].gameObject);
        }
        partGemList.Clear();

        Pools.DeleteFromCommonPool(shuXingItem.gameObject);

        // Clearing this makes the next RefreshBagGemList select the first gem again.
        curGemId = string.Empty;
    }

    #region 信息展示

    public void ShowInfo(string templateID)
    {
        // If the inlay feature is still locked, the view keeps its current contents and nothing is
        // loaded.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.HERO_Inlay, true))
        {
            return;
        }

        if (string.IsNullOrEmpty(templateID))
        {
            templateID = NSGameData.GameData.MainRole.TemplateId;
            heroTemplateID = templateID;                
        }
        tagPlayerData mainRole = NSGameData.GameData.MainRole;
        selectRole = NSGameData.GameData.Instance.GetHeroByTempId(templateID);
        // Setting 100 stops every slot effect, because slot indexes only reach 5, so opening the
        // view plays no inlay animation.
        InlayLogic.oldInlayingIndex = 100;
        // The item panel is drawn once here from the old selection and again inside
        // RefreshBagGemList after the selection is checked.
        showItemInfo();
        RefreshUI();
    }

    public void RefreshUI()
    {
        partRoleHeadIcon.SetData(selectRole, ViewID.Invaild);

        // With no role config, the attack type is hidden and the rating setters are skipped.
        CONFIG_role.RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg(selectRole.TemplateId);
        if (roleCfg != null)
        {
            partRoleHeadIcon.SetShowAttackType(true);
            partRoleHeadIcon.SetHeroAtkTypeShow(true, roleCfg.attackType);
            partRoleHeadIcon.SetHeroGradeShow(false, roleCfg.HeroRating);
        }
        else
        {
            partRoleHeadIcon.SetShowAttackType(false);
        }
        // The bag list is refreshed first so selectItem is valid before the slots and bonuses are
        // drawn.
        RefreshBagGemList();

        InlayCfg inlayCfg = InlayCfgHelper.instance.GetConfig(selectRole.ModelID);
        // Maps gem level to how many inlaid gems have that level, for the three bonus checks
        // below.
        Dictionary<int, int> inlayLevelNumList = RefreshInlayingGem(inlayCfg);

        //额外属性1
        int extraAttrIndex = GetExtraAttrIndexFromInlay(inlayCfg.extraNum1, inlayCfg.extraLv1, inlayLevelNumList);
        ExtraArrtObj extraArrtObj = GetExtraAttrObj(extraAttrIndex, inlayCfg.extraLv1, inlayCfg.attrDesc1);
        // The condition text joins config texts 902, 903 and 904 around the required gem count and
        // the threshold level of the shown tier.
        string condition1 = CodeChineseHelper.instance.GetCfg("902").Text + inlayCfg.extraNum1 + CodeChineseHelper.instance.GetCfg("903").Text + extraArrtObj.quality + CodeChineseHelper.instance.GetCfg("904").Text;
        SetExtraAttrTxt(1, condition1, extraArrtObj.value, extraArrtObj.enoughtGetExtraAttr);


        //额外属性2
        extraAttrIndex = GetExtraAttrIndexFromInlay(inlayCfg.extraNum2, inlayCfg.extraLv2, inlayLevelNumList);
        extraArrtObj = GetExtraAttrObj(extraAttrIndex, inlayCfg.extraLv2, inlayCfg.attrDesc2);
        string condition2 = CodeChineseHelper.instance.GetCfg("902").Text + inlayCfg.extraNum2 + CodeChineseHelper.instance.GetCfg("903").Text + extraArrtObj.quality + CodeChineseHelper.instance.GetCfg("904").Text;
        SetExtraAttrTxt(2, condition2, extraArrtObj.value, extraArrtObj.enoughtGetExtraAttr);

        //额外属性3
        extraAttrIndex = GetExtraAttrIndexFromInlay(inlayCfg.extraNum3, inlayCfg.extraLv3, inlayLevelNumList);
        extraArrtObj = GetExtraAttrObj(extraAttrIndex, inlayCfg.extraLv3, inlayCfg.attrDesc3);
        string condition3 = CodeChineseHelper.instance.GetCfg("902").Text + inlayCfg.extraNum3 + CodeChineseHelper.instance.GetCfg("903").Text + extraArrtObj.quality + CodeChineseHelper.instance.GetCfg("904").Text;
        SetExtraAttrTxt(3, condition3, extraArrtObj.value, extraArrtObj.enoughtGetExtraAttr);
    }

    private void SetExtraAttrTxt(int conditionIndex, string conditionText, string valueText, bool isEnough)
    {
        // Labels are named by row, such as Label11 and Label21 for row 1, where the second label
        // holds the value.
        transform.Find("offset/JiangLi/Label1" + conditionIndex).GetComponent<UILabel>().text = conditionText;
        transform.Find("offset/JiangLi/Label2" + conditionIndex).GetComponent<UILabel>().text = valueText;
        // Green marks a bonus that has been reached, and gray marks the next tier still to reach.
        transform.Find("offset/JiangLi/Label2" + conditionIndex).GetComponent<UILabel>().color = isEnough ? Color.green : Color.gray;
    }

    /// <summary>
    /// Reads the threshold and the description at the same index from the two lists, so both lists
    /// must have the same order and enough entries.
    /// </summary>
    private ExtraArrtObj GetExtraAttrObj(int index, string strList , string valueList)
    {
        ExtraArrtObj extraArrtObj = new ExtraArrtObj();
        if (index < 0)
        {
            extraArrtObj.enoughtGetExtraAttr = false;
            extraArrtObj.index = 0;
        }
        else
        {
            extraArrtObj.enoughtGetExtraAttr = true;
            extraArrtObj.index = index;
        }

        string[] qualityList = strList.Split(',');

        // Int32.Parse throws on a non-numeric entry, unlike the TryParse used in
        // GetExtraAttrIndexFromInlay.
        extraArrtObj.quality = System.Int32.Parse(qualityList[extraArrtObj.index]);

        string[] valuesList = valueList.Split(',');

        extraArrtObj.value = valuesList[extraArrtObj.index];

        return extraArrtObj;
    }    

    /// <summary>
    /// Returns the index of the highest threshold that at least needNum inlaid gems meet or exceed,
    /// or -1 if none is met. Example: needLevel "3,5,7", needNum 2, map {4:1, 5:1, 7:1} gives 3
    /// gems for level 3, 2 for level 5 and 1 for level 7, so the result is 1.
    /// </summary>
    private int GetExtraAttrIndexFromInlay(int needNum, string needLevel, Dictionary<int, int> levelNumMap)
    {
        int maxLevel = -1;
        int levelIndex = -1;
        string[] levelArr = needLevel.Split(',');
        for (int i = 0; i < levelArr.Length; i++)
        {
            int level = -1;
            if (!System.Int32.TryParse(levelArr[i], out level))
            {
                // An entry that isn't a number is skipped, but the indexes of later entries still
                // count it.
                continue;
            }
            int curLevelGemNum = 0;
            foreach (var itr in levelNumMap)
            {
                int gemLv = itr.Key;
                // Gems at or above the threshold level all count toward it, so higher gems also
                // meet lower tiers.
                if (gemLv < level)
                {
                    continue;    
                }
                curLevelGemNum += itr.Value;
            }
            if (curLevelGemNum < needNum)
            {
                continue;    
            }            
            // The index of the largest threshold met is kept, even when the list isn't sorted.
            if (level > maxLevel)
            {
                maxLevel = level;
                levelIndex = i;
            }
        }

        return levelIndex;
    }

    private Dictionary<int, int> RefreshInlayingGem(InlayCfg inlayCfg)
    {
        List<InlayItem> itemDataList = NSGameData.GameData.Instance.GetInlayDataList(selectRole.UUID);
        Dictionary<int, int> inlayLevelNumMap = new Dictionary<int, int>();

        for (int i = 0; i < inlayItemList.Count; i++)
        {
            // Each slot's lock icon and label are found by the same 01 to 06 path as the icons.
            GameObject suoGo = transform.Find("offset/BaoShi" + "/0" + (i + 1) + "/Suo").gameObject;
            UILabel label = transform.Find("offset/BaoShi" + "/0" + (i + 1) + "/Label").GetComponent<UILabel>();

            // A locked slot's label shows the level at which it opens, followed by text 905.
            if (!InlayMgr.IsOpen(selectRole.ModelID, i, selectRole.Level))
            {
                suoGo.SetActive(true);
                label.text = InlayMgr.getOpenLv(selectRole.ModelID, i) + CodeChineseHelper.instance.GetCfg("905").Text;
            }
            else
            {
                suoGo.SetActive(false);
                label.text = CodeChineseHelper.instance.GetCfg("906").Text;
            }

            PartItemIcon item = inlayItemList[i];

            // The icon stays hidden unless the inlay data has an entry at this slot's position.
            item.gameObject.SetActive(false);
            
            if (itemDataList != null && itemDataList.Count > i)
            {
                InlayItem itemData = itemDataList[i];

                item.gameObject.SetActive(true);
                item.SetData(itemData.ModelId, false, false);
                PlayEffect(item, i);

                // An inlaid gem hides the lock and replaces the label with the gem's attribute
                // text.
                suoGo.SetActive(false);
                label.text = InlayMgr.getAttrValueDes(itemData.ModelId);

                UIEventListener.Get(item.gameObject).onClick = InlayLogic.OnItemClick;
                GemCfg itemCfg = (GemCfg)ItemCfgHelper.instance.GetConfig(itemData.ModelId);
                // Gems without a config are shown but are not counted toward the bonus thresholds.
                if (itemCfg != null && inlayCfg != null)
                {
                    if (!inlayLevelNumMap.ContainsKey(itemCfg.gemLevel))
                    {
                        inlayLevelNumMap[itemCfg.gemLevel] = 1;
                    }
                    else
                    {
                        inlayLevelNumMap[itemCfg.gemLevel] += 1;                        
                    }
                }
            }
        }
            
        // Resetting this after the loop means a slot effect set by InlayLogic plays on one refresh
        // only.
        InlayLogic.oldInlayingIndex = 100;

        return inlayLevelNumMap;
    }

    private void PlayEffect(PartItemIcon item , int index)
    {
        // Slots from oldInlayingIndex upward play the effect, and a value of 100 disables it for
        // all slots.
        if (index >= InlayLogic.oldInlayingIndex)
        {
            item.PlayEffect1();
        }
    }

    /// <summary>
    /// Used both to update pooled icons and to set up newly created ones, so each icon gets the bag
    /// click handler.
    /// </summary>
    private void SetItem(tagItemData data , PartItemIcon part)
    {
        part.SetData(data.id, data.modelId, data.count);        

        if (selectItem != null && selectItem.id.Equals(data.id))
        {
            selectItem = data;
        }

        UIEventListener.Get(part.gameObject).onClick = InlayLogic.OnBagItemClick;
    }

    private void RefreshBagGemList()
    {
        UIGrid grid = transform.Find("offset/Scroll View/Grid").GetComponent<UIGrid>();
        
        List<tagItemData> bagItemList = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.EItemType_INLAYMENT);
        noneGemTxt.SetActive(bagItemList.Count <= 0);
        // An empty bag clears the selection and hides the grid, and showItemInfo then hides the
        // item panel.
        if (bagItemList.Count == 0)
        {
            selectItem = null;
            curGemId = string.Empty;
            grid.gameObject.SetActive(false);

            showItemInfo();
            return;
        }
        else
        {
            grid.gameObject.SetActive(true);
        }

        // Bag gems are sorted by gem type ascending, then by config id descending.
        bagItemList.Sort(BagGemCompare);

        //更新背包物品
        PathUtil.RefreshList<tagItemData, PartItemIcon>(bagItemList, partGemList, SetItem, (d) =>
        {
            PartItemIcon item = PartItemIcon.GetItemIcon(grid.transform, true,true);
            SetItem(d, item);

            return item;
        });

        // Falls back to the first sorted gem when nothing is selected or the selected icon is no
        // longer in the list.
        if (curGemId == string.Empty || partGemList.Find(s => s.SlotId.Equals(curGemId)) == null)
        {
            selectItem = bagItemList[0];
            curGemId = partGemList[0].SlotId;
        }

        SetGemSelected(curGemId);
        showItemInfo();

        // The grid is repositioned after 0.05 seconds instead of at once.
        MultiTasks.AsynUITask.Run(0.05f, ()=> { grid.repositionNow = true; });
    }

    /// <summary>
    /// Gives the matching icon a green tick and clears all others, so an empty id clears every
    /// icon.
    /// </summary>
    public void SetGemSelected(string id)
    {
        curGemId = id;
        for (int i = 0; i < partGemList.Count; i++)
        {
            PartItemIcon icon = partGemList[i];

            if (icon.SlotId == id )
            {
                icon.SetSelectedState(GoodSelectState.Green_TickOff);
            }
            else
            {
                icon.SetSelectedState(GoodSelectState.None);
            }
        }
    }

    /// <summary>
    /// With nothing selected, the item panel is hidden and no config is read.
    /// </summary>
    public void showItemInfo()
    {
        if (selectItem == null)
        {
            itemFunObj.SetActive(false);
            return;
        }

        itemFunObj.SetActive(true);
        shuXingItem.SetData(selectItem.modelId, selectItem.count, false);
        GemCfg gemCfg = (GemCfg)ItemCfgHelper.instance.GetConfig(selectItem.modelId);

        if (gemCfg == null)
        {
            GameDebug.LogError("GemCfg id=" + selectItem.modelId + "is null");
            return;
        }

        itemFunObj.transform.Find("Label1").GetComponent<UILabel>().text = "" + gemCfg.name;
        ComposeCfg peizhicaigou = ItemCfgHelper.instance.GetItemComposeCfg(selectItem.modelId);
        UIButton button = itemFunObj.transform.Find("HeCheng").gameObject.GetComponent<UIButton>();

        // The compose button is disabled when the gem has no compose config.
        GameUtil.DisableButton(button, (peizhicaigou == null));

        itemFunObj.transform.Find("Label2").GetComponent<UILabel>().text = "" + InlayMgr.getAttrValueDes(selectItem.modelId);
        itemFunObj.transform.Find("Label3").GetComponent<UILabel>().text = CodeChineseHelper.instance.GetCfg("907").Text + selectItem.count;
        itemFunObj.transform.Find("Label4").gameObject.SetActive(true);
        // "[ff0000]" is an NGUI color tag that turns the level label red when the gem's level is
        // above the main role's level.
        string txtColor = gemCfg.level <= NSGameData.GameData.MainRole.Level ? string.Empty : "[ff0000]";
        itemFunObj.transform.Find("Label4").GetComponent<UILabel>().text = txtColor + CodeChineseHelper.instance.GetCfg("908").Text + gemCfg.level;
    }        

    /// <summary>
    /// Clears both the highlight and the selected data, while curGemId is set to empty by
    /// SetGemSelected.
    /// </summary>
    public void ClearSelectMaterial()
    {
        SetGemSelected(string.Empty);
        selectItem = null;
    }

    private int BagGemCompare(tagItemData left,tagItemData right)
    {
        GemCfg leftGemCfg = (GemCfg)ItemCfgHelper.instance.GetConfig(left.modelId);
        GemCfg rightGemCfg = (GemCfg)ItemCfgHelper.instance.GetConfig(right.modelId);
        int res = 0;
        // If either gem config is missing, the two items count as equal.
        if(leftGemCfg != null && rightGemCfg != null)
        {
            res = SortUtil.CompareAscending(leftGemCfg.gemType, rightGemCfg.gemType);
            if (res != 0)
            {
                return res;
            }
            res = SortUtil.CompareDescending(leftGemCfg.id, rightGemCfg.id);
        }
        return res;
    }
    #endregion
}
