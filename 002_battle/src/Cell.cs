using UnityEngine;

/// <summary>
/// One row of a ListView: the object that shows the row, and the identifier under which the list
/// keeps it for reuse once the row scrolls out of view.
/// </summary>
public class Cell
{
    public ListView listView;
    public string identify;
    public GameObject content;

    public Cell(ListView listView)
    {
        this.listView = listView;
    }
}
