/*
 * Lays out the active children of this transform in a grid of maxColumn columns. Only active
 * children are counted, so hidden ones leave no gaps. Because of ExecuteInEditMode, OnEnable
 * applies the layout in the editor as well. Call Refresh again after the children change.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIGridCustom : MonoBehaviour
{
    public enum HorizontalAlignment
    {
        right = 0,
        left = 1
    }

    public enum VerticalAlignment
    {
        top = 0,
        bottom = 1
    }

    public HorizontalAlignment horizontalAlignment;
    public VerticalAlignment verticalAlignment;
    public float cellWidth = 100f;
    public float cellHeight = 100f;
    /// <summary>
    /// Must be above zero, because the column comes from number % maxColumn and the row from number
    /// / maxColumn.
    /// </summary>
    public int maxColumn = 5;

    private void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (horizontalAlignment == HorizontalAlignment.right)
        {
            int number = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform tr = transform.GetChild(i);
                // A child is skipped when either it or an ancestor is inactive.
                if (!tr.gameObject.activeSelf || !tr.gameObject.activeInHierarchy)
                    continue;

                // Starting from Vector3.zero resets y and z. The horizontal pass must therefore
                // run before the vertical pass, which keeps x and writes only y.
                Vector3 pl = Vector3.zero;
                // Right alignment grows leftward. With cellWidth 100 and maxColumn 5, the seventh
                // active child (number 6) sits in column 1 at x = -100.
                pl.x = -(number % maxColumn) * cellWidth;
                tr.localPosition = pl;
                number++;
            }
        }
        else if (horizontalAlignment == HorizontalAlignment.left)
        {
            int number = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform tr = transform.GetChild(i);
                if (!tr.gameObject.activeSelf || !tr.gameObject.activeInHierarchy)
                    continue;

                Vector3 pl = Vector3.zero;
                pl.x = (number % maxColumn) * cellWidth;
                tr.localPosition = pl;
                number++;
            }
        }

        if (verticalAlignment == VerticalAlignment.top)
        {
            int number = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                // The row depends only on how many active children were placed so far, so working
                // it out before the skip check is harmless. The seventh active child lands in row
                // 1: y = -100 with top alignment, +100 with bottom.
                int row = number / maxColumn;
                Transform tr = transform.GetChild(i);
                if (!tr.gameObject.activeSelf || !tr.gameObject.activeInHierarchy)
                    continue;

                Vector3 pl = tr.localPosition;
                pl.y = -cellHeight * row;
                tr.localPosition = pl;
                number++;
            }
        }
        else if (verticalAlignment == VerticalAlignment.bottom)
        {
            int number = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                int row = number / maxColumn;
                Transform tr = transform.GetChild(i);
                if (!tr.gameObject.activeSelf || !tr.gameObject.activeInHierarchy)
                    continue;

                Vector3 pl = tr.localPosition;
                pl.y = cellHeight * row;
                tr.localPosition = pl;
                number++;
            }
        }
    }
}
