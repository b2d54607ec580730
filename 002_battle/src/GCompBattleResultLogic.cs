/*
 * Drives the battle result popup. ShowView either hands the call to a Lua override, or stores the
 * result and opens GCompBattleResultView with InitView as its activation callback. InitView
 * connects the view to this logic: it binds the next-button action, supplies a getter for the
 * shared viewData, registers a monitor that reruns UpdateView, binds the damage-info button and
 * builds the hero list from BattleResultLogicMgr.clearingData and that level's config. Pressing
 * next, or letting the view's countdown run out, raises the battle-end event and asks to return to
 * the preparation area.
 */
using UnityEngine;
using battle;
using GameFramework;

/// <summary>
/// 战斗结果逻辑（使用GCompBattleResult.prefab界面）
/// </summary>
public class GCompBattleResultLogic
{
    public static GCompBattleResultLogic Instance
    {
        get { return SingletonPool.Get<GCompBattleResultLogic>(); }
    }

    /// <summary>
    /// 战斗结果界面数据
    /// </summary>
    private GCompBattleResultViewData viewData = new GCompBattleResultViewData();

    public void ShowView(GCompBattleResult battleResult)
    {
        // When a Lua function is registered under this class and method name, it replaces the
        // whole C# path, so viewData is not updated and no view is opened here.
        if (CSharpFunctionToLua.Check("GCompBattleResultLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompBattleResultLogic", "ShowView", new object[] { battleResult });
            return;
        }
        // The result is stored before the view opens because InitView fires the monitor at once,
        // and UpdateView reads BattleResult back through the getter.
        viewData.BattleResult = battleResult;
        GCompBattleResultView.ShowView(InitView);
    }

    private void InitView(View view)
    {
        if (view == null)
            return;
        GCompBattleResultView singleBattleResultView = view as GCompBattleResultView;

        //绑定点击【下一步】按钮事件行为   
        singleBattleResultView.NextBtnClick(WhenNextBtnClick);
        //注册统一的ViewData处理方式
        singleBattleResultView.SetViewData(() =>
        {
            return viewData;
        });
        // Register has to run before Fire, because Register is what creates the monitor that Fire
        // uses.
        viewData.Register(singleBattleResultView.UpdateView);
        viewData.Fire();

        //注册查看伤害值处理
        singleBattleResultView.SetHurtValueCallback(DefaultHurtValueCallback);

        //初始化英雄列表
        BattleClearingData battleClearingData = BattleResultLogicMgr.clearingData;//获取战斗结算数据
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(battleClearingData.levelId);
        singleBattleResultView.InitHeroList(copyCfg, battleClearingData);
    }


    private void WhenNextBtnClick()
    {
        // In team matches, this sets the flag that GCompTeamMatchingView reads when shown to
        // choose result mode over matching-timer mode.
        if (GCompMatchingMgr.Instance.MatchingType != GCompMatchingType.PersonalMatch)
        {
            GCompMatchingMgr.Instance.WaitingResult = true;
        }

        //通知战斗准备结束
        UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString(), null);
        //发送返回筹备间请求
        GroupPrepareLogic.Instance.SendEnterPrepareArea(() =>
        {
            GroupPrepareLogic.Instance.Show();
        });
    }

    //默认查看伤害值回调
    private void DefaultHurtValueCallback()
    {
        HurtInfoLogic.ShowView();
    }
}
