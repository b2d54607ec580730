/*
 * Drives a screen for feeding materials into a hero's equipment to raise its attach star level.
 * OnBindViewElements builds six equipment slots, the hero head icon and an EquipAttachMaterial
 * helper, and passes GridSay and ChangeComponentUseMaterials to that helper as callbacks. Through
 * them, material picks come back as the progress bar, the level label and the coin cost.
 * RefreshView loads a hero by id, clears the labels and refills the slots through SetEquipList,
 * which re-selects the slot held in equipIndex via equipItemOnClick. Selecting an item loads the
 * config for its level and shows the materials, and SetGold walks the config chain to price the
 * one-key upgrade. Button actions are supplied from outside through write-only properties.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using System.Collections;
using GameFramework;

/// <summary>
/// 装备附魔界面
/// </summary>
public class EquipAttachView : UIBaseView
{
    #region UNITY 组件
    private UILabel materialBagTips;                             //备注 
    /// <summary>
    /// Built with GridSay and ChangeComponentUseMaterials as callbacks; totalExp, curAddExp,
    /// needCoin, MaterialCount and useMaterials are read back from it.
    /// </summary>
    private EquipAttachMaterial materials;

    private UILabel roleName;                                //佣兵名称
    private PartRoleHeadIcon roleHead;

    private UILabel equipName;                   //装备名称
    private UILabel levelTxt;                    //附魔 星等级
    




    private UISlider slider;

    #endregion

    /// <summary>
    /// Star level of the last config reached by following nextId from the selected item's level;
    /// set in SetGold and shown after the slash in the level label.
    /// </summary>
    private int MaxLevel = 0;

    /// <summary>
    /// Handle returned by the player data subscription in OnShowView; it is passed through
    /// DoOnceNull on hide, on destroy and before each new subscription.
    /// </summary>
    private Action cancel;

    /// <summary>
    /// Six slot components created once in OnBindViewElements; their nIndex values 0 to 5 are
    /// matched against each equipped item's EquipIndex.
    /// </summary>
    private List<PartEquipItem> partEquipList = new List<PartEquipItem>();             //子物体队列

    /// <summary>
    /// Display strings are read from the text config once, when the class is first initialized.
    /// </summary>
    public static readonly string full_level =
        ChineseCfgHelper.instance.GetString("FULIN_LEVEL_UPMAX");
    public static readonly string select_material =
        ChineseCfgHelper.instance.GetString("CHOOSE_FULIN_MATERIAL");
    public static readonly string select_equip =
        ChineseCfgHelper.instance.GetString("CHOOSE_EQUIP_TIPS");               //装备未选择
    public static readonly string not_enought_material =
        ChineseCfgHelper.instance.GetString("HAS_NOT_MATERIAL");
    public static readonly string not_choose_material =
        ChineseCfgHelper.instance.GetString("NOT_CHOOSE_MAT");                //未选择材料
    public static readonly string white_cannot_attach =
        ChineseCfgHelper.instance.GetString("WHITE_EQUIP_CANNOT_FULIN");      //白色装备不能强化
    public static readonly string full_exp =
        ChineseCfgHelper.instance.GetString("EQUIP_ATTACH_MAX_EXP");          //已满级

    /// <summary>
    /// Opens this view through UIManager under ViewID.UIEquipAttach, handing activeEvent to the
    /// manager unchanged.
    /// </summary>
    public static EquipAttachView ShowView(UIActiveEvent activeEvent)
    {
        return UIManager.Instance.ShowView<EquipAttachView>(ViewID.UIEquipAttach, activeEvent);
    }

    public PartEquipItem curEquipItem { get; private set; }               //当前装备item
    public RoleEquipAttachCfg curCfg { get; private set; }                //当前配置表

    /// <summary>
    /// Slot index to auto-select on the next SetEquipList; -1 matches no slot, so nothing is
    /// pre-selected.
    /// </summary>
    public int equipIndex { get; private set; }//当前佣兵装备栏位


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        var equipList = transform.Find("offset/EquipList").GetComponent<UIGrid>();
        // Existing children are removed first, so binding again does not stack slot objects on the
        // grid.
        GameUtil.DeleteAllChild(equipList.transform);   //销毁原有物体

        // Six slots, nIndex 0 to 5, each starting empty.
        for (int i = 0; i < 6; i++)
        {
            GameObject item = UIPoolManager.Instance.GetUIPrefab(PartEquipItem.GetIconPrefab(), ViewID.UIEquipAttach);
            UIUtility.AddChildToTarget(equipList.gameObject, item);
            var child = item.AddComponent<PartEquipItem>();
            child.nIndex = i;
            child.IsEmpty = true;
            partEquipList.Add(child);
        }

        slider = transform.Find("offset/Progress Bar").GetComponent<UISlider>();

        // Grid repositioning is deferred by 0.02 seconds instead of running at once after the
        // children are added.
        MultiTasks.AsynUITask.Run(0.02f, () => { equipList.repositionNow = true; });

        equipName = transform.Find("offset/EquipName").GetComponent<UILabel>();
        levelTxt = transform.Find("offset/Level").GetComponent<UILabel>();

        roleName = transform.Find("offset/HeroHead/Name").gameObject.GetComponent<UILabel>();
        materialBagTips = transform.Find("offset/BG/Tip").GetComponent<UILabel>();

        var headParent = transform.Find("offset/HeroHead").gameObject;
        // Head icon prefab gets a PartRoleHeadIcon; its RoleId is what OnActive later uses to
        // redraw the same hero.
        roleHead = (AssetManager.Instance.LoadRes(PartRoleHeadIcon.GetIconPrefab(), typeof(GameObject), false)
            as GameObject).AddComponent<PartRoleHeadIcon>();
        UIUtility.AddChildToTarget(headParent, roleHead.gameObject);

        // The material panel reports back through two callbacks: GridSay for tip text and
        // ChangeComponentUseMaterials with the resulting experience and config.
        materials = new EquipAttachMaterial(transform.Find("offset/Scroll View"),
            GridSay, ChangeComponentUseMaterials);
    }


    /// <summary>
    /// Turns cost labels red when the balance falls short. Coin is red only when needCoin is
    /// nonzero and value is below it. Gold compares value cast to int with needGold, which the
    /// setter keeps at zero or above, so a needGold of 0 with a non-negative balance stays white.
    /// </summary>
    public void ChangeMoney(eSpecialItemId type, long value)
    {
        if (transform == null) return;
        switch (type)
        {
            case eSpecialItemId.Coin:
                transform.Find("offset/NeedCoin/Label").GetComponent<UILabel>()
                    .color = value < needCoin && needCoin != 0 ? Color.red : Color.white;
                break;
            case eSpecialItemId.Gold:
                transform.Find("offset/oneKey/NeedGold/Label").GetComponent<UILabel>()
                    .color = (int)value < needGold ? Color.red : Color.white;
                break;
        }
    }



    protected override void OnActive()
    {
        base.OnActive();
        // On re-activation with a hero already shown, coin cost and material state are reset, then
        // that hero is redrawn with index -1, so no slot is pre-selected and the previous
        // selection is dropped.
        if (roleHead != null && !string.IsNullOrEmpty(roleHead.RoleId))    //更换界面的时候
        {
            if (materials != null)
            {
                needCoin = 0;
                materials.ClearMaterials();     //清除金币等信息
                materials.Clear();
            }
            RefreshView(false, -1, this.roleHead.RoleId);
        }
    }


    /// <summary>
    /// 刷新显示
    /// </summary>
    /// <param name="isRealClick">是否是直接点击进来的</param>
    /// <param name="index"></param>
    /// <param name="roleId"></param>
    public void RefreshView(bool isRealClick, int index = -1, string roleId = null)
    {
        // The one-key panel is shown only when the AttachAll privilege is enabled.
        bool IsOn = Privilege.PrivilegeDataMgr.CheckIsEnable(Privilege.HeroPrivilegeNames.AttachAll, false);
        transform.Find("offset/oneKey").gameObject.SetActive(IsOn);

        // heroData is used without a null check below, so roleId must name an existing role.
        var heroData = NSGameData.GameData.Instance.GetRoleDataByUUID(roleId);             //本人数据
        var roleHeroCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(heroData.TemplateId);
        this.roleName.text = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance
            .GetNameAddQuality(heroData.Name, heroData.QualityId);
        materialBagTips.text = select_equip;                                       //默认装备

        // Setting needGold to 0 also switches the one-key label to the not-chosen text through the
        // setter.
        needGold = 0;                                              //默认需要0个金币
        GridSay(select_equip);
        attrTxt = string.Empty;
        this.equipName.text = string.Empty;
        this.levelTxt.text = string.Empty;

        roleHead.SetData(heroData, ViewID.Invaild);         //选用人物
        roleHead.ShowEffcet();
        // equipIndex is set and curEquipItem cleared before SetEquipList; equipItemOnClick ignores
        // a click on the current item, so clearing it lets the requested slot be selected again.
        equipIndex = index;
        curEquipItem = null;
        SetEquipList(heroData.GetEquipList(), isRealClick); //选择装备
    }



    //结果
    void ChangeComponentUseMaterials(int curexp,RoleEquipAttachCfg virtualCfg, bool isRealClick)
    {
        // Shows the not-chosen tip while no material experience is selected, floats the experience
        // just added above the progress bar, then redraws through ChangeUseMaterials.
        GridSay(materials.totalExp <= 0 ? not_choose_material : string.Empty);   //没有材料添加
        if (materials.curAddExp > 0)
        {
            UIFloatTips.Show("[29F416]+" + materials.curAddExp, 0.5f, ViewID.UIEquipAttach, transform.FindChild("offset/Progress Bar/Background"));     //文本飘动
        }

        ChangeUseMaterials(curexp,virtualCfg, isRealClick);
    }


    void ChangeUseMaterials(int curexp,RoleEquipAttachCfg virtualCfg, bool isRealClick)
    {
        // Preview of curexp against virtualCfg, the config the selected materials would reach.
        // With curexp 30, needExp 100 and nextId nonzero, the bar is at 0.3 and the text reads
        // 30/100. At the last config (nextId 0), the bar is full and the text is full_exp;
        // experience above needExp is capped in the text.
        float value = curexp < virtualCfg.needExp && virtualCfg.nextId!=0 ? (float)curexp / virtualCfg.needExp : 1f;
        var text =
            curexp < virtualCfg.needExp ? curexp.ToString() : virtualCfg.needExp.ToString();
        text = virtualCfg.nextId!=0? text+"/"+virtualCfg.needExp : full_exp;
        setProgressBar(value, text);

        // The previewed star level gets a second colour only when it is above curCfg's level, so a
        // pending level gain stands out; curCfg must already be set.
        string suffix = virtualCfg.starLevel <= curCfg.starLevel ? "[393800]" : "[00ff00]";
        this.levelTxt.text = StringUtils.SetColor(ICfgHelper<CodeChineseHelper, CodeChineseCfg>
            .instance.GetCfg("708").Text, "[393800]")
             + StringUtils.SetColor(virtualCfg.starLevel.ToString(), suffix) + StringUtils.SetColor("/" + MaxLevel, "[393800]");

        // needCoin comes from the material panel; on a direct click, a cost of 0 means nothing is
        // picked, so the not-chosen tip replaces the earlier one.
        needCoin = materials.needCoin;
        if (isRealClick/*直接点击选中*/ && needCoin == 0)
        {
            GridSay(not_choose_material);
        }
    }

    /// <summary>
    /// Resets all six slots to empty and unselected, then fills them from the hero's equipment.
    /// Iteration stops at the first null entry or the first non-equipment item, and items after it
    /// are not placed.
    /// </summary>
    void SetEquipList(IEnumerable<EquipItem> equipList, bool isRealClick)
    {
        //先将装备信息全部清空
        foreach (var eq in partEquipList)
        {
            eq.IsEmpty = true;
            eq.Selected = false;
            eq.SetData(null);
        }

        //设置初始状态
        foreach (var item in equipList)
        {
            //如果还没有加载好，那么就返回
            if (item == null) return;
            if (ItemCfgHelper.GetItemTypeById(item.ModelId) != ItemBag.EItemTypeDef.ITEM_TYPE_EQUIP)
            {
                return;
            }
            // Slot is chosen by the item's EquipIndex, not by its position in the list.
            var equip = partEquipList.Find(s => s.nIndex == (int)item.EquipIndex);
            equip.SetData(item);
            equip.IsEmpty = false;
            equip.Selected = false;
            equip.ItemClick = equipItemOnClick;

            // Only the slot matching equipIndex is auto-selected; with equipIndex -1 none is.
            if (equipIndex == equip.nIndex)  //显示对应的装备
            {
                equipItemOnClick(equip.gameObject, isRealClick);
            }
        }
    }

    void equipItemOnClick(GameObject item, bool isRealClick)
    {
        // Re-selecting the current item or an empty slot changes nothing. Quality-0 items are
        // refused with a tip and the prior selection stays. Otherwise the new slot is selected,
        // the config for its level is loaded, the material panel shows it, and SetGold prices the
        // one-key upgrade.
        PartEquipItem curItemTemp = item.GetComponent<PartEquipItem>();
        if (curItemTemp == curEquipItem || curItemTemp.data == null) return;   //如果是同一个或没有数据则不切换
        //下面开始判断装备的品质
        var equipCfg = ItemCfgHelper.instance.getHeroEquipCfg(curItemTemp.nId);
        if (equipCfg != null && equipCfg.quality == 0)
        {
            GridSay(ChineseCfgHelper.instance.GetString("WHITE_EQUIP_CANNOT_FULIN"));
            return;
        }
        if (curEquipItem != null)
        {
            curEquipItem.Selected = false;
        }
        equipName.text = equipCfg.name;
        curEquipItem = curItemTemp;
        curItemTemp.Selected = true;
        equipIndex = curItemTemp.nIndex;         //选择装备

        curItemTemp.ShowEffect2();
        materialBagTips.text = string.Empty;

        GridSay(select_material);
        // The extra tip appears only when isRealClick is false.
        if (!isRealClick)
        {
            UIMsgTips.Show(
            ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("873").Text);
        }

        curCfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.instance
            .GetConfig(curEquipItem.data.Level);

        materials.ShowData(curCfg, curEquipItem.data.Exp);

        // With no material available, the bag tip warns of missing material.
        materialBagTips.text = materials.MaterialCount != 0 ? string.Empty : not_enought_material;
        ChangeUseMaterials(curEquipItem.data.Exp,curCfg, isRealClick);
        materials.ClearSelected();
        // With a config, attribute text is built from the item and curCfg.attriPercent; without
        // one, a fallback text from the code text config is shown.
        attrTxt = curCfg != null ? ItemCfgHelper.instance.GetEquipAttriById(curEquipItem.nId,curCfg.attriPercent, "[2f2f2f]", "[33CC00]") :
                               ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("874").Text;    //空

        SetGold();
    }




    public void GridSay(string tip)
    {
        // Tip label is visible only for a non-empty tip; an empty or null tip hides it.
        transform.Find("offset/Tips").gameObject.SetActive(!string.IsNullOrEmpty(tip));
        transform.Find("offset/Tips").GetComponent<UILabel>().text = tip;
    }


    public void ClearMaterials()
    {
        // Drops the material choices and the current item, then zeroes the bar and the coin cost.
        materials.ClearMaterials();
        curEquipItem = null;
        ClearVituralAttachInfo();
    }



    #region 清除虚拟信息

    void ClearVituralAttachInfo()
    {
        setProgressBar(0f, string.Empty);
        needCoin = 0;

        materials.ClearSelected();

    }

    #endregion



    private void SetGold()
    {
        // 获取装备可以升级到满级的总经验
        var equipCfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.
                        instance.GetConfig(curEquipItem.data.Level);
        int totalExp = 0;
        while (equipCfg != null && equipCfg.nextId != 0)
        {
            totalExp += equipCfg.needExp;
            equipCfg = ICfgHelper<RoleEquipAttachCfgHelper, RoleEquipAttachCfg>.
                        instance.GetConfig(equipCfg.nextId);
        }

        // MaxLevel is the star level of the final config, the one whose nextId is 0.
        MaxLevel = equipCfg.starLevel;
        levelTxt.text = StringUtils.SetColor(ICfgHelper<CodeChineseHelper, CodeChineseCfg>
            .instance.GetCfg("708").Text + curCfg.starLevel + "/" + MaxLevel, "[393800]");

        // The integer product comes first, then float division, giving 0.6 gold per missing
        // experience rounded up; a negative result is clamped to 0 by the setter.
        needGold = Mathf.CeilToInt((totalExp - curEquipItem.data.Exp) * 6 / 10f);
    }




    #region 属性

    private int _needGold;           //需要Gold  一键强化
    public int needGold
    {
        get { return _needGold; }
        // Clamps to zero, then refreshes the one-key cost: the gold icon shows only for a positive
        // cost, the not-chosen text shows at zero, and the label turns red when the player's Gold
        // is below the cost.
        private set
        {
            _needGold = value;
            if (_needGold < 0)
            {
                _needGold = 0;
            }

            transform.Find("offset/oneKey/NeedGold/Gold").gameObject.SetActive(_needGold > 0);

            transform.Find("offset/oneKey/NeedGold/Label").GetComponent<UILabel>().text =
                _needGold <= 0 ? not_choose_material : _needGold.ToString();
            transform.Find("offset/oneKey/NeedGold/Label").GetComponent<UILabel>()
                .color = NSGameData.GameData.MainRole.Gold < _needGold && _needGold != 0 ? Color.red : Color.white;
        }
    }


    private int _needCoin = 0;         //需要金币   强化
    public int needCoin
    {
        get { return _needCoin; }
        // Clamps negatives to zero, then shows the amount label and coin icon for a positive cost,
        // or the description label at zero; red when the player's Coin is short.
        private set
        {
            _needCoin = value;
            if (_needCoin <= 0)
            {
                _needCoin = 0;
            }

            var goldValue = transform.FindChild("offset/NeedCoin/Label").GetComponent<UILabel>();
            var noSelect = transform.FindChild("offset/NeedCoin/LabelDesc").gameObject;
            var goldImage = transform.FindChild("offset/NeedCoin/Coin").gameObject;

            goldValue.color =
                NSGameData.GameData.MainRole.Coin < _needCoin && _needCoin != 0 ? Color.red : Color.white;
            bool isActive = _needCoin > 0;
            if (isActive)
            {
                goldValue.text = _needCoin.ToString();
            }

            goldValue.gameObject.SetActive(isActive);
            noSelect.SetActive(!isActive);
            goldImage.SetActive(isActive);
        }
    }


    private string attrTxt
    {
        // Splits attribute text across two labels. Empty text clears both, and a single line goes
        // to the left label in black. Multi-line text puts the first three lines on the left and
        // the rest on the right, each side starting with a colour tag; five lines give three left
        // and two right.
        set
        {
            var des1 = transform.Find("offset/AttrTextleft").gameObject.GetComponent<UILabel>();
            var des2 = transform.Find("offset/AttrTextRight").gameObject.GetComponent<UILabel>();
            if (value.Equals(string.Empty))
            {
                des1.text = value;
                des2.text = value;
                return;
            }
            if (value.IndexOf("\n") == -1)
            {
                des1.text = value;
                des1.color = Color.black;
                des2.text = string.Empty;
                return;
            }
            var strArray = value.Split('\n');
            des1.text = "[2f2f2f]";
            des2.text = "[2f2f2f]";
            int halfLength = 3;
            for (int i = 0; i < strArray.Length; i++)
            {
                if (i < halfLength)
                {
                    des1.text += strArray[i] + "\n";
                }
                else
                {
                    des2.text += strArray[i] + "\n";
                }
            }
        }
    }

    void setProgressBar(float value, string text)
    {
        // Only a value of exactly 1 swaps to the full-bar sprite.
        transform.Find("offset/Progress Bar/Foreground").GetComponent<UISprite>().spriteName =
            value == 1f ? "ect_progress_1_02" : "ect_progress_1_01";
        slider.value = value;
        transform.Find("offset/Progress Bar/value").GetComponent<UILabel>().text = text;
    }

    public Dictionary<string, int> useMaterials
    {
        // Returns the material panel's useMaterials dictionary directly.
        get { return materials.useMaterials; }
    }

    #endregion




    #region 设置按钮事件的方法

    public System.Action AttachBtnOnClick
    {
        // Write-only: assigning an action wires the attach button, and while no item is selected a
        // click only shows the select-equipment tip.
        set
        {
            gameObject.GetEvtListener("offset/StrengthBtn").onClick = (obj) =>
            {
                if (curEquipItem == null)
                {
                    GridSay(select_equip);//未选中装备
                    return;
                }
                value();
            };
        }
    }



    public System.Action OneKeyAttackBtnOnClick
    {
        // Same guard as AttachBtnOnClick, applied to the one-key button.
        set
        {
            gameObject.GetEvtListener("offset/oneKey/OneKeyStrengthBtn").onClick = (obj) =>
            {
                if (curEquipItem == null)
                {
                    GridSay(select_equip);//未选中装备
                    return;
                }
                value();
            };
        }
    }



    public System.Action ChooseRoleOnClick
    {
        // The head icon and the choose-hero button both run the same assigned action.
        set
        {
            roleHead.m_IconOnClick = (s) =>
            {
                value();
            };

            gameObject.GetEvtListener("offset/ChooseHeroBtn").onClick = (obj) =>
            {
                value();
            };
        }
    }




    public System.Action HideView
    {
        set
        {
            // The assigned action runs before this view is closed through the UI manager.
            gameObject.GetEvtListener("offset/BackBtn").onClick = (obj) =>
            {
                value();
                uiManager.CloseView(ID, null);
            };
        }
    }

    #endregion




    /// <summary>
    /// 显示界面的时候
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        // Any earlier handle goes through DoOnceNull before a new subscription replaces it.
        cancel.DoOnceNull();

        cancel = NSGameData.GameData.MainRole.tagPlayerDataStream.SubscribeAndFire((arg1, arg2) =>
        {
            // Notifications with arg2 true are ignored; the others recolor the gold and coin costs
            // from the player data.
            if (arg2)
            {
                return;
            }
            ChangeMoney(eSpecialItemId.Gold, arg1.Gold);
            ChangeMoney(eSpecialItemId.Coin, arg1.Coin);
        });

        // The scroll view returns to its start position each time the view is shown.
        var scrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        scrollView.ResetPosition();
    }

    protected override void OnHideView(Action callbackAction)
    {
        // Drops the selection, subscription and material state before the base hide runs.
        curEquipItem = null;
        cancel = cancel.DoOnceNull();
        if (materials != null)
        {
            materials.ClearMaterials();
            materials.Clear();
        }

        base.OnHideView(callbackAction);
    }

    void OnDestroy()
    {
        // The subscription and material state are also released when the object is destroyed.
        cancel = cancel.DoOnceNull();
        if (materials != null)
        {
            materials.ClearMaterials();
            materials.Clear();
        }
    }
}
