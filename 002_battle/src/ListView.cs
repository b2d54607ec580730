using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list on an NGUI panel that asks its manager (ListViewInterface) for the row count, each
/// row's spacing and each row's cell, and shows only the rows inside the panel's view. A row that
/// leaves the view gives its cell back for reuse; CellForRow takes it again through
/// CellForReuseIndentify. Rows run from the top down, the bottom up, the left to the right or the
/// right to the left, by the scroll style given to Init.
/// </summary>
public class ListView : MonoBehaviour
{
    public enum ListViewScrollStyle
    {
        Top,
        Bottom,
        Left,
        Right,
    }

    public ListViewInterface manager;

    private ListViewScrollStyle m_Style = ListViewScrollStyle.Top;
    private UIPanel m_Panel;
    private bool m_Started;
    private Vector3 m_StartLocalPos;
    private Vector2 m_StartClipOffset;
    private Vector2 m_StartViewCenter;

    /// <summary>Start of each row along the scroll axis, from the first row's edge.</summary>
    private readonly List<float> m_RowStart = new List<float>();
    private readonly List<float> m_RowSpacing = new List<float>();
    private float m_TotalLength;
    private float m_LastScroll = float.NaN;

    private readonly Dictionary<int, Cell> m_VisibleCells = new Dictionary<int, Cell>();
    private readonly Dictionary<string, List<Cell>> m_ReuseCells = new Dictionary<string, List<Cell>>();

    public UIPanel panel
    {
        get
        {
            if (m_Panel == null)
            {
                m_Panel = GetComponent<UIPanel>();
            }
            return m_Panel;
        }
    }

    public void Init(ListViewScrollStyle style = ListViewScrollStyle.Top)
    {
        EnsureStart();
        if (m_Style != style)
        {
            RecycleAll();
            HideReusable();
        }
        m_Style = style;
    }

    /// <summary>
    /// Asks the manager again for every row; with resetPosition the list goes back to its first
    /// row, else the scroll position is kept (within the new length).
    /// </summary>
    public void Refresh(bool resetPosition = false)
    {
        EnsureStart();
        if (resetPosition)
        {
            ApplyScroll(0);
        }
        MeasureRows();
        float scroll = ClampScroll(GetScroll());
        if (scroll != GetScroll())
        {
            ApplyScroll(scroll);
        }
        RecycleAll();
        Layout(scroll);
    }

    public void ResetPosition()
    {
        EnsureStart();
        ApplyScroll(0);
        Layout(0);
    }

    /// <summary>Scrolls so that the row starts at the view's edge, as far as the list's length allows.</summary>
    public void ScrollToRow(int row)
    {
        EnsureStart();
        if (m_RowStart.Count == 0)
        {
            MeasureRows();
        }
        if (m_RowStart.Count == 0)
        {
            return;
        }
        row = Mathf.Clamp(row, 0, m_RowStart.Count - 1);
        float scroll = ClampScroll(m_RowStart[row]);
        ApplyScroll(scroll);
        Layout(scroll);
    }

    /// <summary>Takes a cell of that identifier that is out of view, handed back active, or null when there is none.</summary>
    public Cell CellForReuseIndentify(string identify)
    {
        List<Cell> cells;
        if (!m_ReuseCells.TryGetValue(identify ?? string.Empty, out cells) || cells.Count == 0)
        {
            return null;
        }
        Cell cell = cells[cells.Count - 1];
        cells.RemoveAt(cells.Count - 1);
        cell.content.SetActive(true);
        return cell;
    }

    void LateUpdate()
    {
        if (!m_Started || manager == null)
        {
            return;
        }
        float scroll = GetScroll();
        if (scroll != m_LastScroll)
        {
            Layout(scroll);
        }
    }

    private void EnsureStart()
    {
        if (m_Started)
        {
            return;
        }
        m_Started = true;
        m_StartLocalPos = transform.localPosition;
        if (panel != null)
        {
            m_StartClipOffset = panel.clipOffset;
            Vector4 region = panel.baseClipRegion;
            m_StartViewCenter = new Vector2(region.x, region.y) + m_StartClipOffset;
        }
    }

    private bool IsVertical
    {
        get { return m_Style == ListViewScrollStyle.Top || m_Style == ListViewScrollStyle.Bottom; }
    }

    /// <summary>Way the content moves, in the panel's space, as the list scrolls on.</summary>
    private Vector2 ScrollDirection
    {
        get
        {
            switch (m_Style)
            {
                case ListViewScrollStyle.Bottom: return new Vector2(0, -1);
                case ListViewScrollStyle.Left: return new Vector2(-1, 0);
                case ListViewScrollStyle.Right: return new Vector2(1, 0);
                default: return new Vector2(0, 1);
            }
        }
    }

    /// <summary>Length of the view along the scroll axis; without a panel every row is in view.</summary>
    private float ViewLength
    {
        get
        {
            if (panel == null)
            {
                return float.MaxValue;
            }
            Vector2 size = panel.GetViewSize();
            return IsVertical ? size.y : size.x;
        }
    }

    private float GetScroll()
    {
        Vector3 moved = transform.localPosition - m_StartLocalPos;
        Vector2 dir = ScrollDirection;
        return moved.x * dir.x + moved.y * dir.y;
    }

    private float ClampScroll(float scroll)
    {
        float viewLength = ViewLength;
        float max = viewLength == float.MaxValue ? 0 : Mathf.Max(0, m_TotalLength - viewLength);
        return Mathf.Clamp(scroll, 0, max);
    }

    /// <summary>Moves the content and the panel's clip the other way, as NGUI's scroll view does.</summary>
    private void ApplyScroll(float scroll)
    {
        Vector2 dir = ScrollDirection * scroll;
        transform.localPosition = m_StartLocalPos + new Vector3(dir.x, dir.y, 0);
        if (panel != null)
        {
            panel.clipOffset = m_StartClipOffset - dir;
        }
    }

    private void MeasureRows()
    {
        m_RowStart.Clear();
        m_RowSpacing.Clear();
        m_TotalLength = 0;
        if (manager == null)
        {
            return;
        }
        uint count = manager.CountOfRows(this);
        for (int row = 0; row < count; row++)
        {
            float spacing = manager.SpacingForRow(this, row);
            m_RowStart.Add(m_TotalLength);
            m_RowSpacing.Add(spacing);
            m_TotalLength += spacing;
        }
    }

    /// <summary>Shows the rows that meet the view at this scroll, reusing the cells of rows that left it.</summary>
    private void Layout(float scroll)
    {
        m_LastScroll = scroll;
        float viewLength = ViewLength;
        float viewEnd = viewLength == float.MaxValue ? float.MaxValue : scroll + viewLength;

        var leaving = new List<int>();
        foreach (var pair in m_VisibleCells)
        {
            if (!RowInView(pair.Key, scroll, viewEnd))
            {
                leaving.Add(pair.Key);
            }
        }
        for (int i = 0; i < leaving.Count; i++)
        {
            Recycle(leaving[i]);
        }

        if (manager != null)
        {
            for (int row = 0; row < m_RowStart.Count; row++)
            {
                if (m_RowStart[row] >= viewEnd)
                {
                    break;
                }
                if (!RowInView(row, scroll, viewEnd) || m_VisibleCells.ContainsKey(row))
                {
                    continue;
                }
                Cell cell = manager.CellForRow(this, row);
                if (cell == null || cell.content == null)
                {
                    continue;
                }
                PlaceCell(cell, row);
                m_VisibleCells[row] = cell;
            }
        }
        HideReusable();
    }

    private bool RowInView(int row, float scroll, float viewEnd)
    {
        if (row >= m_RowStart.Count)
        {
            return false;
        }
        float start = m_RowStart[row];
        float end = start + m_RowSpacing[row];
        return start < viewEnd && (end > scroll || (end == start && start >= scroll));
    }

    private void PlaceCell(Cell cell, int row)
    {
        Transform t = cell.content.transform;
        if (t.parent != transform)
        {
            t.parent = transform;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
        float middle = m_RowStart[row] + m_RowSpacing[row] / 2;
        float half = ViewLength == float.MaxValue ? 0 : ViewLength / 2;
        Vector2 pos = m_StartViewCenter;
        switch (m_Style)
        {
            case ListViewScrollStyle.Top: pos.y += half - middle; break;
            case ListViewScrollStyle.Bottom: pos.y += middle - half; break;
            case ListViewScrollStyle.Left: pos.x += middle - half; break;
            case ListViewScrollStyle.Right: pos.x += half - middle; break;
        }
        t.localPosition = new Vector3(pos.x, pos.y, 0);
        if (!cell.content.activeSelf)
        {
            cell.content.SetActive(true);
        }
    }

    private void Recycle(int row)
    {
        Cell cell = m_VisibleCells[row];
        m_VisibleCells.Remove(row);
        string key = cell.identify ?? string.Empty;
        List<Cell> cells;
        if (!m_ReuseCells.TryGetValue(key, out cells))
        {
            cells = new List<Cell>();
            m_ReuseCells[key] = cells;
        }
        cells.Add(cell);
    }

    private void RecycleAll()
    {
        var rows = new List<int>(m_VisibleCells.Keys);
        for (int i = 0; i < rows.Count; i++)
        {
            Recycle(rows[i]);
        }
    }

    /// <summary>Cells waiting for reuse are hidden; they keep their content until a row takes them.</summary>
    private void HideReusable()
    {
        foreach (var cells in m_ReuseCells.Values)
        {
            for (int i = 0; i < cells.Count; i++)
            {
                if (cells[i].content != null && cells[i].content.activeSelf)
                {
                    cells[i].content.SetActive(false);
                }
            }
        }
    }
}
