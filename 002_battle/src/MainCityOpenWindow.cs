/*
 * Returns the player to the MainCitynew scene after a battle by raising the BattleEnd event,
 * queuing a recovery action on UIManager and loading the scene.
 */
using UnityEngine;
using System;
using GameFramework;
using GuidanceImpl;
using NSGameData;
using FRP;
using InterLayer;
using UIEventSystem;
using battle;

public class MainCityOpenWindow
{


    /// <summary>
    /// 退回城镇(用于战斗结束后快速返回) 
    /// 用场景加载来回退,好处只需处理特定层级，减少复杂度(战斗结束回城方式)
    /// </summary>
    public static void BackMainSceen(Action recoverEvent = null)
    {
        //标记回城状态
        UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString(), null);
        SetRecoverEvent(recoverEvent);
        LoadSceneLogic.Show("MainCitynew",true);
    }

    public static void BackMainSceenNoRecoverView(Action recoverEvent = null)
    {
        // Already in the city: no scene load and no BattleEnd event; the stacked views are
        // cleared, the main view is shown and recoverEvent runs at once.
        if (Application.loadedLevelName.Equals("MainCitynew"))
        {
            UIManager.Instance.CleanStackViewList();
            MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.Normal);
            if (recoverEvent != null)
                recoverEvent();
        }
        else
        {
            UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString(), null);
            UIManager.Instance.CleanStackViewList();
            SetRecoverEvent(recoverEvent);
            LoadSceneLogic.Show("MainCitynew", true);
        }
    }

    /// <summary>
    /// 设置重新打开UI路径
    /// 关闭当前所有，从主城开始显示基础UI信息，&最后打开参数指定的窗口
    /// </summary>
    static void SetRecoverEvent(Action action = null)
    {
        // The wrapped action runs the caller's action when one is given, then always calls
        // RedPointDataSync.ManualSyncTotalRecord.
        UIManager.Instance.SetRecoverEvent(() =>
        {
            if (action != null)
                action();
            RedPointDataSync.Instance.ManualSyncTotalRecord();
        });
    }
}
