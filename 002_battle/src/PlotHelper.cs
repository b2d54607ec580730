/*
 * A lazily created singleton that passes requests for the plot prefab path list on to the battle
 * plot status manager.
 */
using System.Collections.Generic;

public class PlotHelper
{
    private static PlotHelper instance;

    private PlotHelper()
    {
    }

    public static PlotHelper getInstance()
    {
        if (PlotHelper.instance == null)
        {
            PlotHelper.instance = new PlotHelper();
        }
        return PlotHelper.instance;
    }

    public List<string> getPlotUsePrefabPath()
    {
        return battle.PlotStatusMgr.Instance.getPlotUsePrefabPath();
    }
}
