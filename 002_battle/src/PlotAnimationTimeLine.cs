using System.Collections.Generic;

/// <summary>
/// The plot animation timeline: a total length in seconds and the anchors on it. Tick moves the
/// timeline to a normalized progress, running the anchors reached and undoing those passed back
/// over, so the editor can scrub both ways and the player can play it forward.
/// </summary>
public class PlotAnimationTimeLine
{
    public float totalTime = 10;
    public List<PlotEventAnchor> listPlotEventAnchor = new List<PlotEventAnchor>();

    /// <summary>
    /// Keeps the anchors in progress order; an anchor at the same progress as others goes after
    /// them.
    /// </summary>
    public void InsertPlotEventAnchor(PlotEventAnchor anchor)
    {
        int index = listPlotEventAnchor.Count;
        for (int i = 0; i < listPlotEventAnchor.Count; ++i)
        {
            if (listPlotEventAnchor[i].anchorProgress > anchor.anchorProgress)
            {
                index = i;
                break;
            }
        }
        listPlotEventAnchor.Insert(index, anchor);
    }

    public void DelAnchor(PlotEventAnchor anchor)
    {
        listPlotEventAnchor.Remove(anchor);
    }

    /// <summary>
    /// Anchors after the progress are cleared from the latest back; then anchors at or before it
    /// run from the earliest on. Dragged anchors are taken in their current progress order.
    /// </summary>
    public void Tick(float progress)
    {
        // A stable insertion sort, so anchors at the same progress keep their list order.
        List<PlotEventAnchor> ordered = new List<PlotEventAnchor>(listPlotEventAnchor.Count);
        for (int i = 0; i < listPlotEventAnchor.Count; ++i)
        {
            int index = ordered.Count;
            while (index > 0 && ordered[index - 1].anchorProgress > listPlotEventAnchor[i].anchorProgress)
            {
                index--;
            }
            ordered.Insert(index, listPlotEventAnchor[i]);
        }
        for (int i = ordered.Count - 1; i >= 0; --i)
        {
            if (ordered[i].anchorProgress > progress)
            {
                ordered[i].Clear(progress);
            }
        }
        for (int i = 0; i < ordered.Count; ++i)
        {
            if (ordered[i].anchorProgress <= progress)
            {
                ordered[i].Excute(progress);
            }
        }
    }
}
