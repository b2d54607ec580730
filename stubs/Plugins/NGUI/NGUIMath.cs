// Stand-in for NGUI's NGUIMath (the NGUI plug-in is not on this machine): the geometry helpers the game
// calls: widget bounds, pivot offsets, overlaying one object on another across cameras, colours from ints.
using UnityEngine;

public static class NGUIMath
{
    public static Color IntToColor(int val)
    {
        float inv = 1f / 255f;
        Color c = Color.black;
        c.r = inv * ((val >> 24) & 0xFF);
        c.g = inv * ((val >> 16) & 0xFF);
        c.b = inv * ((val >> 8) & 0xFF);
        c.a = inv * (val & 0xFF);
        return c;
    }

    /// <summary>Where the pivot lies in its rectangle: 0..1 from the left and 0..1 from the bottom.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        else v.x = 0f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        else v.y = 0f;
        return v;
    }

    /// <summary>The world-space bounds of the active widgets under the transform.</summary>
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(trans.position, Vector3.zero);
        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        bool isSet = false;
        foreach (UIWidget w in widgets)
        {
            if (!w.enabled) continue;
            foreach (Vector3 v in w.worldCorners)
            {
                vMin = NGUIMath.Min(vMin, v);
                vMax = NGUIMath.Max(vMax, v);
            }
            isSet = true;
        }
        if (!isSet) return new Bounds(trans.position, Vector3.zero);
        return FromMinMax(vMin, vMax);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) { return CalculateRelativeWidgetBounds(relativeTo, content, false); }

    /// <summary>The bounds of the widgets under content, in relativeTo's local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive, bool considerChildren = true)
    {
        if (content != null && relativeTo != null)
        {
            bool isSet = false;
            Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            Collect(relativeTo, content, considerInactive, true, ref vMin, ref vMax, ref isSet, considerChildren);
            if (isSet) return FromMinMax(vMin, vMax);
        }
        return new Bounds(Vector3.zero, Vector3.zero);
    }

    static void Collect(Transform relativeTo, Transform content, bool considerInactive, bool isRoot,
        ref Vector3 vMin, ref Vector3 vMax, ref bool isSet, bool considerChildren)
    {
        if (content == null) return;
        if (!considerInactive && !content.gameObject.activeInHierarchy) return;

        UIPanel p = isRoot ? null : content.GetComponent<UIPanel>();
        if (p != null && !p.enabled) return;

        if (p != null && p.clipping != UIDrawCall.Clipping.None)
        {
            foreach (Vector3 corner in p.worldCorners) Include(relativeTo.InverseTransformPoint(corner), ref vMin, ref vMax);
            isSet = true;
            return;
        }

        UIWidget w = content.GetComponent<UIWidget>();
        if (w != null && w.enabled)
        {
            foreach (Vector3 corner in w.worldCorners) Include(relativeTo.InverseTransformPoint(corner), ref vMin, ref vMax);
            isSet = true;
        }

        if (!considerChildren) return;
        for (int i = 0, imax = content.childCount; i < imax; ++i)
            Collect(relativeTo, content.GetChild(i), considerInactive, false, ref vMin, ref vMax, ref isSet, true);
    }

    internal static float Lerp(float from, float to, float factor)
    {
        if (factor < 0f) factor = 0f;
        else if (factor > 1f) factor = 1f;
        return from * (1f - factor) + to * factor;
    }

    internal static float Sign(float f) { return f >= 0f ? 1f : -1f; }

    internal static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z)); }
    internal static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z)); }

    internal static Bounds FromMinMax(Vector3 min, Vector3 max) { return new Bounds((min + max) * 0.5f, max - min); }

    /// <summary>Grows the bounds to hold the other bounds too.</summary>
    internal static void Encapsulate(ref Bounds b, Bounds other)
    {
        b = FromMinMax(Min(b.min, other.min), Max(b.max, other.max));
    }

    static void Include(Vector3 v, ref Vector3 vMin, ref Vector3 vMax)
    {
        vMin = NGUIMath.Min(vMin, v);
        vMax = NGUIMath.Max(vMax, v);
    }

    /// <summary>How far a rectangle must move to sit inside an area (or to cover it, when larger).</summary>
    internal static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentX = maxRect.x - minRect.x;
        float contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x;
        float areaY = maxArea.y - minArea.y;
        if (contentX > areaX)
        {
            float diff = contentX - areaX;
            minArea.x -= diff;
            maxArea.x += diff;
        }
        if (contentY > areaY)
        {
            float diff = contentY - areaY;
            minArea.y -= diff;
            maxArea.y += diff;
        }
        if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
        if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
        if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
        if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
        return offset;
    }

    /// <summary>Moves the target so that its widgets sit inside the panel's clip region.</summary>
    internal static void ConstrainWithinPanel(UIPanel panel, Transform target)
    {
        Bounds b = CalculateRelativeWidgetBounds(panel.transform, target);
        Vector3 offset = panel.CalculateConstrainOffset(b.min, b.max);
        if (offset.sqrMagnitude > 0f)
        {
            Vector3 pos = target.localPosition + offset;
            pos.x = Mathf.Round(pos.x);
            pos.y = Mathf.Round(pos.y);
            target.localPosition = pos;
        }
    }

    /// <summary>Places trans (seen by its layer's camera) over target (seen by its own layer's camera).</summary>
    public static void OverlayPosition(Transform trans, Transform target)
    {
        Camera myCam = NGUITools.FindCameraForLayer(trans.gameObject.layer);
        Camera worldCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
        if (myCam != null && worldCam != null) OverlayPosition(trans, target.position, worldCam, myCam);
    }

    /// <summary>
    /// This overload, like the one above, is a plain static method here, so calls must go through
    /// NGUIMath; NGUI declares both as extension methods of Transform, called as
    /// trans.OverlayPosition(...).
    /// </summary>
    public static void OverlayPosition(Transform trans, Vector3 worldPos, Camera worldCam, Camera myCam)
    {
        worldPos = worldCam.WorldToViewportPoint(worldPos);
        worldPos = myCam.ViewportToWorldPoint(worldPos);
        Transform parent = trans.parent;
        trans.localPosition = (parent != null) ? parent.InverseTransformPoint(worldPos) : worldPos;
    }
}
