/*
 * Editor for sound-playing steps that binds no view, ignores loaded configs and saves a new
 * PlotCfg left at its default values.
 */
using UnityEngine;

public class PlaySoundEditor : IPlotEditor
{
    public PlaySoundEditor()
    {

    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    public void InitView(GameObject rootObj)
    {
        
    }

    public void OnDataLoad(PlotCfg plotCfg)
    {
        
    }

    public PlotCfg OnDataSave()
    {
        PlotCfg plotCfg = new PlotCfg();
        return plotCfg;
    }

}
