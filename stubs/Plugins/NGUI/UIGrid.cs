// Stand-in for NGUI's UIGrid (the NGUI plug-in is not on this machine): lays its children out in fixed-size
// cells, in rows or columns, sorted as asked, when it starts and whenever repositionNow is set (next Update) or
// Reposition is called; then calls onReposition.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical,
        CellSnap,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = false;
    public bool keepWithinPanel = false;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    protected bool mReposition = false;
    protected bool mInitDone = false;

    public bool repositionNow
    {
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    /// <summary>The children that the grid lays out (active ones only when hideInactive), in layout order.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
        {
            if (sorting == Sorting.Alphabetic) Sort(list, SortByName);
            else if (sorting == Sorting.Horizontal) Sort(list, SortHorizontal);
            else if (sorting == Sorting.Vertical) Sort(list, SortVertical);
            else if (onCustomSort != null) Sort(list, onCustomSort);
        }
        return list;
    }

    /// <summary>The child at the index of the layout order, or null.</summary>
    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return (index < list.Count) ? list[index] : null;
    }

    static void Sort(List<Transform> list, System.Comparison<Transform> comparison)
    {
        // A stable sort, so that equal children keep their order.
        List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
        for (int i = 0; i < list.Count; ++i) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
        // Ties fall back to the original index, so equal children keep their order. NGUI's UIGrid
        // calls List.Sort directly, which is not stable, so equal children may come out in another
        // order there.
        keyed.Sort((a, b) => { int r = comparison(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
        for (int i = 0; i < list.Count; ++i) list[i] = keyed[i].Value;
    }

    internal static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
    internal static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
    internal static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

    protected virtual void Init() { mInitDone = true; }

    protected virtual void Start()
    {
        if (!mInitDone) Init();
        Reposition();
        enabled = false;
    }

    protected virtual void Update()
    {
        Reposition();
        enabled = false;
    }

    /// <summary>Lays the children out now.</summary>
    public virtual void Reposition()
    {
        if (!mInitDone && gameObject.activeInHierarchy) Init();
        mReposition = false;
        List<Transform> list = GetChildList();
        ResetPosition(list);
        if (keepWithinPanel) ConstrainWithinPanel();
        if (onReposition != null) onReposition();
    }

    void ResetPosition(List<Transform> list)
    {
        int x = 0;
        int y = 0;
        int maxX = 0;
        int maxY = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            Vector3 pos = t.localPosition;
            float depth = pos.z;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
                if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
            }
            else
            {
                pos = (arrangement == Arrangement.Horizontal)
                    ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                    : new Vector3(cellWidth * y, -cellHeight * x, depth);
            }
            // Children jump to their cells at once. NGUI's UIGrid can instead spring them into
            // place when its animateSmoothly option is set, which this stub lacks.
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }

        if (pivot != UIWidget.Pivot.TopLeft)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float fx, fy;
            if (arrangement == Arrangement.Horizontal)
            {
                fx = NGUIMath.Lerp(0f, maxX * cellWidth, po.x);
                fy = NGUIMath.Lerp(-maxY * cellHeight, 0f, po.y);
            }
            else
            {
                fx = NGUIMath.Lerp(0f, maxY * cellWidth, po.x);
                fy = NGUIMath.Lerp(-maxX * cellHeight, 0f, po.y);
            }
            foreach (Transform t in list)
            {
                Vector3 pos = t.localPosition;
                pos.x -= fx;
                pos.y -= fy;
                t.localPosition = pos;
            }
        }
    }

    void ConstrainWithinPanel()
    {
        UIPanel panel = UIPanel.Find(transform);
        if (panel != null && panel.transform != transform) NGUIMath.ConstrainWithinPanel(panel, transform);
    }
}
