/*
 * Drives the fast-upgrade popup through one static instance that opens the view, wires its button
 * and item callbacks, and turns presses on experience items into item-use messages for the
 * selected hero. Holding an item runs a timer that raises a queued item count and previews the
 * gain on the role row. Releasing the item, reaching the owned stock or hitting the level cap
 * sends the queued count through NetMsg_Hero.UseExp and resets the counters. The one-key button
 * instead sends a GET_EXP hero request, and its reply starts the row's animated upgrade. Every
 * public static entry first asks CSharpFunctionToLua for a Lua override and, if one exists,
 * forwards its arguments there and skips the C# body.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class FastUpgradeLogic
{
    /// <summary>
    /// Set by Show on every open; the static entry points test it before touching the popup.
    /// </summary>
    private FastUpgradeView view;
    /// <summary>
    /// Unregister actions for UI event listeners added in RefreshView; CloseOnClick runs and
    /// empties them.
    /// </summary>
    private List<Action> cancelEventCallback = new List<Action>();

    /// <summary>
    /// Shared instance whose fields keep their values between openings of the popup.
    /// </summary>
    private static FastUpgradeLogic logic = new FastUpgradeLogic();

    /// <summary>
    /// Units of the selected item queued for the next use message; raised by ChangeCount and zeroed
    /// by ClearCacheData.
    /// </summary>
    private int selectItemCount;
    /// <summary>
    /// Model id of the item last pressed, also used to redraw its count after a purchase or a use.
    /// </summary>
    private int selectedItemId;
    /// <summary>
    /// Experience one unit of the pressed item gives, read from its ConsumeCfg; multiplied by
    /// selectItemCount for the preview.
    /// </summary>
    private int selectedAddExp;
    /// <summary>
    /// Cancel handle of the pending timer task during a hold; taskCancel consumes it.
    /// </summary>
    private Action taskCancelBack;

    public static void Show(string roleuuid)
    {
        if (CSharpFunctionToLua.Check("FastUpgradeLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("FastUpgradeLogic", "Show", new object[] {                roleuuid,});
            return;
        }
        // The open-level check for USE_ExpGood runs before any view is created, so a locked
        // feature opens nothing.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(
                eOpenLevelType.USE_ExpGood,
                true))
        {
            return;
        }
        logic.view = FastUpgradeView.ShowView();
        // When the row's upgrade animation ends, the selected role is reloaded by model id so the
        // row shows the stored level and experience.
        logic.view.SetAutoUpgradeAnimationFinishAction(() =>
        {
            var role = NSGameData.GameData.Instance.GetRoleDataByModelId(logic.view.selectedRoleItem.role.ModelID);
            logic.view.RefreshRole(role);
        });
        logic.view.SetFastUpgradeEvent(logic.OnClickFastUpgrade);
        // Must follow ShowView, since RefreshView binds callbacks on the view and fills its lists.
        logic.RefreshView(roleuuid);
    }

    public static void ShowMinimumExpHero()
    {
        if (CSharpFunctionToLua.Check("FastUpgradeLogic", "ShowMinimumExpHero"))
        {
            CSharpFunctionToLua.CallLuaFunction("FastUpgradeLogic", "ShowMinimumExpHero", new object[] {});
            return;
        }
        // With no heroes, logs a configured text and opens nothing.
        var role = logic.GetMinimumExpHero();
        if (role == null)
        {
            GameDebug.LogError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(("896")).Text);
            return;
        }
        // Opens the role screen for that hero, then shows the popup for it.
        RoleLogic.Show(role.TemplateId);
        Show(role.UUID);
    }

    /// <summary>
    /// Linear scan keeping the hero with the smallest Exp; the first hero seeds the choice and ties
    /// keep the earlier one, so Exp values 50, 20, 20 pick the second hero. Returns null on an
    /// empty list.
    /// </summary>
    private tagRoleData GetMinimumExpHero()
    {
        tagRoleData minimumRole = null;
        var allHeroLists = NSGameData.GameData.Instance.getAllHeroList();
        foreach (var role in allHeroLists)
        {
            if (minimumRole == null)
            {
                minimumRole = role;
                continue;
            }
            if (role.Exp < minimumRole.Exp)
            {
                minimumRole = role;
            }
        }
        return minimumRole;
    }

    /// <summary>
    /// One-key button handler: requires stock of at least one configured item and a hero below the
    /// main role's level, then sends a GET_EXP request whose success reply passes the server's
    /// MaxUseExpRes to RefreshFastUpdate.
    /// </summary>
    private void OnClickFastUpgrade()
    {
        var idDic = new Dictionary<int, int>();
        // Public data entry 16 is a semicolon-separated list of item model ids; int.Parse throws
        // on any non-numeric entry.
        var itemIds = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicStrValueById(16).Split(';');
        var itemTotalNum = 0;
        foreach (var itemId in itemIds)
        {
            var id = int.Parse(itemId);
            var itemCount = NSGameData.GameData.Instance.GetItemCountByModelId(id);
            // The total covers every listed item for the empty-stock message, while only items
            // with stock enter idDic, where a repeated id with stock makes Add throw.
            itemTotalNum += itemCount;
            if (itemCount <= 0)
            {
                continue;
            }
            idDic.Add(id, itemCount);
        }
        if (itemTotalNum <= 0)
        {
            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(("897")).Text, "!@#$%^&*()");
            return;
        }

        var idList = new List<int>(idDic.Keys.ToList());
        // Uses only the level comparison, so a hero at the main role's level is refused even with
        // experience still to gain within that level.
        if (FastUpgradeIsMaxLevel())
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(("898")).Text);
            return;
        }
        // On SUCCESS for GET_EXP it starts the animation and refreshes the role screen if it shows
        // this hero; HERO_EXP_FULL shows the cap message; a null reply or any other result does
        // nothing.
        Action<int, int, HeroService.MsgHeroResponse> onRequestHeroInfoResSucc = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red,
                "UseExp request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            if (arg3 != null)
            {
                if (arg3.eHeroResultType == HeroService.eHeroResultType.SUCCESS &&
                    arg3.eventType == HeroService.eHeroType.GET_EXP)
                {
                    RefreshFastUpdate(arg3.maxUseExp);
                    AdjustUpdateRoleView(view.selectedRoleItem.role.UUID);
                    return;
                }
                if (arg3.eHeroResultType == HeroService.eHeroResultType.HERO_EXP_FULL)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(("769")).Text);
                    // 人物达到等级上限
                    return;
                }
            }
        };
        // Snapshots the row's current level and experience, the starting point of the animation
        // the reply starts.
        view.GetRoleNowLevel();
        var request = new HeroService.MsgHeroRequest();
        request.heroType = HeroService.eHeroType.GET_EXP;
        request.heroId = view.selectedRoleItem.role.UUID;
        RequestSender.SendMessage(MsgDef.Command.HERO_C, request, onRequestHeroInfoResSucc, null, false);
    }

    /// <summary>
    /// Refreshes the role screen only when it shows the hero that just gained experience; returns
    /// when no role is current.
    /// </summary>
    private void AdjustUpdateRoleView(string upgradeUUID)
    {
        if (RoleLogic.GetCurRoleData() == null)
        {
            return;
        }
        string curUUID = RoleLogic.GetCurRoleData().UUID;
        if (upgradeUUID != curUUID)
        {
            return;
        }
        RoleLogic.UpdateRole();
    }

    /// <summary>
    /// Zeroes the shown count on every item slot and starts the selected row's animated upgrade;
    /// does nothing once the view is destroyed.
    /// </summary>
    public static void RefreshFastUpdate(HeroService.MaxUseExpRes res)
    {
        if (CSharpFunctionToLua.Check("FastUpgradeLogic", "RefreshFastUpdate"))
        {
            CSharpFunctionToLua.CallLuaFunction("FastUpgradeLogic", "RefreshFastUpdate", new object[] {                res,});
            return;
        }
        if (logic.view)
        {
            logic.view.RefreshExpFastUpgrade();
            logic.view.RefreshHeroFastUpgrade(res);
        }
    }

    /// <summary>
    /// Returns the unsubscribe action from the view's close stream, or null if no view exists.
    /// </summary>
    public static Action SubscribeClose(Action<object, bool> onClose)
    {
        if (CSharpFunctionToLua.Check("FastUpgradeLogic", "SubscribeClose"))
        {
            var result = CSharpFunctionToLua.CallLuaFunction("FastUpgradeLogic", "SubscribeClose", new object[] {                onClose,});
            var funcOut = (Action)(CSharpFunctionToLua.ConvertReturnValue(result, "Action"));
            return funcOut;
        }
        if (logic.view != null)
        {
            return logic.view.CloseNotification.Subscribe(onClose);
        }
        return null;
    }

    /// <summary>
    /// Binds the item and close callbacks, fills the view with the active heroes and configured
    /// item ids, and listens for BUY_ITEM to redraw the selected item's count after a purchase.
    /// </summary>
    private void RefreshView(string roleuuid)
    {
        var roles = RoleMgr.ActivateHeroList;
        var ids = new SortedList<int, int>();
        var itemIds = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicStrValueById(16).Split(';');
        view.ExpItemOnPress = ExpItemOnPress;
        view.ExpItemOnClick = ExpItemOnClick;
        view.CloseOnClick = CloseOnClick;
        view.RefreshView(roles, itemIds, roleuuid);
        Action bagEvent = UIEventSystem.UIEventMgr.Register(ItemEventType.BUY_ITEM.ToString(), (a, b) =>
            {
                view.RefreshExpCount(selectedItemId);
            });
        cancelEventCallback.Add(bagEvent);
    }

    /// <summary>
    /// Called after a successful item use: redraws the selected item's count with nothing queued,
    /// reloads the selected hero by model id and refreshes the role screen if it shows that hero.
    /// </summary>
    public static void ResponseSuccessUseExp()
    {
        if (CSharpFunctionToLua.Check("FastUpgradeLogic", "ResponseSuccessUseExp"))
        {
            CSharpFunctionToLua.CallLuaFunction("FastUpgradeLogic", "ResponseSuccessUseExp", new object[] {});
            return;
        }
        if (logic.view)
        {
            logic.view.RefreshExpCount(logic.selectedItemId);
            var roleData = NSGameData.GameData.Instance.GetRoleDataByModelId(logic.view.selectedRoleItem.role.ModelID);
            logic.view.RefreshRole(roleData);
            logic.AdjustUpdateRoleView(logic.view.selectedRoleItem.role.UUID);
        }
    }

    /// <summary>
    /// Runs each stored unregister action and clears the list; both the close button and
    /// ViewWillDestroy call this, and a second call finds the list empty.
    /// </summary>
    private void CloseOnClick()
    {
        foreach (var callback in cancelEventCallback)
        {
            callback.DoOnceNull();
        }
        cancelEventCallback.Clear();
    }

    /// <summary>
    /// A click queues one unit through ChangeCount and then sends the queued count at once.
    /// </summary>
    private void ExpItemOnClick(int id)
    {
        pressState = true;
        ChangeCount(1);
        SendUseExpMsg();
    }

    /// <summary>
    /// Tick counter of a hold, passed to ChangeCount; pressState is true while an item is held.
    /// </summary>
    private int pressTimes;
    private bool pressState;

    /// <summary>
    /// Press down records the item and its per-unit experience and schedules the first ChangeCount
    /// after 0.3 s. Release cancels the timer, then either opens the purchase screen when the item
    /// is out of stock or sends the queued count.
    /// </summary>
    private void ExpItemOnPress(bool state, int id)
    {
        pressState = state;
        if (!state)
        {
            taskCancel();
            var count = NSGameData.GameData.Instance.GetItemCountByModelId(selectedItemId);
            if (count <= 0)
            {
                selectItemCount = count;
                BuyGoodsLogic.Show(selectedItemId);
                return;
            }
            SendUseExpMsg();
            return;
        }
        selectedItemId = id;
        var ccfg = ItemCfgHelper.instance.GetConfig(id) as ConsumeCfg;
        selectedAddExp = ccfg.value;
        pressTimes = 1;
        // += combines the new cancel handle with any handle still pending.
        taskCancelBack += MultiTasks.AsynUITask.Run(0.3f, () => { ChangeCount(pressTimes); }, null);
    }

    private void taskCancel()
    {
        taskCancelBack = taskCancelBack.DoOnceNull();
    }

    /// <summary>
    /// One hold tick: out of stock opens the purchase screen, the level cap shows its message, a
    /// queue equal to the stock is sent, and otherwise one more unit is queued and selectItemCount
    /// × selectedAddExp is previewed; three ticks of a 200-experience item preview 600.
    /// </summary>
    private void ChangeCount(int times)
    {
        if (!pressState)
        {
            taskCancel();
            SendUseExpMsg();
        }
        var count = NSGameData.GameData.Instance.GetItemCountByModelId(selectedItemId);
        if (count <= 0)
        {
            taskCancel();
            BuyGoodsLogic.Show(selectedItemId);
            return;
        }
        if (isMaxLevel())
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(("769")).Text);
            return;
        }
        // The queue never exceeds what is owned; reaching it ends the hold and sends exactly that
        // number.
        if (selectItemCount >= count)
        {
            selectItemCount = count;
            taskCancel();
            SendUseExpMsg();
            return;
        }
        selectItemCount++;
        // True from AddVirtualExp means the previewed total reached the main role's level limit,
        // which ends the hold and sends the queue.
        if (view.RefreshRoleExp(selectItemCount*selectedAddExp))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(("769")).Text);
            taskCancel();
            SendUseExpMsg();
        }
        else
        {
            view.RefreshExpCount(selectedItemId, selectItemCount);
            // Only a hold has a pending task; after the first 0.3 s tick each later tick cancels
            // it and reschedules at 0.1 s, so a hold speeds up.
            if (taskCancelBack != null)
            {
                pressTimes++;
                taskCancelBack();
                taskCancelBack = MultiTasks.AsynUITask.Run(0.1f, () => { ChangeCount(pressTimes); }, null);
            }
        }
    }

    /// <summary>
    /// Sends the queued units as one use message for the selected hero; with nothing queued or the
    /// hero capped it only resets, and every path ends with ClearCacheData.
    /// </summary>
    private void SendUseExpMsg()
    {
        if (selectItemCount <= 0)
        {
            ClearCacheData();
            return;
        }
        var nowLevel = view.selectedRoleItem.role.Level;
        var nowLvCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(nowLevel);
        if (isMaxLevel())
        {
            ClearCacheData();
            return;
        }
        var item = new HeroService.TagUseItem();
        item.soltId = selectedItemId;
        item.number = selectItemCount;
        NetMsg_Hero.UseExp(view.selectedRoleItem.role.UUID, item);
        ClearCacheData();
    }

    /// <summary>
    /// Resets the hold state; selectedItemId and selectedAddExp are kept for the next redraw.
    /// </summary>
    private void ClearCacheData()
    {
        selectItemCount = 0;
        pressTimes = 0;
        pressState = false;
    }

    /// <summary>
    /// True when the hero's level is at or above the main role's and its current experience meets
    /// that level's heroUpgradeExp. With the main role at 30 and a hero at 30, 900 of 1000 is not
    /// capped, while 1000 is.
    /// </summary>
    private bool isMaxLevel()
    {
        var selectLvl = view.selectedRoleItem.role.Level;
        var curLvCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(selectLvl);
        return
            selectLvl >= NSGameData.GameData.MainRole.Level &&
            !(curLvCfg.heroUpgradeExp > view.selectedRoleItem.role.CurExp);
    }

    private bool FastUpgradeIsMaxLevel()
    {
        var selectLvl = view.selectedRoleItem.role.Level;
        var curLvCfg = ICfgHelper<LevelCfgHelper, LevelCfg>.instance.GetLevelCfg(selectLvl);
        return
           selectLvl >= NSGameData.GameData.MainRole.Level;
    }

    /// <summary>
    /// The row turns the mask on when an animated upgrade starts and off when it ends.
    /// </summary>
    public static void SetUpgradeMask(bool show)
    {
        if (CSharpFunctionToLua.Check("FastUpgradeLogic", "SetUpgradeMask"))
        {
            CSharpFunctionToLua.CallLuaFunction("FastUpgradeLogic", "SetUpgradeMask", new object[] {                show,});
            return;
        }
        if (logic.view)
        {
            logic.view.SetUpgradeMask(show);
        }
    }
}
