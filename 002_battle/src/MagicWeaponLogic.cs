/*
 * Runs a three-tab magic-weapon screen (full list, fragments, decompose) from one static singleton
 * instance. Show stores the caller's callbacks and opens the main view. initView then wires every
 * button and sub-view to handlers in this class and subscribes to equip, forge, smelt and compose
 * events, keeping each cancel action in viewAllEvent. Tab switches, clicks and those events all
 * pass through UpdateMagicData, which rebuilds the filtered, sorted list, and then
 * RefreshMagicInfo, which pushes the current selection into the sub-view for the active tab. The
 * selection for each tab is remembered in selectedCache, and closing reports the last selection to
 * the caller, cancels the subscriptions and resets the state.
 */
using System;
using System.Linq;
using FRP;
using System.Collections.Generic;
using UIEventSystem;
using GameFramework;

/// <summary>
/// 法宝界面（包含全部法宝，法宝碎片，法宝分解）
/// </summary>
class MagicWeaponLogic
{
    #region 界面请求列表

    NewUIMagicWeaponView magicMainView;
    UIMagicListView listInfoView;
    UIMagicDecomposeView decomposeView;
    UIMagicFragmentView fragmentView;
    eMagicSelectType selectMagicType = eMagicSelectType.LIST;

    /// <summary>
    /// Holds the last selection for each tab, indexed by the tab's position from DefaultIntEnum.
    /// Show allocates it with one slot per enum value, so the curSelectMagic setter throws a
    /// NullReferenceException if it is used before Show has run.
    /// </summary>
    tagItemData[] selectedCache;
    tagItemData _curSelectMagic;
    /// <summary>
    /// Assigning through this property also writes into selectedCache at the active tab's slot, so
    /// switching back to that tab can restore the selection. Assigning _curSelectMagic directly
    /// skips that cache.
    /// </summary>
    tagItemData curSelectMagic
    {
        get { return _curSelectMagic; }
        set {
            _curSelectMagic = value;
            var eum  = EnumerationHelper.DefaultIntEnum<eMagicSelectType>.instance;
            selectedCache[eum.getIndex(selectMagicType)] = value;
            
        }
    }
    System.Action<tagItemData> takeMagicHandler;
    System.Action<tagItemData, PartRewardItem> customSetPartItem;
    System.Action<UnityEngine.GameObject,UnityEngine.GameObject,tagItemData> stateAct;
    System.Action<tagItemData> closeHandler;
    eMagicQuality selectMagicQuality;
    static System.Action ignoreDecomposeTipAction;
    List<System.Action> viewAllEvent = new List<System.Action>();
    /// <summary>
    /// Stream carrying the last clicked PartRewardItem. It is fired in initView and after an
    /// external equip, sampled on close, and replaced by a fresh stream on close, so
    /// TakeMagicTraces hands out a different stream after each close.
    /// </summary>
    EventStreamPower<PartRewardItem> takeMagicTrace = EventStream.Create<PartRewardItem>();
    /// <summary>
    /// Set in BtnTakeHandler from the currently equipped magic's attackType. It keeps its previous
    /// value, starting at -1, when nothing is equipped or the config is not a MagicCfg.
    /// </summary>
    int oldAttackType = -1;

    private static readonly MagicWeaponLogic instantce = new MagicWeaponLogic();
    #endregion

    #region 文本信息
    private static string DecomposeTip;
    private static string DecomposeQualityTip;

    /// <summary>
    /// Each tip is looked up in the Chinese string table by key and falls back to the CodeChinese
    /// config text with the given id when the key is absent.
    /// </summary>
    static MagicWeaponLogic()
    {   DecomposeTip = CONFIG_chineseString.ChineseString.GetWithDefault("DecomposeMagicTip", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("806").Text);
        DecomposeQualityTip = CONFIG_chineseString.ChineseString.GetWithDefault("DecomposeQualityTip", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("807").Text);
    }
    #endregion

    #region 属性
    /// <summary>
    /// 数据流通知法宝界面更新
    /// </summary>
    public static IEventStream<PartRewardItem> TakeMagicTraces { get { return instantce.takeMagicTrace; } }
    #endregion

    #region Logic函数方法

    /// <summary>
    /// 外部接口显示view
    /// </summary>
    /// <param name="closeAction">点击关闭按钮时的第一个回调</param>
    /// <param name="takeMagicHander">显示View设置的请求获取法宝的回调</param>
    /// <param name="selectThisMagic">界面打开时首先选择的法宝</param>
    /// <param name="customSetPartItem">子项初始化时镶嵌框和类型名设置回调</param>
    /// <param name="hideButtons">由于外部需求需要隐藏的界面按钮</param>
    /// <param name="customStateAct">状态更新函数</param>
    public static void ShowMagicWeaponView(Action<tagItemData> closeAction = null, Action<tagItemData> takeMagicHander = null,
    tagItemData selectThisMagic = null, Action<tagItemData, PartRewardItem> customSetPartItem = null, eMagicSelectType[] hideButtons = null, Action<UnityEngine.GameObject,UnityEngine.GameObject,tagItemData> customStateAct = null)
    {
        //保证一个view实例
        if (UIManager.Instance.IsOnShowing(ViewID.UI_MagicNew)) return;
        //根据开放等级模块要求更改入口方式
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.MAGIC_ENTRANCE, true)) return;
    }

    /// <summary>
    /// Stores the callbacks and resets selectedCache to one empty slot per tab, with the incoming
    /// selection in the LIST slot. initView is called from the activation callback given to
    /// NewUIMagicWeaponView.Show and again directly afterwards. Each call registers its own set of
    /// event handlers and adds their cancel actions to viewAllEvent.
    /// </summary>
    private void Show(Action<tagItemData> closeAction = null, Action<tagItemData> takeMagicHander = null,
    tagItemData selectThisMagic = null, Action<tagItemData, PartRewardItem> setPartItem = null, eMagicSelectType[] hideButtons = null, System.Action<UnityEngine.GameObject, UnityEngine.GameObject, tagItemData> customStateAct = null)
    {
        closeHandler = closeAction;
        takeMagicHandler = takeMagicHander;
        customSetPartItem = setPartItem;
        stateAct = customStateAct;
        // Assigns the backing field because selectedCache is not yet allocated on the first call,
        // and going through the setter would index into it.
        _curSelectMagic = selectThisMagic;

        var eum = EnumerationHelper.DefaultIntEnum<eMagicSelectType>.instance;
        selectedCache = new tagItemData[eum.getEnums().Length];
        selectedCache[eum.getIndex(eMagicSelectType.LIST)] = _curSelectMagic;
        magicMainView = NewUIMagicWeaponView.Show((activeView) =>
        {
            var v = activeView as NewUIMagicWeaponView;
            if (v != null)
            {
                magicMainView = v;

                //logic构建过程中更新View
                initView(hideButtons);
            }
        });
        // This call uses the view instance returned by Show, so the handlers are wired whether or
        // not the activation callback has fired yet.
        initView(hideButtons);
    }

    /// <summary>
    /// 逻辑初始化,page和button默认设置为 全部法宝界面和查询 eMenuButton.SEARCH
    /// </summary>
    void initView(eMagicSelectType[] hideButtons)
    {
        // Each Set...ClickAction returns the sub-view it configured. RefreshMagicInfo later calls
        // RefreshView on these sub-views.
        listInfoView = magicMainView.SetListClickAction(AllMagicButtonHanlder);
        fragmentView = magicMainView.SetFragmentClickAction(FragmentButtonHandler);
        decomposeView = magicMainView.SetDecomposeClickAction(DecomposeButtonHandler);
        magicMainView.SetMagicClickAction(OnMagicClickHandler);
        magicMainView.SetCloseClickAction(BtnCloseHandler);
        listInfoView.SetEquipBtnClickAction(BtnTakeHandler);
        listInfoView.SetStrategosBtnClickAction(BtnStragthenHandler);
        decomposeView.SetMagicClickAction(decomBtnClickHandler);
        fragmentView.SetSynthBtnClickAction(setSynthBtnClickHandler);
        fragmentView.SetGetBtnClickAction(setGetBtnClickHandler);


        // UIEventMgr.Register returns a cancel Action or null. Only non-null ones are kept so that
        // BtnCloseHandler can unsubscribe them all.
        var teamChangeCancel = UIEventSystem.UIEventMgr.Register(MagicViewEvent.TEAM_CHANGE_MAGIC.ToString(), (evt, _) => { 
            UpdateMagicData(true); });
        if (teamChangeCancel != null) viewAllEvent.Add(teamChangeCancel);

        var normalChangeCancel = UIEventSystem.UIEventMgr.Register(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString(), (evt, _) => {
            NormalEquipMagicCallBack(); 
        });
        if (normalChangeCancel != null) viewAllEvent.Add(normalChangeCancel);

        // A forge refresh keeps the current selection. If the selected item's Type attribute
        // parses to 1, it is replaced by the equipped magic (the updateAttr branch of
        // GetMagicSordDatas).
        var forgeCancel = UIEventSystem.UIEventMgr.Register(MagicViewEvent.MAGIC_FORGE.ToString(), (evt, _) => { UpdateMagicData(false, true); });
        if (forgeCancel != null) viewAllEvent.Add(forgeCancel);


        // Smelt and compose results refresh the list without reselecting. The current item is
        // kept, or the first item is taken when nothing is selected.
        var smeltCancel =
            UIEventSystem.UIEventMgr.Register(MagicWeaponSmeltEvent.SMELT.ToString(), (evt, _) => { UpdateMagicData(false, false); });
        if (smeltCancel != null) viewAllEvent.Add(smeltCancel);
        var composeCancel = UIEventSystem.UIEventMgr.Register(ComposeEvent.Compose.ToString(), (evt, _) => { UpdateMagicData(false, false); });
        if (composeCancel != null) viewAllEvent.Add(composeCancel);

        // With no incoming selection, updateSelect is true, so the tab's cache or the first item
        // is chosen. With a selection passed in, false leaves that item selected, because the
        // non-null branch without updateAttr does not change it.
        var firsttime = (_curSelectMagic == null);
        UpdateMagicData(firsttime);

        //此处为第一次 _curSelectMagic 为 外部进来的传值 默认选中的Magic
        magicMainView.hideButtons(hideButtons);

        ((IEventStreamSink<PartRewardItem>)takeMagicTrace).Fire(magicMainView.ClickMagicNotification.Sample());
    }

    /// <summary>
    /// 装备普通法宝回调，本质上主界面更新
    /// </summary>
    void NormalEquipMagicCallBack()
    {
        // Reads the equipped magic's attack type into a local, then refreshes with the default
        // updateSelect true, so each tab's cached selection is restored if it is still in the
        // list.
        int oldType = -1;
        var old = NSGameData.GameData.MainRole.GetMagic();
        if (old != null)
        {
            var cfg0 = ItemCfgHelper.instance.GetConfig(old.modelId) as MagicCfg;
            if (cfg0 != null) oldType = cfg0.attackType;
        }
        
        UpdateMagicData();
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="updateSelect">刷新时updateSelect为true(界面页面切换),保持当前选中,否则默认选中第一个</param>
    void UpdateMagicData(bool updateSelect = true,bool hasUpdateAttr = false)
    {
        // Once BtnCloseHandler has set magicMainView to null this test fails, so events or a
        // static RefreshMagicView after closing do nothing.
        if (magicMainView && magicMainView.IsOnShowing)
        {
            // The list is built first because GetMagicSordDatas may change curSelectMagic, which
            // RefreshMagicInfo then reads.
            magicMainView.RefreshMagicView(GetMagicSordDatas(updateSelect, hasUpdateAttr), selectMagicType, customSetPartItem);
            RefreshMagicInfo();
        }
    }

    /// <summary>
    /// 关闭界面点击按钮回调,关闭界面的回调中进行一堆清空变量的赋值
    /// </summary>
    void BtnCloseHandler()
    {
        if (closeHandler!=null)
        {
            // The last item fired on takeMagicTrace, when it carries an item, takes precedence
            // over the current selection in what the close callback receives.
            var lastItem = ((IEventStream<PartRewardItem>)takeMagicTrace).Sample();
            if (lastItem != null && lastItem.ItemCache != null) curSelectMagic = lastItem.ItemCache;
            closeHandler(curSelectMagic);
            closeHandler = null;
        }

        // Closes the current stream and starts a new one, so subscribers taken from
        // TakeMagicTraces during this opening stop receiving events.
        takeMagicTrace = takeMagicTrace.CloseOnceNull();
        takeMagicTrace = EventStream.Create<PartRewardItem>();
        stateAct = null;

        customSetPartItem = null;
        takeMagicHandler =null;

        magicMainView = null;
        // The setter clears the selectedCache slot of the tab that was open, because
        // selectMagicType is only reset to LIST on the next line.
        curSelectMagic = null;
        selectMagicType = eMagicSelectType.LIST;
        // Runs every unsubscribe action collected in initView, then empties the list so the next
        // opening starts with no handlers.
        foreach (var x in viewAllEvent) x();
        viewAllEvent.Clear();
    }

    /// <summary>
    /// 法宝熔炼
    /// </summary>
    void BtnSmeltHandler()
    {
        // Opens the smelt screen. Its close raises SMELT when canUpdateMagicMainView is set, and
        // initView subscribes to SMELT to refresh this list.
        MagicWeaponSmeltLogic.ShowMagicWeaponSmeltView();
    }

    /// <summary>
    /// 武器强化按键回调
    /// </summary>
    void BtnStragthenHandler()
    {
        // Opens forging for the selected item. The MAGIC_FORGE subscription refreshes this screen
        // with updateAttr true.
        if (curSelectMagic != null)
        {
            MagicWeaponForgeLogic.ShowMagicForgeView(curSelectMagic);
        }
    }

    /// <summary>
    /// 分解兑换界面分解按钮回调
    /// </summary>
    /// <param name="id">选择物品的ID</param>
    /// <param name="count">选择物品的数量</param>
    void decomBtnClickHandler(string id, int count)
    {
        // Decision path: any level or experience progress always asks for confirmation. Otherwise,
        // an unpassed DecomposeMagic check time sends immediately. A passed check time warns only
        // for quality at or above S, and sends immediately for lower quality.
        if (curSelectMagic != null)
        {
            int curLevel = curSelectMagic.GetLevel();
            int curExp = curSelectMagic.GetCurrentExp();
            // For example, level 1 with 20 exp, or level 3 with 0 exp, both show the YES/NO box,
            // and the request is sent only on MB_YES.
            if (curLevel >1|| curExp>0)
            {
                UIMsgBox.Show(DecomposeTip, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO, (nType) =>
                {
                    if (nType == eMsgBoxType.MB_YES)
                    {
                        NetMsg_ItemBag.DecomposeMagic(id, count);
                    }
                });
                return;
            }
            else
            {
                // The ignorable quality warning is considered only when the stored check time for
                // DecomposeMagic passes.
                if (!LocalStoreHelper.IsPassDefaultCheckTime(LocalStoreKeys.DecomposeMagic))
                {
                    NetMsg_ItemBag.DecomposeMagic(id, count);
                }
                else
                {
                    var cfg = ItemCfgHelper.instance.GetConfig(curSelectMagic.modelId);
                    if (cfg.quality >= (int)eMagicQuality.S_QUALITY)
                    {
                        BaseQualityInfo qualityInfo = BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON);
                        string colorName = qualityInfo.GetColorName();
                        string qualityColor = qualityInfo.GetColor();
                        // IgnoreAction is created once and cached in a static field, so every
                        // later box reuses the delegate that saves the check time. SureAction
                        // captures this call's id and count.
                        MsgBoxIgnoreViewData data = new MsgBoxIgnoreViewData()
                        {
                            Tips = string.Format(DecomposeQualityTip, qualityColor + colorName),
                            IgnoreAction = ignoreDecomposeTipAction ?? (ignoreDecomposeTipAction = () => { LocalStoreHelper.SaveDefaultCheckTime(LocalStoreKeys.DecomposeMagic); }),
                            SureAction = () => { NetMsg_ItemBag.DecomposeMagic(id, count); }
                        };
                        MsgBoxIgnoreLogic.Instance.ShowView(data);
                        return;
                    }
                    else
                    {
                        NetMsg_ItemBag.DecomposeMagic(id, count);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 碎片合成按钮回调
    /// </summary>
    void setSynthBtnClickHandler()
    {
        // Compose and gain views are keyed by the item's modelId, not by its instance id, and
        // nothing happens without a selection.
        if (curSelectMagic != null) ItemComposeLogic.ShowComposeView(curSelectMagic.modelId);
    }

    /// <summary>
    /// 获得途径按钮回调
    /// </summary>
    void setGetBtnClickHandler()
    {
        if (curSelectMagic != null) ItemGainLogic.Show(curSelectMagic.modelId);
    }

    /// <summary>
    /// 法宝装备按钮回调
    /// </summary>
    void BtnTakeHandler()
    {
        
        if (curSelectMagic == null)
        {
            return;
        }

        // Records the equipped magic's attackType before the new one is equipped.
        var old = NSGameData.GameData.MainRole.GetMagic();
        if (old != null)
        {
            var cfg0 = ItemCfgHelper.instance.GetConfig(old.modelId) as MagicCfg;
            if (cfg0 != null) oldAttackType = cfg0.attackType;
        }

        var cfg = ItemCfgHelper.instance.GetConfig(curSelectMagic.modelId) as MagicCfg;
        if (cfg == null) return;

        // Only FIGHTTING magic can be equipped. Fragments and any other magicType do nothing here.
        if (cfg.magicType == (int)MagicType.FIGHTTING)
        {
            // With an external take handler the caller performs the equip, and this screen only
            // re-fires the last clicked item and refreshes the info panel. Without one, a take
            // request is sent.
            if (takeMagicHandler != null)
            {
                takeMagicHandler(curSelectMagic);
                ((IEventStreamSink<PartRewardItem>)takeMagicTrace).Fire(magicMainView.ClickMagicNotification.Sample());
                RefreshMagicInfo();
            }
            else
            {
                TakeMagic();
            }
        }
    }

    /// <summary>
    /// 合成法宝
    /// </summary>
    void MagicCompose()
    {
        if (curSelectMagic == null)
        {
            return;
        }
        ItemComposeLogic.ShowComposeView(curSelectMagic.modelId);
    }

    /// <summary>
    /// 装备法宝
    /// </summary>
    void TakeMagic()
    {
        // Sends curSelectMagic without a null check, so callers must ensure a selection exists, as
        // BtnTakeHandler does.
        NetMsg_Magic.SendMsgMagicWeaponTake(curSelectMagic);
    }
    #endregion

    #region 按钮回调函数

    /// <summary>
    /// 法宝列表按键回调
    /// </summary>
    void AllMagicButtonHanlder()
    {
        // Clicking the open tab is ignored. A switch calls UpdateMagicData(true), which restores
        // that tab's cached selection or falls back to its first item.
        if (selectMagicType == eMagicSelectType.LIST) return;
        selectMagicType = eMagicSelectType.LIST;
        UpdateMagicData();
    }

    /// <summary>
    /// 法宝碎片界面按钮回调
    /// </summary>
    void FragmentButtonHandler()
    {
        if (selectMagicType == eMagicSelectType.FRAGMENT) return;
        selectMagicType = eMagicSelectType.FRAGMENT;
        UpdateMagicData();
    }

    /// <summary>
    /// 法宝分解按键回调
    /// </summary>
    void DecomposeButtonHandler()
    {
        if (selectMagicType == eMagicSelectType.DECOMPOSE) return;
        selectMagicType = eMagicSelectType.DECOMPOSE;
        UpdateMagicData();
    }

    /// <summary>
    /// 选中法宝回调
    /// </summary>
    /// <param name="itemData">选中该项法宝的tag数据类型</param>
    void OnMagicClickHandler(tagItemData itemData)
    {
        // Re-clicking the same id is skipped. The setter stores the new item in the active tab's
        // cache before the panel is refreshed.
        if (curSelectMagic != null && curSelectMagic.id == itemData.id) return;
        curSelectMagic = itemData;
        RefreshMagicInfo();
    }
    #endregion
    /// <summary>
    ///  获取所有的法宝和其他区域的法宝（包装背包,碎片,分解兑换）
    /// </summary>
    /// <param name="predRole"></param>
    /// <param name="predBackpack"></param>
    /// <returns></returns>
    public static List<tagItemData> GetMagicSordDatas(Predicate<MagicCfg> predRole, Predicate<MagicCfg> predBackpack)
    {
        // The equipped magic is tested with predRole even when its config is not a MagicCfg, so
        // the predicate may receive null. Backpack items without a MagicCfg are skipped. The
        // result is sorted with the main comparer.
        List<tagItemData> retDatas = new List<tagItemData>();
        var mag = NSGameData.GameData.MainRole.GetMagic();
        if (mag != null)
        {
            var cfg = ItemCfgHelper.instance.GetConfig(mag.modelId) as MagicCfg;
            if (predRole(cfg)) retDatas.Add(mag);
        }

        var curDatas = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.MAGIC);

        for (var i = 0 ;i<curDatas.Count;i++)
        {
            var data  = curDatas[i];
            var cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
            if (cfg == null) continue;
            if (predBackpack(cfg)) retDatas.Add(data);
        }
        retDatas.Sort(MagicComparerHelper.magicMainComparer);
        return retDatas;
    }

    /// <summary>
    /// 获得鼠标点击得到的类型的数据,没经过排序，比较松散
    /// </summary>
    /// <param name="selectType"></param>
    /// <returns></returns>
    List<tagItemData> getTagDatas(eMagicSelectType selectType)
    {

        // Filters by tab: LIST takes the equipped magic plus FIGHTTING items, FRAGMENT takes Piece
        // items only, and DECOMPOSE takes every backpack item with a MagicCfg. Null items and
        // items without a MagicCfg are skipped in every tab, and the result is sorted.
        List<tagItemData> retDatas = new List<tagItemData>();
        var mag = NSGameData.GameData.MainRole.GetMagic();
        var curDatas = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.MAGIC);


        if (mag != null&&selectType == eMagicSelectType.LIST) retDatas.Add(mag);
        for (var i = 0; i < curDatas.Count; i++)
        {
            var data = curDatas[i];
            if (data == null) continue;
            var cfg = ItemCfgHelper.instance.GetConfig(data.modelId) as MagicCfg;
            if (cfg == null) continue;
            if (selectType == eMagicSelectType.FRAGMENT && cfg.magicType == (int)MagicType.Piece)
            {
                retDatas.Add(data);
            }
            if (selectType == eMagicSelectType.LIST && cfg.magicType == (int)MagicType.FIGHTTING)
            {
                retDatas.Add(data);
            }
            if (selectType == eMagicSelectType.DECOMPOSE)
            {
                retDatas.Add(data);
            }
        }

        retDatas.Sort(MagicComparerHelper.magicMainComparer);
        return retDatas;
    }

    List<tagItemData> GetMagicSordDatas(bool updateSelect, bool updateAttr)
    {
        //排序后的为 selectType类型的数据,但没有单独分装一个LIST QUERY FORGE_EQUIP只有data不如对应
        List<tagItemData> retDatas = getTagDatas(selectMagicType);

        // Restores the tab's cached item when its id is still present. Otherwise it takes the
        // first item, or null for an empty list. For example, if the cached item has just been
        // decomposed, its id is gone and retDatas[0] becomes the selection.
        if (updateSelect)
        {
            var eum = EnumerationHelper.DefaultIntEnum<eMagicSelectType>.instance;
            var cache = selectedCache[eum.getIndex(selectMagicType)];
            // A null cache makes the predicate false for every element, which leads to the
            // first-item fallback.
            if (!retDatas.Exists(obj => (cache!=null && obj != null && obj.id == cache.id)))
            {
                curSelectMagic = retDatas.Count <= 0 ? null : retDatas[0];
            }
            else
            {
                curSelectMagic = cache;
            }

        }
        //若更新主属性缓存，则去除该位置上的法宝
        else
        {
            if (curSelectMagic == null)
            {
                if (retDatas.Count > 0)
                {
                    curSelectMagic = retDatas[0];
                }
            }
            else if(updateAttr)
            {
                int attrType = 0;

                // If TryParse fails, attrType stays 0 and the selection is kept. Only a parsed 1
                // swaps in the role's equipped magic, which may be null.
                int.TryParse(curSelectMagic.getExtendAttr(ItemBag.EItemAttributeType.Type), out attrType);
                curSelectMagic = (attrType != 1) ? curSelectMagic : NSGameData.GameData.MainRole.GetMagic();
            }

        }
        return retDatas;
    }

    void RefreshMagicInfo()
    {
        // Hides the right panel when there is no selection. Otherwise it re-fetches the tab list
        // and swaps in the fresh instance with the same id, so the sub-views receive current data.
        // An id that is no longer listed keeps the old object.
        if (curSelectMagic == null)
        {
            magicMainView.SetRightInfoShow(false);
            return;
        }

        List<tagItemData> datas = getTagDatas(selectMagicType);
        foreach (tagItemData rdata in datas)
        {
            if (rdata.id == curSelectMagic.id)
            {
                curSelectMagic = rdata;
            }
        }
        magicMainView.SetItemSelect(curSelectMagic.id);
        magicMainView.SetRightInfoShow(true);
        // Only the sub-view of the active tab is refreshed. The other two keep whatever they
        // showed last.
        switch (selectMagicType)
        {
            case eMagicSelectType.LIST:
                listInfoView.RefreshView(curSelectMagic, stateAct);
                break;
            case eMagicSelectType.FRAGMENT:
                fragmentView.RefreshView(curSelectMagic);
                break;
            case eMagicSelectType.DECOMPOSE:
                decomposeView.RefreshView(curSelectMagic);
                break;
        }
    }

    /// <summary>
    /// 判断法宝是否足够强化满级
    /// </summary>
    /// <param name="magic"></param>
    /// <returns></returns>
    bool isEnoughLvUp(tagItemData magic)
    {
        // Requires the role to be at least 5 levels above the magic. For example, role 30 with
        // magic 26 gives 4, so the result is false.
        tagPlayerData player = NSGameData.GameData.MainRole;
        int forgeLevel = int.Parse(magic.getExtendAttr(ItemBag.EItemAttributeType.Magic_Level));
        // 法宝等级比角色小于5级 不满足条件
        if (player.Level - forgeLevel < 5) return false;

        List<tagItemData> consumeItems = NSGameData.GameData.Instance.GetItemDataByConsumeType((int)ItemBag.ConsumeTypeDef.Consume_MagicForgeMat);

        //需要的经验
        int needExp = 0;
        MagicExpCfg magicExpCfg = ItemCfgHelper.instance.getMagicExpCfgMap()[forgeLevel] as MagicExpCfg;
        if (magicExpCfg != null)
        {
            // needExp is the configured exp for the current forge level minus the magic's current
            // exp. int.Parse throws if either attribute is not numeric.
            needExp = magicExpCfg.exp - int.Parse(magic.getExtendAttr(ItemBag.EItemAttributeType.Magic_Exp));
        }
        else
        {
            GameUtil.ConfigErrorLog("MagicExpCfg没有id为" + forgeLevel + "的数据");
            return false;
        }

        int totalExp = 0;
        // Adds magicForgeExp × count for each forge material and returns true as soon as the total
        // strictly exceeds needExp. For example, with need 100, materials worth 60 and 50 give 60
        // and then 110, so the result is true, while an exact 100 returns false.
        foreach (tagItemData consumeData in consumeItems)
        {
            ConsumeCfg consumeCfg = (ConsumeCfg)ItemCfgHelper.instance.GetConfig(consumeData.modelId);
            totalExp = totalExp + consumeCfg.magicForgeExp * consumeData.count;
            if (totalExp > needExp) return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新法宝界面
    /// </summary>
    public static void RefreshMagicView()
    {
        // A Lua function registered under this class and method name takes over. Otherwise the
        // singleton refreshes, which does nothing while the view is closed.
        if (CSharpFunctionToLua.Check("MagicWeaponLogic", "RefreshMagicView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicWeaponLogic", "RefreshMagicView");
        }
        else
        {
            instantce.UpdateMagicData();
        }
        
    }
}
