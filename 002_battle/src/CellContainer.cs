/*
 * Lays out one row of equally sized cells across a container. InitContainerData stores the cell
 * size and pivot and spreads the width left over after whole cells into equal gaps. GetX and GetY
 * then turn a column index into the local position of that cell's pivot point.
 */
using UnityEngine;

partial class CellContainer : MonoBehaviour
{
    private string identity;
    private float cellWidth;
    private float cellHeight;
    private float startPosX;
    private float cellPadding;
    private UIWidget.Pivot pivot;

    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/Chat/Part_EmoCellContainer.prefab";
    }

    public void InitContainerData(string identity, float cellWidth, float cellHeight, 
        float containerWidth, int columns, UIWidget.Pivot pivot = UIWidget.Pivot.Center)
    {
        this.identity = identity;
        this.cellWidth = cellWidth;
        this.cellHeight = cellHeight;
        this.pivot = pivot;
        // The width left over after whole cells is split into columns + 1 gaps: one before each
        // cell and one after the last. For example, width 700, cell 58 and 12 columns give 700 %
        // 58 = 4, so padding is 4/13 ≈ 0.31.
        float offset = containerWidth % cellWidth;
        cellPadding = offset/(columns + 1);
        startPosX = -containerWidth/2;
    }

    private float GetX(int i)
    {
        // This is the left edge of cell i after i+1 gaps. The pivot checks shift it to the cell's
        // left, right or centre; with the numbers above, i = 0 and a centred pivot give -350 +
        // 0.31 + 29 ≈ -320.7.
        var posX = startPosX + ((i + 1)* cellPadding + i * cellWidth);
        if (pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.TopLeft
            || pivot == UIWidget.Pivot.BottomLeft)
        {
            return posX;
        }
        if (pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.TopRight
            || pivot == UIWidget.Pivot.BottomRight)
        {
            return posX + cellWidth;
        }
        return posX + cellWidth/2;
    }

    private float GetY()
    {
        // The row is centred vertically on 0, so a top pivot sits half a cell above it and a
        // bottom pivot half a cell below it.
        if (pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopLeft 
            || pivot == UIWidget.Pivot.TopRight)
        {
            return cellHeight/2;
        }
        if (pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomLeft
            || pivot == UIWidget.Pivot.BottomRight)
        {
            return -cellHeight/2;
        }
        return 0f;
    }
}
