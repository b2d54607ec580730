/*
 * Runs the magic smelting screen from a static singleton. The player picks quality tab A, B or C.
 * The left list shows backpack FIGHTTING magic of that quality, and the right list collects up to
 * a configured number of them. showMagicDataMap holds the candidates and selectMagicDataMap the
 * chosen items, both keyed by item id. Every tab switch or click updates these maps first, and
 * RefreshRightInfo then recomputes button states and labels from their counts. Closing clears the
 * maps and raises SMELT only when canUpdateMagicMainView is set.
 */
using UIEventSystem;
using System;
using GameFramework;
using System.Collections.Generic;

/// <summary>
/// 法宝熔炼界面
/// </summary>
class MagicWeaponSmeltLogic
{
    /// <summary>
    /// Sprite names swapped onto the three quality buttons. Only the active tab gets
    /// BUTTON_SELECT_BACKGROUND.
    /// </summary>
    private const string BUTTON_UNSELECT_BACKGROUND = "lable_01_n";
    private const string BUTTON_SELECT_BACKGROUND = "lable_01_h";

    UIMagicWeaponSmeltView smeltView;

    /// <summary>
    /// Starts at A, is reset to A on close, and Show opens on A again.
    /// </summary>
    eMagicQuality selectQuality = eMagicQuality.A_QUALITY;
    Dictionary<string, tagItemData> showMagicDataMap = new Dictionary<string, tagItemData>();
    Dictionary<string, tagItemData> selectMagicDataMap = new Dictionary<string, tagItemData>();
    List<Action> cancelEventCallbackList = new List<Action>();
    /// <summary>
    /// Number of items one smelt consumes, read from the smelt config for the current tab. It is 0
    /// after close.
    /// </summary>
    int needMagicCount;
    /// <summary>
    /// Decides whether closing raises SMELT for the main magic screen. It is cleared after raising.
    /// </summary>
    bool canUpdateMagicMainView;
    int newMagicModelId;

    private static readonly MagicWeaponSmeltLogic instantce = new MagicWeaponSmeltLogic();

    public static void ShowMagicWeaponSmeltView()
    {
        // A Lua function registered under the same names replaces the C# screen entirely.
        if (CSharpFunctionToLua.Check("MagicWeaponSmeltLogic", "ShowMagicWeaponSmeltView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicWeaponSmeltLogic", "ShowMagicWeaponSmeltView");
            return;
        }
        else
        {
            // Returns early if the smelt view is already showing, so the handlers and state are
            // not set up a second time.
            if (UIManager.Instance.IsOnShowing(ViewID.UIMagicWeaponSmelt)) return;
            instantce.Show();
        }
    }

    void Show()
    {
        smeltView = ((ViewManager)UIManager.Instance).ShowView<UIMagicWeaponSmeltView>(ViewID.UIMagicWeaponSmelt);
        smeltView.SetQualityABtnAction(BtnMagicQualityAHandler);
        smeltView.SetQualityBBtnAction(BtnMagicQualityBHandler);
        smeltView.SetQualityCBtnAction(BtnMagicQualityCHandler);
        smeltView.SetAutoSelectBtnAction(AutoSelectMagicHandler);
        smeltView.SetSmeltBtnAction(SmeltHandler);
        smeltView.SetCloseBtnAction(BtnCloseHandler);
        smeltView.SetLeftMagicClickAction(LeftMagicClickHandler);
        smeltView.SetRigheMagicClickAction(RightMagicClickHandler);
        OnSwitchBtnClickRefreshView(eMagicQuality.A_QUALITY);
    }

    #region 界面刷新函数

    /// <summary>
    /// 切换按钮的背景替换
    /// </summary>
    void RefreshSwitchButtonBG()
    {
        // Highlights exactly one of the three buttons. A quality other than A, B or C leaves all
        // backgrounds unchanged.
        if (selectQuality == eMagicQuality.A_QUALITY)
        {
            smeltView.SetBtnQualityABg(BUTTON_SELECT_BACKGROUND);
            smeltView.SetBtnQualityBBg(BUTTON_UNSELECT_BACKGROUND);
            smeltView.SetBtnQualityCBg(BUTTON_UNSELECT_BACKGROUND);
        }
        else if (selectQuality == eMagicQuality.B_QUALITY)
        {
            smeltView.SetBtnQualityABg(BUTTON_UNSELECT_BACKGROUND);
            smeltView.SetBtnQualityBBg(BUTTON_SELECT_BACKGROUND);
            smeltView.SetBtnQualityCBg(BUTTON_UNSELECT_BACKGROUND);
        }
        else if (selectQuality == eMagicQuality.C_QUALITY)
        {
            smeltView.SetBtnQualityABg(BUTTON_UNSELECT_BACKGROUND);
            smeltView.SetBtnQualityBBg(BUTTON_UNSELECT_BACKGROUND);
            smeltView.SetBtnQualityCBg(BUTTON_SELECT_BACKGROUND);
        }
    }

    /// <summary>
    /// 切换法宝数据
    /// </summary>
    void RefreshSwitchMagicData()
    {
        // Switching tabs always discards the current picks, so selections never carry across
        // qualities. The smelt config row is looked up by the quality's integer value plus one.
        selectMagicDataMap.Clear();
        MagicSmeltCfg magicSmeltCon = ItemCfgHelper.instance.getMagicSmeltCfg((int)selectQuality + 1);
        needMagicCount = magicSmeltCon.num;
        showMagicDataMap.Clear();
        List<tagItemData> curDatas = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.MAGIC);
        MagicCfg magicCfg;
        foreach (tagItemData magicData in curDatas)
        {
            magicCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(magicData.modelId);
            // Candidates must match the tab's quality exactly and be FIGHTTING. The cast is
            // direct, so a config that is not a MagicCfg throws here.
            if (magicCfg.quality == (int)selectQuality && magicCfg.magicType == (int)MagicType.FIGHTTING)
            {
                // Dictionary.Add throws on a duplicate id, so each backpack entry is expected to
                // have a unique id.
                showMagicDataMap.Add(magicData.id, magicData);
            }
        }
        List<tagItemData> magicSortList = showMagicDataMap.Values.ToList();
        magicSortList.Sort(MagicComparerHelper.magicMainComparer);
        smeltView.SetLeftMagicData(magicSortList);
        // The selection was cleared above, so this always sends an empty right list.
        List<tagItemData> selectSortList = selectMagicDataMap.Values.ToList();
        selectSortList.Sort(MagicComparerHelper.magicMainComparer);
        smeltView.SetRightMagicData(selectSortList);
        if (showMagicDataMap.Count > 0)
        {
            smeltView.SetAutoSelectBtnDis(false);
            smeltView.SetNoMagicLabelShow(false);
        }
        else
        {
            smeltView.SetAutoSelectBtnDis(true);
            smeltView.SetNoMagicLabelShow(true);
        }
        string needMoneyLabel = magicSmeltCon.cost.ToString();
        // The cost is wrapped in red color markup when the role's Coin is below it.
        if (NSGameData.GameData.MainRole.Coin < magicSmeltCon.cost)
        {
            needMoneyLabel = "[ff0000]" + magicSmeltCon.cost + "[-]";
        }
        smeltView.SetNeedMoneyLabel(needMoneyLabel);
        RefreshRightInfo();
    }

    /// <summary>
    /// 刷新右侧信息
    /// </summary>
    void RefreshRightInfo()
    {
        // Later calls override earlier ones. For example, with need 3: 3 picked disables
        // auto-select and enables smelt. 1 picked out of 1 candidate disables auto-select because
        // nothing is left to add. 0 picked disables smelt and shows the hint label.
        if (selectMagicDataMap.Count >= needMagicCount)
        {
            smeltView.SetAutoSelectBtnDis(true);
            smeltView.SetSmeltBtnDis(false);
        }
        else
        {
            smeltView.SetAutoSelectBtnDis(false);
            smeltView.SetSmeltBtnDis(true);
        }
        if (selectMagicDataMap.Count > 0)
        {
            if (selectMagicDataMap.Count >= showMagicDataMap.Count)
            {
                smeltView.SetAutoSelectBtnDis(true);
            }
            smeltView.SetNoSelectMagicLabelShow(false);
        }
        else
        {
            smeltView.SetSmeltBtnDis(true);
            smeltView.SetNoSelectMagicLabelShow(true);
            smeltView.SetNoSelectMagicLabel(GetRightNoSelectMagicLabel());
        }
        smeltView.SetNeedMagicLabel(GetNeedMagicLabel());
    }

    /// <summary>
    /// 获取右侧的上方提示文字
    /// </summary>
    string GetRightNoSelectMagicLabel()
    {
        // Fills the format with the grade one step above the tab (A→S, B→A, C→B). Any other
        // quality returns an empty string.
        string str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("808").Text;
        if (selectQuality == eMagicQuality.A_QUALITY)
        {
            return string.Format(str, "S");
        }
        else if (selectQuality == eMagicQuality.B_QUALITY)
        {
            return string.Format(str, "A");
        }
        else if (selectQuality == eMagicQuality.C_QUALITY)
        {
            return string.Format(str, "B");
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取右侧的下方提示文字
    /// </summary>
    string GetNeedMagicLabel()
    {
        string returnStr = string.Empty;
        string formatStr1 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("809").Text;
        string formatStr2 = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("810").Text;
        // For example, with need 5 and 2 picked, needCount is 3 and formatStr1 gets 3 and the
        // tab's letter. At 0 or below, formatStr2 gets the next grade up instead.
        int needCount = needMagicCount - selectMagicDataMap.Count;
        if (selectQuality == eMagicQuality.A_QUALITY)
        {
            returnStr = (needCount > 0) ? string.Format(formatStr1, needCount, "A") : string.Format(formatStr2, "S");
        }
        else if (selectQuality == eMagicQuality.B_QUALITY)
        {
            returnStr = (needCount > 0) ? string.Format(formatStr1, needCount, "B") : string.Format(formatStr2, "A");
        }
        else if (selectQuality == eMagicQuality.C_QUALITY)
        {
            returnStr = (needCount > 0) ? string.Format(formatStr1, needCount, "C") : string.Format(formatStr2, "B");
        }
        return returnStr;
    }


    #endregion

    /// <summary>
    /// 这个函数做了三件事 1.按钮品质的颜色状态重绘
    /// 2.存储当前需要显示的法宝数据 showMagicDataMap
    /// 3.通知view刷新法宝数据
    /// </summary>
    /// <param name="magicQuality"></param>
    void OnSwitchBtnClickRefreshView(eMagicQuality magicQuality)
    {
        // The quality is set first because both the button redraw and the data refresh read
        // selectQuality.
        selectQuality = magicQuality;
        RefreshSwitchButtonBG();
        RefreshSwitchMagicData();
    }

    #region 按钮回调
    /// <summary>
    /// A品质按钮回调
    /// </summary>
    void BtnMagicQualityAHandler()
    {
        // Re-clicking the active tab is ignored, which also keeps the current picks from being
        // wiped.
        if (selectQuality == eMagicQuality.A_QUALITY)
        {
            return;
        }
        OnSwitchBtnClickRefreshView(eMagicQuality.A_QUALITY);
    }

    /// <summary>
    /// B品质按钮回调
    /// </summary>
    void BtnMagicQualityBHandler()
    {
        if (selectQuality == eMagicQuality.B_QUALITY) return;
        OnSwitchBtnClickRefreshView(eMagicQuality.B_QUALITY);
    }

    /// <summary>
    /// C品质按钮回调
    /// </summary>
    void BtnMagicQualityCHandler()
    {
        if (selectQuality == eMagicQuality.C_QUALITY) return;
        OnSwitchBtnClickRefreshView(eMagicQuality.C_QUALITY);
    }

    /// <summary>
    /// 左侧点击选择熔炼的法宝回调
    /// </summary>
    /// <param name="itemId"></param>
    void LeftMagicClickHandler(string itemId)
    {
        // Toggles an item in or out of the selection. Adding is refused once needMagicCount is
        // reached. The indexer throws KeyNotFoundException for an id that is not a current
        // candidate. The right list is then rebuilt and sorted.
        if (selectMagicDataMap.ContainsKey(itemId))
        {
            selectMagicDataMap.Remove(itemId);
        }
        else
        {
            if (selectMagicDataMap.Count >= needMagicCount) return;
            selectMagicDataMap.Add(itemId, showMagicDataMap[itemId]);
        }
        RefreshRightInfo();
        List<tagItemData> magicSortList = selectMagicDataMap.Values.ToList();
        magicSortList.Sort(MagicComparerHelper.magicMainComparer);
        smeltView.SetRightMagicData(magicSortList);
    } 

    /// <summary>
    /// 右侧点击移除选择熔炼的法宝回调
    /// </summary>
    /// <param name="itemId"></param>
    void RightMagicClickHandler(string itemId)
    {
        // Unknown ids are ignored. The view removes a single entry instead of rebuilding the whole
        // right list.
        if (selectMagicDataMap.ContainsKey(itemId)) 
        {
            selectMagicDataMap.Remove(itemId);
            RefreshRightInfo();
            smeltView.RemoveRightMagic(itemId);
        }
    }

    /// <summary>
    /// 自动选择按钮回调
    /// </summary>
    void AutoSelectMagicHandler()
    {
        // For example, with 6 candidates, need 4 and 1 picked, 3 more are needed. The sorted list
        // is walked, the first 3 unpicked items are added, and the loop then stops.
        int selectCount = selectMagicDataMap.Count;
        //1 左侧法宝已全部选中|准备熔炼的法宝已满足数量 则不自动选取
        if (selectCount >= showMagicDataMap.Count || selectCount >= needMagicCount) 
        {
            return;
        }

        //2 不够的数量还需选择几个
        int needselectCount = needMagicCount - selectCount;

        List<tagItemData> magicSortList = showMagicDataMap.Values.ToList();
        magicSortList.Sort(MagicComparerHelper.magicMainComparer);
        int count = magicSortList.Count;
        tagItemData magicData;

        for (int i = 0; i < count; i++)
        {
            magicData = magicSortList[i];
            if (!selectMagicDataMap.ContainsKey(magicData.id))
            {
                selectMagicDataMap.Add(magicData.id, magicData);
                needselectCount--;
                //3 自动选择的数量不够准备熔炼的数量 则充满 若已够则推出循环
                if (needselectCount <= 0)
                {
                    break;
                }
            }
        }
        
        RefreshRightInfo();
        List<tagItemData> selectSortList = selectMagicDataMap.Values.ToList();
        selectSortList.Sort(MagicComparerHelper.magicMainComparer);
        smeltView.SetRightMagicData(selectSortList);
    }

    void SmeltHandler()
    {
    }

    /// <summary>
    /// Resets state, runs and clears every stored cancel action, then raises SMELT only when the
    /// flag is set and clears the flag.
    /// </summary>
    void BtnCloseHandler()
    {
        smeltView = null;
        selectQuality = eMagicQuality.A_QUALITY;
        showMagicDataMap.Clear();
        selectMagicDataMap.Clear();
        needMagicCount = 0;
        for (int i = 0; i < cancelEventCallbackList.Count; i++)
        {
            cancelEventCallbackList[i]();
        }
        cancelEventCallbackList.Clear();
        if (canUpdateMagicMainView)
        {
            UIEventMgr.Raise(MagicWeaponSmeltEvent.SMELT.ToString(), null);
            canUpdateMagicMainView = false;
        }
    }
    #endregion
}
