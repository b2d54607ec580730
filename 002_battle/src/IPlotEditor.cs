/*
 * Editor hooks: InitView under a root object, then load and save a PlotCfg.
 */
using UnityEngine;

public interface IPlotEditor
{
    void InitView(GameObject rootObj);
    void OnDataLoad(PlotCfg plotCfg);
    PlotCfg OnDataSave();
}
