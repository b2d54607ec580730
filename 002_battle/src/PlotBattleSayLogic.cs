/*
 * Opens the pre-battle dialogue popup for a plot step, routing to a Lua override when one is
 * registered. Otherwise the config and the callback go together to UIPlotBattleSayView, which may
 * run the callback when the dialogue closes.
 */
using GameFramework;
using UnityEngine;
/// <summary>
/// 战前剧情对白
/// </summary>
public class PlotBattleSayLogic
{
    public static PlotBattleSayLogic Instance
    {
        get
        {
            return SingletonPool.Get<PlotBattleSayLogic>();
        }
    }

    private System.Action closeAct;

    public void ShowView(PlotCfg plotCfg, System.Action act)
    {
        if (CSharpFunctionToLua.Check("PlotBattleSayLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("PlotBattleSayLogic", "ShowView", plotCfg, act);
            return;
        }

        closeAct = act;
        var vdata = new ViewData();
        vdata.data = new object[] { plotCfg, act };
        UIManager.Instance.ShowView<UIPlotBattleSayView>(ViewID.UI_Plot_BattleSay, vdata);
    }
}
