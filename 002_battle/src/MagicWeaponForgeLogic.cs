/*
 * Runs the magic-weapon forge (strengthen) screen through one private singleton instance. The
 * static entry points first hand the call to a Lua function when one is registered for that name.
 * Otherwise they request a forge random seed from the network and then open the view. While a
 * material is held down, AddMaterial runs again every 0.3 seconds and raises a local preview level
 * and exp. It counts the units used per item in useMaterials. Critical multipliers come from
 * NextForge, which walks config sequences chosen from the server seed, so the same seed gives the
 * same criticals. Item-sync and magic-update events reset the preview and redraw it. CloseHandler
 * clears the state and releases the event registrations.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using System;

internal class MagicWeaponForgeLogic
{
    /// <summary>
    /// GetViewData picks its header text by whether the role level is at least this many levels
    /// above the magic's level.
    /// </summary>
    private const int MAX_UPGRADE_LEVEL = 10;
    const string PB_Foreground_Virtual = "ect_progress_1_02";
    const string PB_Foreground_Final = "ect_progress_1_01";
    /// <summary>
    /// Multipliers for GeneratePsudoRandomSeq. SeqCtl1 advances the group choice, SeqCtl2 picks the
    /// first start offset, deltaCtl is added each step and SeedRange bounds the group-choice value
    /// to 0..100.
    /// </summary>
    const int SeqCtl1 = 19;
    const int SeqCtl2 = 23;
    const int deltaCtl = 31;
    const int SeedRange = 101;


    public MagicWeaponForgeLogic()
    {
    }

    /// <summary>
    /// The static entry points all work on this single instance, so its fields persist between
    /// openings of the view.
    /// </summary>
    static readonly MagicWeaponForgeLogic instance = new MagicWeaponForgeLogic();
    #region 自动强行
    /// <summary>
    /// Extra critical portions gathered so far for each material item id, written only when a unit
    /// is actually counted as used.
    /// </summary>
    private Dictionary<string, int> criticalCounts = new Dictionary<string, int>();
    /// <summary>
    /// Opens the view only when it is not already showing. It then waits for the random seed reply
    /// and passes the open-level check, which shows a tip when the feature is still locked.
    /// </summary>
    public static void ShowMagicForgeView(tagItemData itemData)
    {
        if (CSharpFunctionToLua.Check("MagicWeaponForgeLogic", "ShowMagicForgeView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicWeaponForgeLogic", "ShowMagicForgeView", new object[] { itemData });
            return;
        }

        if (UIManager.Instance.IsOnShowing(ViewID.UI_MagicStrengthenView))
            return;

        RequestRandomSeed(() =>
            {
                if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.MAGIC_FORGE, true))
                    instance.Show(itemData);
            });
    }

    UIMagicStrengthView forgeView;

    /// <summary>
    /// Records the selected item and its modelId as the starting point for OnShowAdvanceView,
    /// computes the view data, shows the view and wires its press, click, close and auto-strengthen
    /// callbacks.
    /// </summary>
    void Show(tagItemData itemData)
    {

        selectTagItem = itemData;
        advancedOldModelId = itemData.modelId;
        GetViewData(itemData);
        forgeView = UIMagicStrengthView.Show();
        forgeView.RefreshView(itemData);
        forgeView.SetPressAction(OnPressHandler);
        forgeView.SetClickAction(OnClickHandler);
        forgeView.SetCloseAction(CloseHandler);
        forgeView.SetAutoStrengthAction(OnAutoStrengthHandler);

        // Any earlier registration action is passed through DoOnceNull before new ones are added.
        // The actions returned by Register are collected here so CloseHandler can release them
        // together.
        cancelEventCallback = cancelEventCallback.DoOnceNull();
        cancelEventCallback += UIEventSystem.UIEventMgr.Register(ItemEventType.SYN_ITEM.ToString(), (string a, object b) =>
                UpdateViewWhenDataSyn());
        cancelEventCallback += UIEventSystem.UIEventMgr.Register(PlayerData.PlayerUpdateEvents.MagicUpdate.ToString(), (string a, object b) =>
                UpdateViewWhenDataSyn(false));
    }

    /// <summary>
    /// isList true re-reads the item from the bag by its db id; false reads the magic the main role
    /// has equipped.
    /// </summary>
    void UpdateViewWhenDataSyn(bool isList = true)
    {
        if (forgeView && forgeView.IsOnShowing)
        {
            tagItemData newItem;
            if (isList) {
                newItem = NSGameData.GameData.Instance.GetItemDataByDbId(selectTagItem.id);
            } else {
                newItem = NSGameData.GameData.MainRole.GetMagic();
            }
            if (newItem != null)//数据更新后若没有该道具也不做View的更新
            {
                selectTagItem = newItem;
                // The preview starts again from the new server values. isUpdateMagicData makes
                // CloseHandler raise the MAGIC_FORGE event later.
                useMaterials = new Dictionary<string, int>();
                lossExp = 0;
                finalAddExp = 0;
                virtualLevel = 0;
                virtualExp = 0;
                taskCancelBack = null;
                isUpdateMagicData = true;
                GetViewData(newItem);
                forgeView.RefreshView(newItem);
            }
        }
    }

    private Action cancelEventCallback;
    private string itemId;
    private bool isInMainRole;
    private bool isUpdateMagicData;
    private tagItemData selectTagItem;
    private bool onPress;

    /// <summary>
    /// Seeds the preview from the item's extended attributes: virtualLevel comes from the
    /// magic-level attribute and virtualExp from the exp attribute.
    /// </summary>
    void GetViewData(tagItemData itemData)
    {
        itemId = itemData.id;

        int v;
        int.TryParse(itemData.getExtendAttr(ItemBag.EItemAttributeType.ColumnIndex), out v);
        // Only a column index that parses to 1 marks the item as sitting in the main role's slot.
        isInMainRole = v == 1;

        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId) as MagicCfg;
        int level = 1;
        int.TryParse(itemData.getExtendAttr(ItemBag.EItemAttributeType.MagicLevel), out level);
        virtualLevel = level;
        MagicExpCfg expCfg = ItemCfgHelper.instance.getMagicExpCfg(level);
        int relExp = 0;
        int.TryParse(itemData.getExtendAttr(ItemBag.EItemAttributeType.Magic_Exp), out relExp);
        virtualExp = relExp;

        int magicSkillId = cfg.skillId;
        string magicSkill = string.Empty;
        SkillCfg skillCfg;
        if (magicSkillId > 0)
        {
            // The skill config key joins skill id and level, for example skill 1001 at level 3
            // gives "1001_3".
            skillCfg = ICfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(magicSkillId + "_" + level);
            magicSkill = skillCfg.attrDesc;
        }
        int propertyId = cfg.property;
        MagicPropertyCfg propertyCfg = ItemCfgHelper.instance.GetMagicPropertyCfg(propertyId);

        int roleLevel = NSGameData.GameData.MainRole.Level;
        // Example: role level 25 and magic level 15 give 10 >= 10, so isMax is true.
        bool isMax = (roleLevel - level) >= MAX_UPGRADE_LEVEL;
        string herolevStr = isMax
            ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("800").Text + MAX_UPGRADE_LEVEL + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("747").Text
            : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("801").Text;

        bool isShowMagicSkill = false;
        bool isShowJob = true;
    }

    #region 发送强化消息
    void SendForgeData(tagItemData itemData)
    {
    }
    #endregion
    #region PressHandler
    /// <summary>
    /// 这里的长按事件并非用UI自身的OnPress事件，否则会出现手指滑走导致终止事件的情况
    /// 因此此处的事件为模拟OnPress触发事件，当手指滑动时仍然正常过程结束，只有
    /// 当手指放开时，或者强化升満的时候，才终止长按事件
    /// </summary>
    private Dictionary<string, int> useMaterials = new Dictionary<string, int>();
    /// <summary>
    /// Exp cut off when a gain would pass the cap, set by AddMaterial in the two capped branches.
    /// </summary>
    private int lossExp;
    /// <summary>
    /// Running total of exp actually applied to the preview during the current press, losses
    /// excluded.
    /// </summary>
    private int finalAddExp;

    /// <summary>
    /// Preview level and exp shown on the progress bar. They start from the item's attributes and
    /// are moved only by AddMaterial.
    /// </summary>
    private int virtualLevel;
    private int virtualExp;

    /// <summary>
    /// Handle returned by the scheduled repeat of AddMaterial. It is cleared on release, close or
    /// data sync.
    /// </summary>
    private System.Action taskCancelBack;
    /// <summary>
    /// Press down prepares the critical sequence and applies the first unit. Release stops the loop
    /// and sends the result.
    /// </summary>
    void OnPressHandler(tagItemData item, bool isPress)
    {
        onPress = isPress;//长按开始或者终止的标记
        var itemId = item.id;
        if (isPress)
        {
            // When StartForge rejects the material or config, nothing is applied and no repeat is
            // scheduled.
            if (!StartForge(item))
                return;
            AddMaterial(item);
        }
        else
        {
            // onPress is already false at this point, so any AddMaterial repeat that still fires
            // returns at its first check.
            StopForge();

            SendForgeData(selectTagItem);
            taskCancelBack = taskCancelBack.DoOnceNull();
        }
    }
    #endregion
    #region watch
    /// <summary>
    /// Opens the purchase view for the clicked material with a quantity of 1.
    /// </summary>
    void OnClickHandler(int modelId)
    {
        BuyGoodsLogic.Show(modelId, 1);
    }
    #endregion
    #region auto strengthen
    UIMagicAutoSTView autoStView;
    /// <summary>
    /// isAdanced true sends the advance request for the selected item; false opens the
    /// auto-strengthen dialog for it.
    /// </summary>
    void OnAutoStrengthHandler(bool isAdanced)
    {
        if (isAdanced)
        {
            NetMsg_Magic.SendMsgMagicAdanced(this.selectTagItem.id.ToString());
        }
        else
        {
            autoStView = UIMagicAutoSTView.Show();
            if (autoStView == null)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "autoStView is null");
                return;
            }

            autoStView.RefreshMagicView(this.selectTagItem);
            autoStView.SetOkBtnClickAction(autoStrengthHandler);
            autoStView.SetCloseClickActioni(autoStCloseHandler);
        }
    }
    #endregion


    /// <summary>
    /// Drops the view reference and all preview state. It releases the event registrations and
    /// refreshes the magic view after the MAGIC_FORGE event when data changed while the view was
    /// open.
    /// </summary>
    void CloseHandler()
    {
        forgeView = null;
        useMaterials = new Dictionary<string, int>();
        lossExp = 0;
        finalAddExp = 0;
        virtualLevel = 0;
        virtualExp = 0;
        taskCancelBack = null;
        cancelEventCallback = cancelEventCallback.DoOnceNull();
        if (isUpdateMagicData)
        {
            UIEventSystem.UIEventMgr.Raise(MagicViewEvent.MAGIC_FORGE.ToString());
            isUpdateMagicData = false;
        }
        MagicWeaponLogic.RefreshMagicView();
    }

    void autoStrengthHandler()//auto strength Handler while ok button is clicked
    {
    }
    /// <summary>
    /// Closing the auto-strengthen dialog leaves the forge view open.
    /// </summary>
    void autoStCloseHandler()
    {
        UIManager.Instance.CloseView(autoStView);
    }


    #region StrengthenLogic
    /// <summary>
    /// Applies one unit of the held material to the preview and reschedules itself. The loop ends
    /// when the press is released, the stock runs out, a cap or the uplevel limit is reached, or
    /// any other early return happens.
    /// </summary>
    void AddMaterial(tagItemData itemData)
    {
        if (!onPress)
            return;
        itemId = itemData.id;
        // Counts every owned unit of this model, not just this stack, to judge whether another
        // unit is available.
        int count = NSGameData.GameData.Instance.GetItemCountByModelId(itemData.modelId);
        ConsumeCfg cfg = ItemCfgHelper.instance.GetConfig(itemData.modelId) as ConsumeCfg;
        int AddExp = cfg.magicForgeExp;
        int CriticalExpCount = 0;
        if (criticalCounts.ContainsKey(itemId))
        {
            CriticalExpCount = criticalCounts[itemId];
        }

        // NextForge is called before the cap and stock checks below, so each call moves the
        // critical sequence on by one entry even when this unit is then refused.
        int? criticalPortion = NextForge();

        bool hasUsed = false;
        //增加强化经验
        if (criticalPortion != null && criticalPortion > 0)
        {
            // A portion of p multiplies the gain by p + 1: magicForgeExp 50 and portion 2 give
            // AddExp 150, and the tween shows 3.
            AddExp += cfg.magicForgeExp * criticalPortion.Value;
            hasUsed = true;
            CriticalExpCount += criticalPortion.Value;
            forgeView.TweenPlayForItem(itemData.modelId.ToString(), criticalPortion.Value + 1);
        }

        MagicExpCfg curMaxCfg = ItemCfgHelper.instance.getMagicExpCfg(virtualLevel);
        int maxEXP = 0;
        if (curMaxCfg != null)
            maxEXP = curMaxCfg.exp;
        // The preview is full when it has reached the role level and has the whole exp of that
        // level. Returning here ends the repeat loop.
        if (virtualLevel >= NSGameData.GameData.MainRole.Level && virtualExp >= maxEXP)
        {
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("MAGIC_MAX_EXP"));
            return;
        }
        int usedCount = 0;
        if (useMaterials.ContainsKey(itemId))
        {
            usedCount = useMaterials[itemId];
        }

        // useMaterials counts units spent in the preview, so the loop stops once the spent count
        // reaches the owned count.
        if (usedCount >= count)
        {
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("MAGIC_NO_ITEM"));
            return;
        }
        bool isMax = false;
        bool useReal = true;

        MagicCfg selfCfg = (MagicCfg)ItemCfgHelper.instance.GetConfig(selectTagItem.modelId);
        // The gain reaches the current level's requirement, so the level either rises or the exp
        // is clamped at the cap.
        if (virtualExp + AddExp >= maxEXP)
        {
            int heroExp = virtualExp + AddExp;
            MagicExpCfg nextExpCfg = ItemCfgHelper.instance.getMagicExpCfg(virtualLevel + 1);
            // No next-level config means the top level. Example: exp 80, gain 50, requirement 100
            // give lossExp 30, finalAddExp up by 20 and exp 100. If the exp is already at 100,
            // useReal is false and the unit is not counted.
            if (nextExpCfg == null)
            {
                isMax = true;
                if (virtualExp != maxEXP)
                {
                    lossExp = virtualExp + AddExp - maxEXP;
                    finalAddExp = finalAddExp + AddExp - lossExp;
                    virtualExp = maxEXP;
                }
                else
                {
                    useReal = false;
                }
            }
            else if (virtualLevel + 1 > NSGameData.GameData.MainRole.Level)
            {
                // The next level would pass the role level, so the exp is clamped the same way as
                // at the top level and a tip is shown.
                UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("MAGIC_MAX_EXP"));
                isMax = true;
                if (virtualExp != maxEXP)
                {
                    lossExp = virtualExp + AddExp - maxEXP;
                    finalAddExp = finalAddExp + AddExp - lossExp;
                    virtualExp = maxEXP;
                }
                else
                {
                    useReal = false;
                }
            }
            else
            {
                // Level up and carry the remainder: exp 80 plus gain 50 against a requirement of
                // 100 leaves 30 exp at the next level.
                virtualLevel++;
                virtualExp = virtualExp + AddExp - maxEXP;
                finalAddExp += AddExp;
                forgeView.PlayEffect();
            }

            // A positive uplevel caps the level: going past it, or reaching it with full exp,
            // records the unit, fills the bar, shows a tip and returns without rescheduling.
            if (selfCfg != null && selfCfg.uplevel > 0)
            {
                bool isOk = true;
                if (selfCfg.uplevel < virtualLevel)
                {
                    isOk = false;
                }
                if (selfCfg.uplevel <= virtualLevel && virtualExp >= maxEXP)
                {
                    isOk = false;
                }
                if (!isOk)
                {
                    if (useReal)
                    {
                        useMaterials.Replace(itemId, usedCount + 1);
                        criticalCounts.Replace(itemId, CriticalExpCount);
                    }
                    forgeView.SetProgressBar(maxEXP, maxEXP, selfCfg.uplevel);
                    UIMsgTips.ShowText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("802").Text);
                    MagicExpCfg breakCfg = ItemCfgHelper.instance.getMagicExpCfg(30);
                    return;
                }
            }
        }
        else
        {
            virtualExp += AddExp;
            finalAddExp += AddExp;
        }
        if (useReal)
        {
            useMaterials.Replace(itemId, usedCount + 1);
            criticalCounts.Replace(itemId, CriticalExpCount);
        }
        bool showCut = true;
        // Remaining count for this material's slot: a stack of 5 with 2 already used before this
        // unit shows 2.
        int costByModelId = itemData.count - (usedCount + 1);
        UpdateMagicInfo(itemData.modelId, costByModelId, showCut);

        if (isMax)
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("MAGIC_MAX_EXP"));

        // Runs again after 0.3 seconds with the same item. The next run sees onPress and returns
        // at once when the press has ended.
        taskCancelBack = MultiTasks.AsynUITask.Run(0.3f, () => AddMaterial(itemData));
    }

    /// <summary>
    /// Redraws the bar from the preview exp against the requirement of virtualLevel and updates the
    /// material's displayed count.
    /// </summary>
    void UpdateMagicInfo(int modelId, int count, bool showCut)
    {
        MagicExpCfg cfg = ItemCfgHelper.instance.getMagicExpCfg(virtualLevel);
        forgeView.SetProgressBar(virtualExp, cfg.exp, virtualLevel);
        forgeView.UpdateGoodsItem(modelId, count);
    }
    #endregion

    #region 群随机数

    /// <summary>
    /// 随机数申请
    /// </summary>
    /// <param name="act"></param>
    public static void RequestRandomSeed(System.Action act)
    {
        // A registered Lua function takes over; otherwise the network layer requests a seed and
        // calls act when the request is answered.
        if (CSharpFunctionToLua.Check("MagicWeaponForgeLogic", "RequestRandomSeed"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicWeaponForgeLogic", "RequestRandomSeed", new object[] { act });
            return;
        }
        NetMsg_Magic.RequestMagicForgeRandomSeed(act);
    }
    /// <summary>
    /// 根据随机数生成一个关于seed的确定的伪随机数列
    /// </summary>
    /// <param name="localSeed"></param>
    /// <returns></returns>
    int GeneratePsudoRandomSeq(int localSeed, int ctl, int range)
    {
        // Linear step reduced modulo range: seed 5 with ctl 19 gives (95 + 31) % 101 = 25. For
        // non-negative inputs without overflow the result lies in 0..range-1.
        return (localSeed * ctl + deltaCtl) % range;
    }


    /// <summary>
    /// seed is the server seed taken by StartForge, and tmpseed is the rolling value each new group
    /// choice advances.
    /// </summary>
    int seed;
    int groupIndex;
    /// <summary>
    /// -1 means no sequence has been chosen yet in this press. The first sequence starts at a
    /// seed-derived offset and later ones start at 0.
    /// </summary>
    int startIndex;
    /// <summary>
    /// Read position inside seqCfg. seqSize is that sequence's length.
    /// </summary>
    int innerLoopCount;
    CONFIG_MagicWeapon.CriticalSeq seqCfg;
    int seqSize;
    /// <summary>
    /// Number of units needed to cover the remaining upgrade exp. count is how many critical draws
    /// have been made; once count reaches itemCount, NextForge returns null and units give only
    /// base exp.
    /// </summary>
    int itemCount;
    int count;
    int tmpseed;

    /// <summary>
    /// Validates the material and its critical plan and resets the sequence state for a new press.
    /// Returning false makes OnPressHandler ignore the press.
    /// </summary>
    bool StartForge(tagItemData matItem)
    {
        if (this.selectTagItem == null)
            return false;
        if (matItem == null)
            return false;
        var cfg = ItemCfgHelper.instance.GetConfig(matItem.modelId) as ConsumeCfg;
        if (cfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect config, can not found ConsumeCfg for ID:{0}", matItem.modelId);
            return false;
        }
        if (cfg.magicForgeExp <= 0)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect magicForgeExp in ConsumeCfg for ID:{0}", matItem.modelId);
            return false;
        }

        var planCfg = CONFIG_MagicWeapon.CriticalEnhance.GetByKey(matItem.modelId);

        if (planCfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect config, can not found CriticalEnhance of ID:{0}", matItem.modelId);
            return false;
        }
        var planGroupCount = planCfg.PlanGroupCount;
        if (planGroupCount <= 0)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect config, no Critical Enhance plan for ID:{0}", matItem.modelId);
            return false;
        }
        var totalExp = selectTagItem.GetMagicWeaponUpgradeExp();
        if (totalExp == null)
            return false;

        // Ceiling division: 250 exp needed with 100 per unit gives 2 remainder 50, so itemCount is
        // 3.
        itemCount = totalExp.Value / cfg.magicForgeExp;
        int tmpExp = totalExp.Value % cfg.magicForgeExp;
        if (tmpExp > 0)
            itemCount++;

        enhancePlanCfg = planCfg;
        enhanceCount = 0;
        count = 0;
        seed = MagicDataMgr.GetInstance().RandomSeed;
        tmpseed = seed;
        groupIndex = 0;
        startIndex = -1;
        seqCfg = null;
        return true;
    }

    /// <summary>
    /// Critical plan for the held material. Its entries are sequence ids indexed by group.
    /// </summary>
    CONFIG_MagicWeapon.CriticalEnhance enhancePlanCfg;

    int enhanceCount;

    /// <summary>
    /// Returns the extra critical portions for the next unit, 0 for a plain unit, or null once
    /// itemCount draws are used. When the current sequence runs out it picks a new one and calls
    /// itself to read from it.
    /// </summary>
    int? NextForge()
    {
        if (seqCfg != null)
        {
            if (innerLoopCount < seqSize)
            {
                if (count < itemCount)
                {
                    count++;
                    var curMagic = seqCfg[innerLoopCount];
                    innerLoopCount++;

                    // A sequence entry of 1 or less gives no extra portion, and an entry of 3
                    // gives 2, which AddMaterial turns into a triple gain.
                    return curMagic <= 0 ? 0 : curMagic - 1;
                }

                return null;
            }
            else
                seqCfg = null;
        }


        // The draw limit is checked again here, because the current sequence may have just been
        // used up.
        if (count >= itemCount)
        {
            return null;
        }

        var groupCount = enhancePlanCfg.PlanGroupCount;
        // Each new sequence advances tmpseed. Example: tmpseed 5 becomes 25, and with 3 groups
        // groupIndex is 25 % 3 = 1.
        tmpseed = GeneratePsudoRandomSeq(tmpseed, SeqCtl1, SeedRange);
        groupIndex = tmpseed % groupCount;

        int seqId = enhancePlanCfg[groupIndex];

        //数据不一致
        seqCfg = CONFIG_MagicWeapon.CriticalSeq.GetByKey(seqId);
        // A missing or empty sequence logs an error and yields 0, a unit with no critical. An
        // empty sequence is dropped on the next call because innerLoopCount is not below seqSize.
        if (seqCfg == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect config, no critical sequence of ID:{0}", seqId);
            return 0;
        }

        seqSize = seqCfg.SeqListCount;
        if (seqSize <= 0)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect config, length is zero, critical sequence of ID:{0}", seqId);
            return 0;
        }

        // Example: seed 5 and 4 entries give (115 + 31) % 4 = 2, so the first sequence of the
        // press starts at its third entry.
        if (startIndex == -1)
            startIndex = GeneratePsudoRandomSeq(seed, SeqCtl2, seqSize);
        else
        {
            startIndex = 0;
        }
        innerLoopCount = startIndex;

        // Recurses once to read the first entry of the sequence just chosen.
        return NextForge();
    }

    void StopForge()
    {
    }

    bool IsForing()
    {
        return true;
    }
    #endregion
    #endregion

    /// <summary>
    /// 刷新强化界面
    /// </summary>
    public static void RefreshStrengthenView()
    {
        if (CSharpFunctionToLua.Check("MagicWeaponForgeLogic", "RefreshStrengthenView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicWeaponForgeLogic", "RefreshStrengthenView", new object[0]);
            return;
        }
        //发送完数据之后也更新对应的界面
        if (instance.forgeView && instance.forgeView.IsOnShowing)
        {
            // Replaces the held item with the fresh copy whose id matches in the material list,
            // then redraws the view from it.
            List<tagItemData> items = NSGameData.GameData.Instance.GetItemDataByType(ItemBag.EItemTypeDef.Material);
            for (int i = 0, j = items.Count; i < j; i++)
            {
                if (items[i].id == instance.selectTagItem.id)
                    instance.selectTagItem = items[i];
            }

            instance.forgeView.RefreshView(instance.selectTagItem);
        }
    }
    #region 更新界面
    /// <summary>
    /// 刷新
    /// </summary>
    public static void RefreshAutoStView()
    {
        // Closes the auto-strengthen dialog if it is showing, then redraws the forge view.
        if (instance.autoStView && instance.autoStView.IsOnShowing)
        {

            UIManager.Instance.CloseView(instance.autoStView);
        }
        RefreshStrengthenView();
    }
    #endregion

    /// <summary>
    /// modelId before the last advance. The advance view receives it as the previous model and it
    /// is then moved on to the current one.
    /// </summary>
    int advancedOldModelId;
    UIMagicWeaponAdvanceView advanceView;
    #region 升阶
    /// <summary>
    /// Shows the advance result and reads the current level from the main role's magic or from the
    /// bag. The choice depends on the third value ParseTagItemData returns being 1.
    /// </summary>
    public static void OnShowAdvanceView(int magicModelId)
    {
        instance.advanceView = UIMagicWeaponAdvanceView.Show();
        object[] parseTag = MagicDataMgr.GetInstance().ParseTagItemData(instance.selectTagItem);
        tagItemData tagData;
        if ((int)parseTag[2] == 1)
        {
            tagData = NSGameData.GameData.MainRole.GetMagic();
        }
        else
        {
            tagData = NSGameData.GameData.Instance.GetItemDataByDbId(instance.selectTagItem.id);
        }
        if (tagData != null)
        {
            int hasLevel = tagData.GetLevel();
            instance.advanceView.UpdateView(magicModelId, instance.advancedOldModelId, hasLevel);
        }
        // Runs even when no item was found, so the next advance compares against this modelId.
        instance.advancedOldModelId = instance.selectTagItem.modelId;
    }
    #endregion

    #region 刷新升阶界面
    bool isHas = false;
    /// <summary>
    /// 刷新界面
    /// </summary>
    public static void AdvanceViewHideEvent()
    {
        if (CSharpFunctionToLua.Check("MagicWeaponForgeLogic", "AdvanceViewHideEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicWeaponForgeLogic", "AdvanceViewHideEvent", new object[0]);
            return;
        }
        // Closes the advance view when it exists, then refreshes the forge view so it shows the
        // advanced item.
        if (instance.advanceView)
        {
            UIManager.Instance.CloseView(instance.advanceView);
        }
        RefreshStrengthenView();
    }
    #endregion
}
