using System.Collections.Generic;

/// <summary>
/// A point on the plot animation time line: the progress it sits at, the colour id the editor
/// shows it in, and the plot events that start there.
/// </summary>
public class PlotEventAnchor
{
    public float anchorProgress;
    public int ColorID;
    public List<PlotEventInterface> listPlotEvents = new List<PlotEventInterface>();
}
