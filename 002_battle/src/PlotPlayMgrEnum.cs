using UnityEngine;


/// <summary>
/// Plot play manager events. EndPlot = 0, and each member after it counts up by one.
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
