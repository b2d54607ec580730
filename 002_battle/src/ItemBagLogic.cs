/*
 * Runs the item bag window through one private instance that holds the selected item, the active
 * category tab and the callbacks that undo its event subscriptions. ShowBagView hands off to a Lua
 * override when one is registered; otherwise it opens the view unless the view is already showing.
 * InitView runs after ShowView returns, and ActionEvent runs InitView and UpdateView whenever the
 * view invokes its callbacks. InitView wires the buttons and subscribes to item-changing events.
 * UpdateView highlights the tab, filters and sorts the game's item list, keeps or replaces the
 * selection, pushes the list to the view and refreshes the detail panel. The close and destroy
 * handlers run the stored callbacks and clear them.
 */
using System.Collections.Generic;
using UnityEngine;
using UIEventSystem;

internal class ItemBagLogic
{
    /// <summary>
    /// The format string is read from config when the class loads; UpdateSelectItemInfo fills {0}
    /// with a colour tag and {1} with the required level.
    /// </summary>
    private static string USE_TIP_LABEL = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("678").Text; //"使用等级：{0}{1}";

    private const string BUTTON_UNSELECT_BG = "lable_01_n_01";
    private const string BUTTON_SELECT_BG = "lable_01_h_01";

    private UIItemBagView bagView;
    /// <summary>
    /// The selected record; each list rebuild swaps it for the matching record from fresh game
    /// data, matched by id.
    /// </summary>
    private tagItemData curSelectItem;
    /// <summary>
    /// EIT_INVALID stands for the All tab.
    /// </summary>
    private ItemBag.EItemTypeDef itemType = ItemBag.EItemTypeDef.EIT_INVALID;
    /// <summary>
    /// Holds the callbacks returned by UIEventMgr.Register; ClearAllAction invokes each one and
    /// then empties the list.
    /// </summary>
    private List<System.Action> cancelEventCallback = new List<System.Action>();
    private bool needRefreshSelect = true;

    private static readonly ItemBagLogic instance = new ItemBagLogic();
    
    public static void ShowBagView(ItemBag.EItemTypeDef itemType = ItemBag.EItemTypeDef.EIT_INVALID)
    {
        if (CSharpFunctionToLua.Check("ItemBagLogic", "ShowBagView") == true)
        {
            CSharpFunctionToLua.CallLuaFunction("ItemBagLogic", "ShowBagView", itemType);
            return;
        }
        // A repeat call while the bag is open returns here, so the open view's tab and selection
        // stay unchanged.
        if (GameFramework.UIManager.Instance.IsOnShowing(ViewID.UIItemBag))
        {
            return;
        }

        instance.Show(itemType);
    }

    
    private void Show(ItemBag.EItemTypeDef itemType = ItemBag.EItemTypeDef.EIT_INVALID)
    {
        // Show starts on the given tab with no selection.
        curSelectItem = null;
        this.itemType = itemType;

        GameFramework.ViewData viewData = new GameFramework.ViewData();
        // The lambda reads curSelectItem when the view invokes it, so the first item is
        // auto-selected only if nothing is selected at that moment.
        System.Action<GameFramework.View> viewAction = view => ActionEvent(view, curSelectItem == null);
        viewData.data = viewAction;
        bagView = GameFramework.UIManager.Instance.ShowView<UIItemBagView>(
                                                ViewID.UIItemBag, 
                                                viewData,
                                                view => ActionEvent(view));
        InitView();
    }

    private void InitView()
    {
        bagView.SetSellBtnAction(SetSellBtnHandler);
        bagView.SetDetailBtnAction(SetDetailBtnHandler);

        bagView.SetAllBtnAction(SetAllBtnHandler);
        bagView.SetEquipBtnAction(SetEquipBtnHandler);
        bagView.SetPieceBtnAction(SetPieceBtnHandler);
        bagView.SetGemBtnAction(SetGemBtnHandler);
        bagView.SetConsumeBtnAction(SetConsumeBtnHandler);

        bagView.SetCloseBtnAction(SetCloseHandler);
        bagView.SetItemClickAction(SetItemClickHandler);
        bagView.OnDestroyActicon(SetDestoryHandler);
        bagView.SetOnHideViewAction(SetOnHideViewHandler);

        // Each of the five subscriptions rebuilds the list with refreshSelect false, so the
        // current selection survives a sell, compose, hero-exp, use or syn event if its item still
        // exists.
        System.Action sellCb = UIEventMgr.Register(SellItemEvent.SellItem.ToString(), (a, b) =>
        {
            UpdateView(false, true);
        });
        System.Action composeCb = UIEventMgr.Register(ComposeEvent.Compose.ToString(), (a, b) =>
        {
            UpdateView(false, true);
        });

        System.Action herosCb = UIEventMgr.Register(HeroExpConsumeEvent.HeroExpConsume.ToString(), (a, b) =>
        {
            UpdateView(false, true);
        });
        System.Action useCb = UIEventMgr.Register(ItemEventType.USE_ITEM.ToString(), (a, b) =>
        {
            UpdateView(false, true);
        });
        System.Action synCb = UIEventMgr.Register(ItemEventType.SYN_ITEM.ToString(), (a, b) =>
        {
            UpdateView(false, true);
        }); 

        cancelEventCallback.Add(sellCb);
        cancelEventCallback.Add(composeCb);
        cancelEventCallback.Add(herosCb);
        cancelEventCallback.Add(useCb);
        cancelEventCallback.Add(synCb);
    }

    private void ActionEvent(GameFramework.View baseView, bool refreshSelect = false)
    {
        // Rebinds to the view instance the framework hands back before wiring and refreshing it.
        bagView = baseView as UIItemBagView;
        InitView();
        UpdateView(refreshSelect, true);
    }

    private void UpdateView(bool refreshSelect = true, bool updateData = false)
    {
        // isShowAllPage is passed on as the comparer's new-state flag, so new items float to the
        // top only on the All tab.
        bool isShowAllPage = itemType == ItemBag.EItemTypeDef.EIT_INVALID;

        OnSwitchPageHandler();

        bool updateGridPos = true;
        List<tagItemData> list = getItemDataList(refreshSelect, updateData,
            isShowAllPage,
            out updateGridPos);

        // The selection id is sent before the list so the view can mark the selected cell while it
        // builds the grid.
        bagView.UpdateSelectItemData(curSelectItem != null ? curSelectItem.id : null);

        bagView.UpdateItemData(list, updateGridPos, isShowAllPage);

        // False here means a list rebuild does not call RefreshView; only a user click does.
        UpdateItemInfo(false);
    }

    /// <summary>
    /// Filters the game's items for the current tab, sorts them and settles the selection.
    /// updateGridPos is returned false only when the previous selection was found again.
    /// </summary>
    private List<tagItemData> getItemDataList(
        bool refreshSelect,
        bool updateData,
        bool isShowNewState,
        out bool updateGridPos)
    {
        updateGridPos = true;

        List<tagItemData> list = new List<tagItemData>();
        bool hasSelectInList = false; //是否包含选中的那项

        var data = NSGameData.GameData.Instance.GetItemList();
        foreach (tagItemData item in data)
        {
            // Items whose modelId has no config are skipped entirely, so they neither appear in
            // the list nor count as the kept selection.
            if (ItemCfgHelper.instance.GetConfig(item.modelId) == null)
                continue;

            if (itemType == ItemBag.EItemTypeDef.EIT_INVALID)
            {
                // The All tab leaves out essentials and magic items.
                if (item.type != ItemBag.EItemTypeDef.EIT_ESSENTIAL && item.type != ItemBag.EItemTypeDef.EIT_MAGIC)
                {
                    list.Add(item);
                }
            }
            else if (itemType == item.type)
            {
                list.Add(item);
            }
            else if( itemType == ItemBag.EItemTypeDef.EIT_HEROPIECE && item.type == ItemBag.EItemTypeDef.EIT_MAGICPIECE)
            {
                list.Add(item);
            }

            // The match is checked for every item that has a config, whether or not it passed the
            // tab filter above.
            if (!refreshSelect && curSelectItem != null && curSelectItem.id.Equals(item.id))
            {
                curSelectItem = item;
                hasSelectInList = true;
                updateGridPos = false;
            }
        }

        // A selection whose id no longer exists, for example after its last unit was sold, is
        // dropped here.
        if (!hasSelectInList)
        {
            curSelectItem = null;
        }

        ItemComparer cmp = ItemComparer.Instance;
        // The comparer is shared, so its flag must be set before every sort.
        cmp.ComparatorNewState = isShowNewState;

        list.Sort(cmp);
        
        // Falls back to the first sorted item. Switching tabs passes refreshSelect true, so the
        // new tab opens with its top item selected; an empty list leaves nothing selected.
        if (refreshSelect || curSelectItem == null)
        {
            if (list.Count > 0)
            {
                curSelectItem = list[0];
            }
            else
            {
                curSelectItem = null;
            }
        }
        return list;
    }

    /// <summary>
    /// Gives the selected background to the tab whose type matches itemType and the unselected one
    /// to all others; a type that matches none of these six leaves every tab unselected.
    /// </summary>
    private void OnSwitchPageHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_INVALID)
        {
            bagView.SetAllBtnBG(BUTTON_SELECT_BG);
        }
        else
        {
            bagView.SetAllBtnBG(BUTTON_UNSELECT_BG);
        }

        if (itemType == ItemBag.EItemTypeDef.EIT_EQUIP)
        {
            bagView.SetEquipBtnBG(BUTTON_SELECT_BG);
        }
        else
        {
            bagView.SetEquipBtnBG(BUTTON_UNSELECT_BG);
        }

        if (itemType == ItemBag.EItemTypeDef.EIT_HEROPIECE)
        {
            bagView.SetPieceBtnBG(BUTTON_SELECT_BG);
        }
        else
        {
            bagView.SetPieceBtnBG(BUTTON_UNSELECT_BG);
        }

        if (itemType == ItemBag.EItemTypeDef.EIT_MAGIC)
        {
            bagView.SetMagicBtnBG(BUTTON_SELECT_BG);
        }
        else
        {
            bagView.SetMagicBtnBG(BUTTON_UNSELECT_BG);
        }

        if (itemType == ItemBag.EItemTypeDef.EIT_STONE)
        {
            bagView.SetGemBtnBG(BUTTON_SELECT_BG);
        }
        else
        {
            bagView.SetGemBtnBG(BUTTON_UNSELECT_BG);
        }

        if (itemType == ItemBag.EItemTypeDef.EIT_CONSUME)
        {
            bagView.SetConsumeBtnBG(BUTTON_SELECT_BG);
        }
        else
        {
            bagView.SetConsumeBtnBG(BUTTON_UNSELECT_BG);
        }
    }

    #region Button Handler

    /// <summary>
    /// The tab handlers share one pattern: a click on the active tab does nothing, and any other
    /// tab sets itemType and rebuilds with refreshSelect true.
    /// </summary>
    private void SetAllBtnHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_INVALID)
        {
            return;
        }

        itemType = ItemBag.EItemTypeDef.EIT_INVALID;
        UpdateView(true, false);
    }

    private void SetEquipBtnHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_EQUIP)
        {
            return;
        }

        itemType = ItemBag.EItemTypeDef.EIT_EQUIP;
        UpdateView(true, false);
    }

    private void SetPieceBtnHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_HEROPIECE)
        {
            return;
        }

        itemType = ItemBag.EItemTypeDef.EIT_HEROPIECE;
        UpdateView(true, false);
    }

    private void SetMagicBtnHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_MAGIC)
        {
            return;
        }

        itemType = ItemBag.EItemTypeDef.EIT_MAGIC;
        UpdateView(true, false);
    }

    private void SetGemBtnHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_STONE)
        {
            return;
        }

        itemType = ItemBag.EItemTypeDef.EIT_STONE;
        UpdateView(true, false);
    }

    private void SetConsumeBtnHandler()
    {
        if (itemType == ItemBag.EItemTypeDef.EIT_CONSUME)
        {
            return;
        }

        itemType = ItemBag.EItemTypeDef.EIT_CONSUME;
        UpdateView(true, false);
    }
    
    //更新选中的信息
    private void UpdateSelectItemInfo()
    {
        // Fills the detail panel for curSelectItem, or shows the no-item label and hides the panel
        // when nothing is selected.
        if (curSelectItem == null)
        {
            bagView.SetNoItemLabelShow(true);
            bagView.SetItemInfoShow(false);

            return;
        }

        bagView.SetNoItemLabelShow(false);
        bagView.SetItemInfoShow(true);

        int itemId = curSelectItem.modelId;
        
        var itemInfo = ItemCfgHelper.instance.GetConfig(itemId);

        bagView.SetItemIcon(null,itemInfo.icon);
        //品级
        string qulity = SpriteUtil.GetGoodsQuality(itemInfo.quality);
        bagView.SetItemQuality(qulity);
        bagView.SetItemName(itemInfo.name);

        //拥有
        string numLabel = ChineseCfgHelper.instance.GetString("48").Replace("{1}", curSelectItem.count.ToString());
        bagView.SetItemNum(numLabel);
        //售价
        bagView.SetSellPrice(itemInfo.sellPrice.ToString());

        // This local shadows the tab field and holds the selected item's own type from its config.
        var itemType = ItemCfgHelper.GetItemTypeById(itemId);
        if (itemType == ItemBag.EItemTypeDef.EIT_HEROPIECE)
        {
            if(itemInfo.consumeType == 6)
            {
                bagView.SetItemMarkShow(false);
            }
            else
            {
                bagView.SetItemMarkShow(true);
                bagView.SetItemMarkBG("JiaoBiao_SuiPian");
            }
        }
        else if (itemType == ItemBag.EItemTypeDef.EIT_ESSENTIAL)
        {
            bagView.SetItemMarkShow(true);
            bagView.SetItemMarkBG("JiaoBiao_LingHunShi");
        }
        else if (itemType == ItemBag.EItemTypeDef.EIT_MAGIC)
        {
            var magicCfg = itemInfo as MagicCfg;
            // Among magic items, only pieces get the fragment mark; other magic items, or a config
            // that is not a MagicCfg, hide it.
            if (magicCfg != null && magicCfg.magicType == (int) ItemBag.EMagicType.EMT_PIECE)
            {
                bagView.SetItemMarkShow(true);
                bagView.SetItemMarkBG("JiaoBiao_SuiPian");
            }
            else
            {
                bagView.SetItemMarkShow(false);
            }
        }
        else
        {
            bagView.SetItemMarkShow(false);
        }

        List<string> itemAttr = ItemCfgHelper.instance.GetAttrListById(itemId);
        string finalAttrStr = string.Empty;
        // Each attribute line gets a trailing newline; for example, ["A","B"] gives "A\nB\n", and
        // an empty list gives an empty string.
        for (int i = 0;i < itemAttr.Count ;i++)
        {
            finalAttrStr = finalAttrStr + itemAttr[i] +"\n";
        }
        bagView.SetItemAttrDesc(finalAttrStr);
        // With no attributes, the attribute area shows the description and the description area
        // shows itemspit for magic and consumables, or is empty otherwise. With attributes, the
        // description moves to the description area.
        if (finalAttrStr.Length <= 0)
        {
            bagView.SetItemAttrDesc(itemInfo.description);
            if (itemType == ItemBag.EItemTypeDef.EIT_MAGIC)
            {
                var magicCfg = itemInfo as MagicCfg;
                bagView.SetItemDesc(magicCfg.itemspit);
            }
            else if (itemType == ItemBag.EItemTypeDef.EIT_CONSUME)
            {
                var consumeCfg = itemInfo as ConsumeCfg;
                bagView.SetItemDesc(consumeCfg.itemspit);
            }

            else
            {
                bagView.SetItemDesc(string.Empty);
            }
        }
        else
        {
            bagView.SetItemDesc(itemInfo.description);
        }

        if (itemType == ItemBag.EItemTypeDef.EIT_CONSUME)
        {
            ConsumeCfg consumeCfg = itemInfo as ConsumeCfg;
            // The use-level line appears only for usable consumables. For example, role level 20
            // against useLevel 30 selects the second colour tag and shows the unusable background.
            if (consumeCfg.isUse == 1)
            {
                int mainRoleLv = NSGameData.GameData.MainRole.Level;
                bool isLevelEnough = mainRoleLv >= consumeCfg.useLevel;
                bagView.SetUseLevel(string.Format(USE_TIP_LABEL, isLevelEnough ? "[25ae00]" : "[e80100]", consumeCfg.useLevel));
                bagView.SetUnuseBgShow(!isLevelEnough);
            }
            else
            {
                bagView.SetUseLevel(string.Empty);
                bagView.SetUnuseBgShow(false);
            }
        }
        else
        {
            bagView.SetUseLevel(string.Empty);
            bagView.SetUnuseBgShow(false);
        }
    }

    /// <summary>
    /// 更新详情面板的按钮Label
    /// </summary>
    public void UpdateDetailBtnLabel()
    {
        // Sets the detail button's label and enabled state for the selected item, after first
        // deferring to a Lua override when one is registered. Consumables read USE or DETAIL
        // depending on isUse, and consumeType 24 disables the button. Hero pieces and stones read
        // COMPOSE, but a stone with no compose target is greyed out. Magic pieces read COMPOSE,
        // other magic items hide the button, and every other type reads DETAIL.
        if (CSharpFunctionToLua.Check("ItemBagLogic", "UpdateDetailBtnLabel") == true)
        {
            CSharpFunctionToLua.CallLuaFunction("ItemBagLogic", "UpdateDetailBtnLabel");
            return;
        }
        
        if (curSelectItem == null)
        {
            return;
        }

        // Both flags default to true; only the consumeType 24 and non-composable stone cases
        // change them.
        bool detailBtnEnable = true;
        bool detailBtnDisunable = true;
        string detailBtnLabel = string.Empty;
        
        int id = curSelectItem.modelId;
        ItemBag.EItemTypeDef itemType = ItemCfgHelper.GetItemTypeById(id);
       
        // The button is shown up front so only the non-piece magic branch hides it.
        bagView.SetDetailBtnShow(true);

        if (itemType == ItemBag.EItemTypeDef.EIT_CONSUME)
        {
            ConsumeCfg consumeCfg = (ConsumeCfg)ItemCfgHelper.instance.GetConfig(id);

            if (consumeCfg.isUse == 0)
            {
                detailBtnLabel = ChineseCfgHelper.instance.GetString("DETAIL");
            }
            else
            {
                detailBtnLabel = ChineseCfgHelper.instance.GetString("USE");
            }
            
            if (consumeCfg.consumeType == 24)
            {
                detailBtnEnable = false;
                detailBtnDisunable = true;
            }
        }
        else if (itemType == ItemBag.EItemTypeDef.EIT_HEROPIECE || itemType == ItemBag.EItemTypeDef.EIT_STONE)
        {
            detailBtnLabel = ChineseCfgHelper.instance.GetString("COMPOSE");
            if (itemType == ItemBag.EItemTypeDef.EIT_STONE)
            {
                GemCfg gemCfg = (GemCfg)ItemCfgHelper.instance.GetConfig(id);
                if (gemCfg == null || gemCfg.composeItemID == -1)
                {
                    // The label is wrapped in a colour tag with the closing [-], and both flags
                    // are cleared.
                    detailBtnLabel = "[969696]" + detailBtnLabel + "[-]"; //禁用时 显示状态
                    detailBtnEnable = false;
                    detailBtnDisunable = false; 
                }
            }
        }
        else if (itemType == ItemBag.EItemTypeDef.EIT_MAGIC)
        {
            MagicCfg magicCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(id); 
            if (magicCfg.magicType == (int)ItemBag.EMagicType.EMT_PIECE)
            {
                detailBtnLabel = ChineseCfgHelper.instance.GetString("COMPOSE");
            }
            else
            {
                bagView.SetDetailBtnShow(false);
            }
        }
        else
        {
            detailBtnLabel = ChineseCfgHelper.instance.GetString("DETAIL");
        }
        
        bagView.SetDetailBtnLabel(detailBtnLabel);
        // Passes the negated enable flag together with the second flag unchanged.
        bagView.SetDetailBtnDis(!detailBtnEnable, detailBtnDisunable);
    }

    private void SetSellBtnHandler()
    {
        if (curSelectItem == null)
        {
            return;
        }

        //打开售卖界面
        SellItemLogic.ShwoSellItemView(curSelectItem);
    }

    /// <summary>
    /// Runs the action for the selected item. It branches on the record's own type field, whereas
    /// the label method uses the config type.
    /// </summary>
    private void SetDetailBtnHandler()
    {
        if (curSelectItem == null)
            return;

        int id = curSelectItem.modelId;
        ItemBag.EItemTypeDef itemType = curSelectItem.type;

        if (itemType == ItemBag.EItemTypeDef.EIT_CONSUME)
        {
            ConsumeCfg consumeCfg = (ConsumeCfg)ItemCfgHelper.instance.GetConfig(id);

            if (consumeCfg.isUse == 1)
            {
                int mainRoleLv = NSGameData.GameData.MainRole.Level;
                // Usable consumables check the main role's level first; if the level is too low, a
                // tip is shown and nothing else runs.
                if (mainRoleLv < consumeCfg.useLevel)
                {
                    UIMsgTips.Show(ChineseCfgHelper.instance.GetString("LevelNotEnoughUse"));
                    return;
                }

                if (consumeCfg.consumeType == 11)
                {
                    //快速升级
                    List<tagRoleData> rlist = RoleMgr.ActivateHeroList;
                    // Fast upgrade opens on the first activated hero's UUID, or on "0" when the
                    // list is empty.
                    if (rlist.Count > 0)
                    {
                        FastUpgradeLogic.Show(rlist[0].UUID);
                    }
                    else
                    {
                        FastUpgradeLogic.Show("0");
                    }
                }
                else if (consumeCfg.consumeType == 10)
                {
                    //英灵炼制
                    MagicMainLogic.Show();
                }
                else if (consumeCfg.consumeType == 24)
                {
                    UIMsgTips.Show(ChineseCfgHelper.instance.GetString("CommonSoul_Use"));
                }
                else if (consumeCfg.consumeType == 13 ||
                         consumeCfg.consumeType == 16)
                {
                    //礼包
                    ItemBag.UseItemInfo useItemInfo = new ItemBag.UseItemInfo();
                    useItemInfo.dbId = curSelectItem.id;
                    // Gift packs send a use request for exactly one unit, addressed by the item's
                    // database id rather than its modelId.
                    useItemInfo.count = 1;
                        
                    NetMsg_ItemBag.UseItemRequest(useItemInfo);
                }
                else if (consumeCfg.consumeType == 17 ||  //动态随机礼包
                        consumeCfg.consumeType == 26)
                {
                    UseTreasureBoxLogic.Show(curSelectItem.id);
                }
                else
                {
                    UIMsgTips.Show(ChineseCfgHelper.instance.GetString("FUNCTION_NOT_OPEN"));
                }
            }
            else
            {
                // Consumables that are not usable, and types not handled by any branch, open the
                // gain-source view for the modelId.
                ItemGainLogic.Show(id, 0);
            }
        }
        else if (itemType == ItemBag.EItemTypeDef.EIT_HEROPIECE || itemType == ItemBag.EItemTypeDef.EIT_STONE)
        {
            InitComposeUI();
        }
        else if (itemType == ItemBag.EItemTypeDef.EIT_MAGIC)
        {
            MagicCfg magicCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(id);
            if (magicCfg.magicType == (int)ItemBag.EMagicType.EMT_PIECE)
            {
                InitComposeUI();
            }
            else
            {
                UIMsgTips.Show(ChineseCfgHelper.instance.GetString("FUNCTION_NOT_OPEN"));
            }
        }
        else
        {
            ItemGainLogic.Show(id, 0);
        }
    }

    /// <summary>
    /// Opens the compose view only when a compose config exists for the modelId; otherwise a
    /// COMPOSE_ERROR tip is shown.
    /// </summary>
    private void InitComposeUI()
    {
        if (curSelectItem == null)
        {
            return;
        }

        ComposeCfg resultCfg = ItemCfgHelper.instance.GetItemComposeCfg(curSelectItem.modelId);
        if (resultCfg == null)
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("COMPOSE_ERROR"));
            return;
        }

        ItemComposeLogic.ShowComposeView(curSelectItem.modelId);
    }

    /// <summary>
    /// Closing resets the tab to All, drops the selection, clears the new flag on every item and
    /// unsubscribes from the bag events.
    /// </summary>
    private void SetCloseHandler()
    {
        this.itemType = ItemBag.EItemTypeDef.EIT_INVALID;

        curSelectItem = null;

        needRefreshSelect = false;

        NSGameData.GameData.Instance.ResetAllItemNewState();

        ClearAllAction();
    }

    private void SetDestoryHandler()
    {
        ClearAllAction();
    }

    private void ClearAllAction()
    {
        // Invoking each stored callback removes its subscription; because the list is cleared
        // afterwards, a second call from the destroy handler finds it empty and does nothing.
        for (var i = 0; i < cancelEventCallback.Count; ++i)
        {
            var callback = cancelEventCallback[i];
            if (callback != null)
            {
                callback();
            }
        }
        cancelEventCallback.Clear();
    }

    private void SetOnHideViewHandler()
    {
        needRefreshSelect = true;
    }

    private void SetItemClickHandler(tagItemData itemData)
    {
        // && binds tighter than ||, so a click is ignored when the data is null or its id equals
        // the current selection's id.
        if (itemData == null || curSelectItem != null && curSelectItem.id.Equals(itemData.id))
        {
            return;
        }

        curSelectItem = itemData;
        bagView.UpdateSelectItemData(curSelectItem.id);

        // True here also calls RefreshView, unlike the list-rebuild path.
        UpdateItemInfo(true);
    }

    private void UpdateItemInfo(bool updateItemState)
    {
        UpdateSelectItemInfo();
        UpdateDetailBtnLabel();
        if (updateItemState)
        {
            bagView.RefreshView();

        }
    }

    #endregion
}
