// Stand-in for NGUI's UITable (the NGUI plug-in is not on this machine): lays its children out in rows and
// columns sized to their widgets' bounds plus padding, when it starts and whenever repositionNow is set (next
// Update) or Reposition is called; then calls onReposition.
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Direction
    {
        Down,
        Up,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom,
    }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    [SerializeField] UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
    public bool hideInactive = true;
    public bool keepWithinPanel = false;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    protected bool mInitDone = false;
    protected bool mReposition = false;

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

    /// <summary>The children that the table lays out (active ones only when hideInactive), in layout order.</summary>
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorting != Sorting.None)
        {
            System.Comparison<Transform> cmp = null;
            if (sorting == Sorting.Alphabetic) cmp = UIGrid.SortByName;
            else if (sorting == Sorting.Horizontal) cmp = UIGrid.SortHorizontal;
            else if (sorting == Sorting.Vertical) cmp = UIGrid.SortVertical;
            else cmp = onCustomSort;
            if (cmp != null)
            {
                List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
                for (int i = 0; i < list.Count; ++i) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
                // Ties between equal keys keep the children's own order here, because the index
                // breaks them; NGUI's UITable sorts with List.Sort, which is not stable, so its
                // equal keys may come out in any order.
                keyed.Sort((a, b) => { int r = cmp(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
                for (int i = 0; i < list.Count; ++i) list[i] = keyed[i].Value;
            }
        }
        return list;
    }

    protected virtual void Init() { mInitDone = true; }

    protected virtual void Start()
    {
        Init();
        Reposition();
        enabled = false;
    }

    protected virtual void LateUpdate()
    {
        if (mReposition) Reposition();
        enabled = false;
    }

    protected virtual void OnEnable() { mReposition = true; }

    /// <summary>Lays the children out now.</summary>
    public virtual void Reposition()
    {
        if (!mInitDone && gameObject.activeInHierarchy) Init();
        mReposition = false;
        List<Transform> ch = GetChildList();
        if (ch.Count > 0) RepositionVariableSize(ch);
        if (keepWithinPanel)
        {
            UIPanel panel = UIPanel.Find(transform);
            if (panel != null && panel.transform != transform) NGUIMath.ConstrainWithinPanel(panel, transform);
        }
        if (onReposition != null) onReposition();
    }

    void RepositionVariableSize(List<Transform> children)
    {
        float xOffset = 0;
        float yOffset = 0;
        int cols = columns > 0 ? children.Count / columns + 1 : 1;
        int rows = columns > 0 ? columns : children.Count;
        Bounds[,] bounds = new Bounds[cols, rows];
        Bounds[] boundsRows = new Bounds[rows];
        Bounds[] boundsCols = new Bounds[cols];
        int x = 0;
        int y = 0;

        for (int i = 0; i < children.Count; ++i)
        {
            Transform t = children[i];
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, !hideInactive);
            Vector3 scale = t.localScale;
            b = NGUIMath.FromMinMax(Vector3.Scale(b.min, scale), Vector3.Scale(b.max, scale));
            bounds[y, x] = b;
            NGUIMath.Encapsulate(ref boundsRows[x], b);
            NGUIMath.Encapsulate(ref boundsCols[y], b);
            if (++x >= columns && columns > 0)
            {
                x = 0;
                ++y;
            }
        }

        x = 0;
        y = 0;
        Vector2 po = NGUIMath.GetPivotOffset(cellAlignment);

        for (int i = 0; i < children.Count; ++i)
        {
            Transform t = children[i];
            Bounds b = bounds[y, x];
            Bounds br = boundsRows[x];
            Bounds bc = boundsCols[y];
            Vector3 pos = t.localPosition;
            pos.x = xOffset + b.size.x * 0.5f - b.center.x;
            pos.x -= NGUIMath.Lerp(0f, b.max.x - b.min.x - br.max.x + br.min.x, po.x) - padding.x;
            if (direction == Direction.Down)
            {
                pos.y = -yOffset - b.size.y * 0.5f - b.center.y;
                pos.y += NGUIMath.Lerp(b.max.y - b.min.y - bc.max.y + bc.min.y, 0f, po.y) - padding.y;
            }
            else
            {
                pos.y = yOffset + b.size.y * 0.5f - b.center.y;
                pos.y -= NGUIMath.Lerp(0f, b.max.y - b.min.y - bc.max.y + bc.min.y, po.y) - padding.y;
            }
            xOffset += br.size.x + padding.x * 2f;
            t.localPosition = pos;
            if (++x >= columns && columns > 0)
            {
                x = 0;
                ++y;
                xOffset = 0f;
                yOffset += bc.size.y + padding.y * 2f;
            }
        }

        if (pivot != UIWidget.Pivot.TopLeft)
        {
            po = NGUIMath.GetPivotOffset(pivot);
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
            float fx = NGUIMath.Lerp(0f, b.size.x, po.x);
            float fy = NGUIMath.Lerp(-b.size.y, 0f, po.y);
            Transform myTrans = transform;
            for (int i = 0; i < myTrans.childCount; ++i)
            {
                Transform t = myTrans.GetChild(i);
                Vector3 pos = t.localPosition;
                pos.x -= fx;
                pos.y -= fy;
                t.localPosition = pos;
            }
        }
    }
}
