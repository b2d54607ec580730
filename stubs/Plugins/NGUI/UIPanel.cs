// Stand-in for NGUI's UIPanel (the NGUI plug-in is not on this machine): the container that groups widgets,
// with its depth, sorting order, alpha and clip region (which gives the scroll views their view size).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public int sortingOrder = 0;
    int startingRenderQueue = 3000;

    [SerializeField] float mAlpha = 1f;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] int mDepth = 0;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    readonly List<UIDrawCall> mDrawCalls = new List<UIDrawCall>();

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp(value, 0f, 1f); }
    }

    /// <summary>The panel's alpha times that of the panels above it.</summary>
    public float finalAlpha
    {
        get
        {
            Transform parent = transform.parent;
            UIPanel above = parent != null ? Find(parent) : null;
            return above == null ? mAlpha : mAlpha * above.finalAlpha;
        }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask; } }

    /// <summary>The clip rectangle: centre x, centre y, width, height.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>The clip rectangle moved by the clip offset.</summary>
    internal Vector4 finalClipRegion
    {
        get
        {
            if (mClipping == UIDrawCall.Clipping.None)
            {
                Vector2 size = GetViewSize();
                return new Vector4(0f, 0f, size.x, size.y);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public void SetRect(float x, float y, float width, float height)
    {
        int w = Mathf.FloorToInt(width + 0.5f);
        int h = Mathf.FloorToInt(height + 0.5f);
        w = ((w >> 1) << 1);
        h = ((h >> 1) << 1);
        mClipRange = new Vector4(x, y, w, h);
    }

    /// <summary>The size of the area the panel shows: its clip size when it clips, else the screen's.</summary>
    public Vector2 GetViewSize()
    {
        if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float scale = root != null ? root.pixelSizeAdjustment : 1f;
        return new Vector2(Screen.width * scale, Screen.height * scale);
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z;
            float y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z;
            float y1 = y0 + cr.w;
            Transform wt = transform;
            return new Vector3[]
            {
                wt.TransformPoint(x0, y0, 0f),
                wt.TransformPoint(x0, y1, 0f),
                wt.TransformPoint(x1, y1, 0f),
                wt.TransformPoint(x1, y0, 0f),
            };
        }
    }

    /// <summary>How far content with the given local bounds must move to sit inside the clip region.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        float offsetX = cr.z * 0.5f;
        float offsetY = cr.w * 0.5f;
        Vector2 minRect = new Vector2(min.x, min.y);
        Vector2 maxRect = new Vector2(max.x, max.y);
        Vector2 minArea = new Vector2(cr.x - offsetX, cr.y - offsetY);
        Vector2 maxArea = new Vector2(cr.x + offsetX, cr.y + offsetY);
        if (mClipping == UIDrawCall.Clipping.SoftClip)
        {
            minArea.x += mClipSoftness.x;
            minArea.y += mClipSoftness.y;
            maxArea.x -= mClipSoftness.x;
            maxArea.y -= mClipSoftness.y;
        }
        return NGUIMath.ConstrainRect(minRect, maxRect, minArea, maxArea);
    }

    /// <summary>The panel nearest above the transform (or on it), if any.</summary>
    public static UIPanel Find(Transform trans)
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null) return p;
        }
        return null;
    }

    internal UIDrawCall GetDrawCall(Material mat)
    {
        foreach (UIDrawCall dc in mDrawCalls) if (dc != null && dc.baseMaterial == mat) return dc;
        UIDrawCall created = UIDrawCall.Create(this, mat, startingRenderQueue + mDrawCalls.Count);
        mDrawCalls.Add(created);
        return created;
    }

    internal void ForgetDrawCall(UIDrawCall dc) { mDrawCalls.Remove(dc); }
}
