using System.Collections.Generic;

/// <summary>
/// One point on the plot animation timeline and the events that run there, in list order. The
/// anchor's state tells whether its events have been started since the last clear.
/// </summary>
public class PlotEventAnchor
{
    /// <summary>
    /// Normalized position on the timeline, 0 to 1.
    /// </summary>
    public float anchorProgress;
    /// <summary>
    /// Editor colour swatch of the anchor's button, 1 to 16.
    /// </summary>
    public int ColorID;
    public List<PlotEventInterface> listPlotEvents = new List<PlotEventInterface>();
    public PlotEventAnchorState anchorState = PlotEventAnchorState.beforeRun;

    /// <summary>
    /// Ticks every event of the anchor with the main progress; the anchor counts as finished once
    /// all its events are.
    /// </summary>
    public void Excute(float mainProgress)
    {
        if (anchorState == PlotEventAnchorState.Finished)
        {
            return;
        }
        anchorState = PlotEventAnchorState.Running;
        bool finished = true;
        for (int i = 0; i < listPlotEvents.Count; ++i)
        {
            listPlotEvents[i].OnExcute(mainProgress);
            if (listPlotEvents[i].GetPlotEventState() != PlotEventState.Finished)
            {
                finished = false;
            }
        }
        if (finished)
        {
            anchorState = PlotEventAnchorState.Finished;
        }
    }

    /// <summary>
    /// Undoes the events that ran, last first, so the scene returns to its state before the
    /// anchor.
    /// </summary>
    public void Clear(float mainProgress)
    {
        if (anchorState == PlotEventAnchorState.beforeRun)
        {
            return;
        }
        for (int i = listPlotEvents.Count - 1; i >= 0; --i)
        {
            if (listPlotEvents[i].GetPlotEventState() != PlotEventState.BeforeRun)
            {
                listPlotEvents[i].OnClear(mainProgress);
            }
        }
        anchorState = PlotEventAnchorState.beforeRun;
    }
}
