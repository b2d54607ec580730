// Stand-in for NGUI's NGUITools (the NGUI plug-in is not on this machine): adding children, widgets, sprites
// and colliders, finding cameras and parents, activating, layering and destroying objects.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A blank child of the parent, at its origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A copy of the prefab made a child of the parent, at its origin, on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        string s = typeof(T).ToString();
        if (s.StartsWith("UI")) s = s.Substring(2);
        else if (s.StartsWith("UnityEngine.")) s = s.Substring(12);
        go.name = s;
        return go.AddComponent<T>();
    }

    /// <summary>A new child holding a widget of type T at the given depth; int.MaxValue is the next depth above the object's widgets.</summary>
    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        if (depth == int.MaxValue) depth = CalculateNextDepth(go);
        T widget = AddChild<T>(go);
        widget.width = 100;
        widget.height = 100;
        widget.depth = depth;
        return widget;
    }

    /// <summary>One above the highest depth of the widgets under the object (0 when there are none).</summary>
    static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth)
    {
        UISpriteData sp = (atlas != null) ? atlas.GetSprite(spriteName) : null;
        UISprite sprite = AddWidget<UISprite>(go, depth);
        bool hasBorder = sp != null && (sp.borderLeft | sp.borderRight | sp.borderTop | sp.borderBottom) != 0;
        sprite.type = hasBorder ? UIBasicSprite.Type.Sliced : UIBasicSprite.Type.Simple;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    public static BoxCollider AddWidgetCollider(GameObject go) { return AddWidgetCollider(go, false); }

    /// <summary>A trigger box collider sized to the object's widget (or its children's widgets), so that touches reach it.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return null;
        Collider col = go.GetComponent<Collider>();
        BoxCollider box = col as BoxCollider;
        if (box == null)
        {
            if (col != null) Object.DestroyImmediate(col);
            box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            UIWidget widget = go.GetComponent<UIWidget>();
            if (widget != null) widget.autoResizeBoxCollider = true;
        }
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null) UpdateWidgetCollider(w, box);
        else
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform, considerInactive);
            box.center = b.center;
            box.size = new Vector3(b.size.x, b.size.y, 0f);
        }
        return box;
    }

    internal static void UpdateWidgetCollider(UIWidget w, BoxCollider box)
    {
        Vector3[] corners = w.localCorners;
        box.center = Vector3.Lerp(corners[0], corners[2], 0.5f);
        box.size = new Vector3(w.width, w.height, 0f);
    }

    /// <summary>The camera that draws the layer: a UI camera's first, then the main camera, then any other.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        foreach (UICamera uc in UICamera.list)
        {
            Camera c = uc != null ? uc.cachedCamera : null;
            if (c != null && (c.cullingMask & layerMask) != 0) return c;
        }
        Camera cam = Camera.main;
        if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        foreach (Camera c in Camera.allCameras)
            if (c != null && c.enabled && (c.cullingMask & layerMask) != 0) return c;
        return null;
    }

    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    /// <summary>The top of the object's hierarchy.</summary>
    public static GameObject GetRoot(GameObject go)
    {
        Transform t = go.transform;
        for (;;)
        {
            Transform parent = t.parent;
            if (parent == null) break;
            t = parent;
        }
        return t.gameObject;
    }

    /// <summary>The component of type T on the object or the nearest of its parents that has one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>Takes every child off the transform and destroys it.</summary>
    public static void DestroyChildren(this Transform t)
    {
        while (t.childCount != 0)
        {
            Transform child = t.GetChild(0);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>Destroys the object, as NGUI does in a player (at the end of the frame).</summary>
    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.Destroy(obj);
    }
}
