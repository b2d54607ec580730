/*
 * Scroll view data source: creates cell objects, fills a cell by index, and reports the count, the
 * cell size and a cell's position.
 */
using UnityEngine;

public interface IScrollView
{
    GameObject CreateItem(GameObject parent);

    void UpdateCellObj(GameObject go, int index);

    int GetDataCount();

    Vector2 CellSize();

    int getCellIndex(GameObject cell);

    bool isLastCell(GameObject cell);
}
