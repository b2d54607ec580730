/*
 * Holds plot event handlers keyed by int, each taking a plot id and two int params, plus a nested
 * PlotPlayMgrEnum of plot play steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlotEventSystem
{
    public delegate void EventHandler(int plotID, int eventParam1, int eventParam2);
    private Dictionary<int, EventHandler> eventHandlerList = new Dictionary<int, EventHandler>();
    /// <summary>
    /// Same members as the top-level PlotPlayMgrEnum, but the two are different types, so moving a
    /// value between them needs a cast.
    /// </summary>
    public enum PlotPlayMgrEnum
    {
        EndPlot = 0,
        //继续战斗剧情
        ContinueToBattleForPlot,
        //結束劇情
        PlayEndingPlot,
        //全部上阵
        AllInBattleCheck,
        // 玩家辅助战斗时剧情开始
        AssistInFightingPlotStart,
        //检查是否是时间触发的
        CheckTimeTriggerPlot,
        //角色触发的
        RoleTriggerPlot,
        //跳出战斗
        OutBattle,
        //显示战斗控制的 UI
        ShowBattleAndUI,
        //跳CD剧情或者扫荡
        SkipPlot,

    }
}
