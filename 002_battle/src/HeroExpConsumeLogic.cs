/*
 * Drives the hero-experience screen, where the player spends experience items on heroes. One
 * static instance holds all the state, and it outlives each opening of the screen. ShowView opens
 * the view and registers its handlers. A tap applies one item, an add-button press sends a request
 * straight away, and holding on a hero makes OnUpdateHandler call HeroPressAction every few
 * frames. HeroPressAction only changes a local copy of the hero's level and experience and counts
 * the items used. The count goes to the server when the press ends, and SuccessResponse then
 * updates the screen.
 */
using UnityEngine;

/// <summary>
/// 英雄熔炼逻辑
/// </summary>
public class HeroExpConsumeLogic
{
    /// <summary>
    /// Assigned in ShowView; SuccessResponse only touches it while the view is still showing.
    /// </summary>
    private UIHeroExpConsume view;
    /// <summary>
    /// 英雄熔炼界面选中的经验丹
    /// </summary>
    private int itemId;
    /// <summary>
    /// 经验丹的配置表
    /// </summary>
    private ConsumeCfg consumeCfg;
    /// <summary>
    /// 经验丹的数量
    /// </summary>
    private int consumeItemCount;
    /// <summary>
    /// 选中的英雄头像
    /// </summary>
    private UIHeroExpItem expItem;
    /// <summary>
    /// 是否按下一直加
    /// </summary>
    private bool isPress;
    /// <summary>
    /// 消耗的卡数量
    /// </summary>
    private int selectItemCount;
    /// <summary>
    /// 按下后计算每Tick时间
    /// </summary>
    private float curPressRunTime;
    /// <summary>
    /// 按下后缓存英雄经验数据
    /// </summary>
    private long curCacheExp;
    /// <summary>
    /// 按下后缓存英雄等级数据
    /// </summary>
    private int curCacheLevel;
    /// <summary>
    /// 使用一个经验丹后，显示使用的数量，计时时间
    /// </summary>
    private float curUseCountRunTime;
    /// <summary>
    /// 按下计算时间
    /// </summary>
    private float curStartTimeRunTime;
    /// <summary>
    /// 显示UI文字
    /// </summary>
    private bool isStartShowCount;

    /// <summary>
    /// 按下后等待的时间
    /// </summary>
    private const float start_press_delay_time = 0.5f;
    /// <summary>
    /// 每次提升的间隔
    /// </summary>
    private const float press_delay = 0.04f;
    /// <summary>
    /// 显示使用几张经验丹的等待时间（1秒）
    /// </summary>
    private const float count_delay_time = 1f;

    private HeroExpConsumeLogic()
    {

    }

    /// <summary>
    /// Because the constructor is private, this is the only instance, so selection, press timers
    /// and counts carry over between openings until SetHideCallback clears them.
    /// </summary>
    private static HeroExpConsumeLogic logic = new HeroExpConsumeLogic();

    /// <summary>
    /// 显示英雄熔炼界面
    /// </summary>
    public static void Show(int itemId)
    {
        // With tips enabled, a feature that is still locked is reported to the player and the
        // screen stays closed.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.USE_ExpGood, true))
        {
            return;
        }
        logic.ShowView(itemId);
    }

    /// <summary>
    /// 显示界面头像
    /// </summary>
    private void ShowView(int itemId)
    {
        // A registered Lua override replaces the whole C# body, so none of the fields below are
        // set on that path.
        if (CSharpFunctionToLua.Check("HeroExpConsumeLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("HeroExpConsumeLogic", "ShowView", new object[] { itemId });
            return;
        }
        this.itemId = itemId;
        // The `as` cast yields null for items that are not consumables, and then no view is
        // opened.
        consumeCfg = ItemCfgHelper.instance.GetConfig(itemId) as ConsumeCfg;
        if (consumeCfg == null)
        {
            return;
        }
        // This snapshot caps how many items a press can use, and SuccessResponse compares against
        // it to find how many the server consumed.
        consumeItemCount = NSGameData.GameData.Instance.GetItemCountByModelId(itemId);

        view = GameFramework.UIManager.Instance.ShowView<UIHeroExpConsume>(ViewID.UIHeroExpConsume, null, null);

        // Every UI event is routed back into this instance, so all handlers share the fields
        // above.
        view.SetAddBtnClickAction(SetAddBtnClickHandler);
        view.SetHideCallbackAction(SetHideCallback);
        //绑定长按函数，设置点击经验丹。
        view.SetHeroPressAction(SetHeroPressHandler);
        //点击经验条
        view.SetHeroClickAction(SetHeroClickHandler);
        view.SetOnUpdateAction(OnUpdateHandler);
        view.SetOnDragStartAction(OnDragStartAction);
        //数据。
        var list = NSGameData.GameData.Instance.getAllHeroList().ToList();
        // The hero list is ordered with RoleMgr.CompareHas before the view builds its items.
        list.Sort(RoleMgr.CompareHas);
        view.InitViewData(list);
        view.SetCloseBtnClickHandler(() =>
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
    }

    /// <summary>
    /// 拖动事件触发，取消下滑事件
    /// </summary>
    private void OnDragStartAction()
    {
        if (expItem != null)
        {
            // Starting a drag stops the press repeat, so scrolling the list does not keep feeding
            // items to the selected hero.
            isPress = false;
        }
    }

    /// <summary>
    /// 下满事件执行的动作
    /// </summary>
    private bool HeroPressAction()
    {
        // Applies one item to the cached level and experience without touching game data; a false
        // result means nothing was applied and, in press mode, ends the repeat.
        if (expItem == null)
        {
            return false;
        }
        // Heroes cannot pass the main role's level.
        int level = NSGameData.GameData.MainRole.Level;
        //如果选中消耗的经验卡，已经超过玩家拥有的经验卡，则跳出
        if (selectItemCount + 1 > consumeItemCount)
        {
            // Used-plus-one is compared with the owned count taken in ShowView, so holding stops
            // on the last item the player has.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("768").Text);
            return false;
        }
        //获取自动升级的经验
        long exp = consumeCfg.value;
        //当前等级经验配置表
        var levelCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(curCacheLevel);
        // A missing level config aborts before any item is counted.
        if (levelCfg == null)
        {
            return false;
        }
        //如果已经满级则提示。
        if (curCacheLevel == level && curCacheExp >= levelCfg.getUpgradeExp(false))
        {
            // A hero already at the main role's level with a full bar takes no more items.
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("769").Text);
            return false;
        }
        //提升等级
        bool isLevelMax = false;
        // Worked example: the item gives 500, the level needs 1000 and the hero has 800. The loop
        // uses 200 and levels up, leaving 300. If the next level needs 1200, 300 is below it, so
        // the loop ends and 300 is kept.
        long curExpNeedToUpgrade = levelCfg.getUpgradeExp(false);
        //存放，当前经验不足的情况下判断，当前等级经验配置表中剩余经验是否满足添加条件
        while (exp >= (curExpNeedToUpgrade - curCacheExp))
        {
            //减去升级的部分。
            exp -= (curExpNeedToUpgrade - curCacheExp);
            //获取下一级配置表
            levelCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(curCacheLevel + 1);
            //如果配置表获取不到数据，则取消升级。
            if (levelCfg == null)
            {
                // The config has no next level, so the bar is filled for the current level and the
                // rest of the item's experience is dropped.
                curCacheExp = curExpNeedToUpgrade;
                isLevelMax = true;
                break;
            }
            if (curCacheLevel + 1 > level)
            {
                // The next level would pass the main role, so the bar is filled and the rest is
                // dropped; the following call then meets the full-level check above and returns
                // false.
                curCacheExp = curExpNeedToUpgrade;
                isLevelMax = true;
                break;
            }
            curCacheLevel++;
            curCacheExp = 0;
            curExpNeedToUpgrade = levelCfg.getUpgradeExp(false);
            //完成升级就播放升级特效
            expItem.AddLevelUpFx();
            // Turning the effect off and then on restarts it, so each level-up plays it again.
            expItem.ShowExpFullFx(false);
            expItem.ShowExpFullFx(true);
        }
        //如果是要超过玩家当前等级，则只加到接近玩家当前等级满级的状态
        if (!isLevelMax)
        {
            // This only runs when no cap was hit; the leftover experience stays inside the current
            // level.
            curCacheExp += exp;
            exp = 0;
            expItem.ShowEatExpFx(false);
            expItem.ShowEatExpFx(true);
        }
        //如果是成功进行了一次加入经验的计算，重新开始计时，重置使用的经验丹数量
        curUseCountRunTime = 0f;
        // Each applied item resets the display timer, so the "x N" label stays visible until one
        // second passes with no new item.
        isStartShowCount = true;
        //显示界面配置。
        selectItemCount++;
        expItem.SetUseExpCardCountShow(true);
        string countStr = "x " + selectItemCount;
        expItem.SetUseExpCardCount(countStr);
        // The value lies in 0 to 1 and is based on the cached level's requirement, e.g. 300/1200 =
        // 0.25.
        float curProgressValue = curCacheExp / (float)curExpNeedToUpgrade;
        expItem.SetProgressValue(curProgressValue);
        expItem.SetHeroLevel(string.Format("Lv.{0}", curCacheLevel));
        return true;
    }

    /// <summary>
    /// 英雄熔炼界面，点击经验丹事件
    /// </summary>
    /// <param name="expItem">点击的经验丹类型</param>
    /// <param name="isPress">按下事件</param>
    private void SetHeroPressHandler(UIHeroExpItem expItem, bool isPress)
    {
        // This flag feeds OnUpdateHandler; on release it stays false and the repeat stops.
        this.isPress = isPress;
        //如果按下的事件为true，则每个多少毫秒点击会触发加入函数
        if (!isPress)
        {
            if (expItem != null)
            {
                if (selectItemCount > 0)
                {
                    // On release the whole count of items used during the hold is sent in one
                    // message.
                    SendMsg(false);
                }
            }
            return;
        }
        int level = NSGameData.GameData.MainRole.Level;
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.USE_ExpGood, true))
        {
            return;
        }
        //隐藏原来选中头像的动画显示。
        if (this.expItem != null)
        {
            this.expItem.SetUseExpCardCountShow(false);
        }
        // Pressing a hero restarts the count and timers, so counts from different heroes never
        // mix.
        ResetData();
        this.expItem = expItem;
        // Press mode works on a local copy of the hero's experience and level; the first item is
        // applied only after the press delay in OnUpdateHandler.
        curCacheExp = expItem.GetCurExp();
        curCacheLevel = expItem.GetCurLevel();
    }


    /// <summary>
    /// 点击英雄熔炼头像
    /// </summary>
    private void SetHeroClickHandler(UIHeroExpItem expItem)
    {
        int level = NSGameData.GameData.MainRole.Level;
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.USE_ExpGood, true))
        {
            return;
        }
        // The tap path checks the live item count instead of the snapshot, because nothing has
        // been counted yet.
        if (NSGameData.GameData.Instance.GetItemCountByModelId(itemId) <= 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("768").Text);
            return;
        }
        //隐藏原来选中头像的动画显示。
        if (this.expItem != null)
        {
            this.expItem.SetUseExpCardCountShow(false);
        }
        ResetData();
        this.expItem = expItem;
        curCacheExp = expItem.GetCurExp();
        curCacheLevel = expItem.GetCurLevel();
        //等级经验配置表
        var levelCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(curCacheLevel);
        if (levelCfg == null)
        {
            UIMsgTips.Show(curCacheLevel + "等级配置表错误");
            return;
        }
        //如果当前等级为最大等级，则无法继续升级，提示。
        if (curCacheLevel == level && curCacheExp >= levelCfg.getUpgradeExp(false))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("769").Text);
            return;
        }
        // A tap applies at most one item and sends the result straight away.
        HeroPressAction();
        //发送协议
        SendMsg(false);
    }


    /// <summary>
    /// 增加经验的函数
    /// </summary>
    private void SetAddBtnClickHandler(UIHeroExpItem expItem, bool isAddBtnClick = true)
    {
        if (expItem == null)
        {
            return;
        }
        int level = NSGameData.GameData.MainRole.Level;
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.USE_ExpGood, true))
        {
            return;
        }
        // This path refuses any hero already at the main role's level, whether or not their bar is
        // full.
        if (expItem.GetCurLevel() >= level)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("770").Text);
            return;
        }
        if (NSGameData.GameData.Instance.GetItemCountByModelId(itemId) <= 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("768").Text);
            return;
        }
        //隐藏原来选中头像的动画显示。
        if (this.expItem != null)
        {
            this.expItem.SetUseExpCardCountShow(false);
        }
        // After the reset selectItemCount is 0, so this request carries a count of zero with the
        // add-button flag; SuccessResponse then works out how many items were used from the change
        // in inventory.
        ResetData();
        this.expItem = expItem;
        //发送协议
        SendMsg(isAddBtnClick);
    }


    /// <summary>
    /// 加入经验消息
    /// </summary>
    private void SendMsg(bool isAddBtnClick = true)
    {
        if (expItem == null)
        {
            return;
        }
        // The message names the item id, the current count and the selected hero's id; nothing is
        // sent when no hero is selected.
        HeroService.TagUseItem tagItem = new HeroService.TagUseItem();
        tagItem.soltId = itemId;
        tagItem.number = selectItemCount;
        NetMsg_Hero.UseExp(expItem.GetHeroUUId(), tagItem, isAddBtnClick);
    }

    /// <summary>
    /// 点击加入经验后，UI上的建设计算。
    /// </summary>
    private void OnUpdateHandler()
    {
        // Runs every frame. It first waits out the press delay of 0.5 s, then tries one item each
        // time 0.04 s has built up, so at most one item is applied per frame.
        float delta = Time.deltaTime;
        if (isPress)
        {
            if (curStartTimeRunTime < start_press_delay_time)
            {
                curStartTimeRunTime += delta;
                return;
            }
            if (curPressRunTime >= press_delay)
            {
                curPressRunTime = 0f;
                // A failed application (no items left, level cap, missing config) clears isPress
                // and stops the repeat.
                isPress = HeroPressAction();
            }
            else
            {
                curPressRunTime += delta;
            }
        }

        //显示使用数量的时间进行动态计算。
        if (expItem != null && isStartShowCount)
        {
            // Once one second passes without a new item, the "x N" label is hidden and the timer
            // stops.
            if (curUseCountRunTime >= count_delay_time)
            {
                curUseCountRunTime = 0f;
                expItem.SetUseExpCardCountShow(false);
                isStartShowCount = false;
            }
            else
            {
                curUseCountRunTime += delta;
            }
        }
    }


    private void SetHideCallback()
    {
        // Runs when the view hides and clears all per-opening state, including the owned-count
        // snapshot.
        itemId = 0;
        consumeItemCount = 0;
        isPress = false;
        ResetData();
    }

    /// <summary>
    /// Clears the selection and all counters. isStartShowCount is set back to true, so the label
    /// timer restarts with the next selection.
    /// </summary>
    private void ResetData()
    {
        expItem = null;
        selectItemCount = 0;
        curPressRunTime = 0;
        curCacheExp = 0;
        curCacheLevel = 0;
        curUseCountRunTime = 0f;
        curStartTimeRunTime = 0f;
        isStartShowCount = true;
    }

    /// <summary>
    /// 使用经验药成功
    /// </summary>
    private void SuccessResponse()
    {
        UIEventSystem.UIEventMgr.Raise(HeroExpConsumeEvent.HeroExpConsume.ToString(), null);
        int curItemCount = NSGameData.GameData.Instance.GetItemCountByModelId(itemId);
        // Items consumed by the request equal the old snapshot minus the current count; for
        // example, 10 owned before and 7 after gives 3.
        int remainItemCount = consumeItemCount - curItemCount;
        consumeItemCount = curItemCount;
        bool isSelectItemZeroCount = (selectItemCount <= 0);
        string remainCountStr = string.Empty;
        // The "x N" text is built only for zero-count requests such as the add button's, where the
        // amount is known only from the server result.
        if (isSelectItemZeroCount && remainItemCount > 0)
        {
            remainCountStr = "x " + remainItemCount;
        }
        if (view && view.IsOnShowing)
        {
            view.UpdateHeroInfo(expItem.GetHeroUUId(), remainCountStr, isSelectItemZeroCount);
        }
    }

    /// <summary>
    /// Server-response entry point; a registered Lua override takes over here too. The hero id
    /// parameter is not passed on, and the currently selected hero is used instead.
    /// </summary>
    public static void ResponseSuccessUseExp(string heroUUId)
    {
        if (CSharpFunctionToLua.Check("HeroExpConsumeLogic", "ResponseSuccessUseExp"))
        {
            CSharpFunctionToLua.CallLuaFunction("HeroExpConsumeLogic", "ResponseSuccessUseExp", new object[] { heroUUId });
            return;
        }
        logic.SuccessResponse();
    }
}
