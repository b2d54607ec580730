// Stand-in for NGUI's UIWidget (the NGUI plug-in is not on this machine): a rectangle of the UI that keeps its
// colour, alpha, size, pivot and depth, finds its panel, and sizes its box collider. Drawing is not rebuilt.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public enum AspectRatioSource
    {
        Free,
        BasedOnWidth,
        BasedOnHeight,
    }

    public delegate void OnDimensionsChanged();

    /// <summary>Called when the widget's width or height changes.</summary>
    public OnDimensionsChanged onChange;

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public bool autoResizeBoxCollider = false;
    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
    float aspectRatio = 1f;

    UIPanel mPanel;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    /// <summary>The alpha the widget shows with: its own times that of its parent panels.</summary>
    internal float finalAlpha
    {
        get
        {
            UIPanel p = panel;
            return p == null ? mColor.a : mColor.a * p.finalAlpha;
        }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    internal Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public virtual int width
    {
        get { return mWidth; }
        set
        {
            int w = Mathf.Max(value, minWidth);
            if (mWidth == w) return;
            mWidth = w;
            if (keepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = Mathf.RoundToInt(mWidth / aspectRatio);
            else if (keepAspectRatio == AspectRatioSource.Free) aspectRatio = mWidth / (float)mHeight;
            OnDimensionsChange();
        }
    }

    public virtual int height
    {
        get { return mHeight; }
        set
        {
            int h = Mathf.Max(value, minHeight);
            if (mHeight == h) return;
            mHeight = h;
            if (keepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(mHeight * aspectRatio);
            else if (keepAspectRatio == AspectRatioSource.Free) aspectRatio = mWidth / (float)mHeight;
            OnDimensionsChange();
        }
    }

    protected int minWidth { get { return 2; } }
    protected int minHeight { get { return 2; } }

    public Vector2 localSize
    {
        get { return new Vector2(mWidth, mHeight); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public UIPanel panel
    {
        get
        {
            if (mPanel == null || mPanel.gameObject == null) mPanel = UIPanel.Find(transform);
            return mPanel;
        }
        set { mPanel = value; }
    }

    /// <summary>The draw call that renders this widget: its panel's for its material.</summary>
    public UIDrawCall drawCall
    {
        get
        {
            UIPanel p = panel;
            return p == null ? null : p.GetDrawCall(material);
        }
    }

    public virtual Material material { get; set; }
    public virtual Texture mainTexture
    {
        get { Material mat = material; return mat != null ? mat.mainTexture : null; }
        set { throw new System.NotImplementedException(GetType() + " has no mainTexture setter"); }
    }

    /// <summary>The corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
    internal Vector3[] localCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] corners = localCorners;
            for (int i = 0; i < 4; ++i) corners[i] = transform.TransformPoint(corners[i]);
            return corners;
        }
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        transform.localPosition = pos;
    }

    /// <summary>Resizes the collider and tells onChange, after the width or height changed.</summary>
    protected void OnDimensionsChange()
    {
        ResizeCollider();
        if (onChange != null) onChange();
    }

    /// <summary>Sizes the box collider on this object to the widget's rectangle.</summary>
    void ResizeCollider()
    {
        if (!autoResizeBoxCollider) return;
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null) NGUITools.UpdateWidgetCollider(this, box);
    }

    protected virtual void OnEnable() { mPanel = null; }
    protected virtual void OnDisable() { mPanel = null; }
}
