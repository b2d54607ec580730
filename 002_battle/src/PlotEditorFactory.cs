/*
 * Maps each action type to a single editor instance, created once when the class initialises and
 * shared through Instance(); GetPlotEditor returns that same object on every call, or null for
 * unregistered types.
 */
using System.Collections.Generic;

public class PlotEditorFactory
{
    Dictionary<eActionType, IPlotEditor> plotEditorMap = new Dictionary<eActionType, IPlotEditor>();

    private PlotEditorFactory ()
    {
        plotEditorMap.Add(eActionType.BattleSay, new BattleSayPlotEditor());
        plotEditorMap.Add(eActionType.PlaySound, new PlaySoundEditor());
    }

    static PlotEditorFactory instance = new PlotEditorFactory();
    public static PlotEditorFactory Instance()
    {
        return instance;
    }

    public IPlotEditor GetPlotEditor(eActionType actionType)
    {
        if (!plotEditorMap.ContainsKey(actionType))
        {
            return null;
        }
        return plotEditorMap[actionType];
    }
}
