// Stand-in for NGUI's UIAnchor (the NGUI plug-in is not on this machine): keeps its object at a side or corner
// of its container widget, moved by a pixel and a relative offset; with runOnlyOnce it places it once and stops.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public GameObject container = null;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    [SerializeField] Vector2 relativeOffset = Vector2.zero;
    public Vector2 pixelOffset = Vector2.zero;

    void Start() { Update(); }

    void Update()
    {
        UIWidget wc = container != null ? container.GetComponent<UIWidget>() : null;
        // With no container widget this stub does nothing and stays enabled every frame. NGUI's
        // UIAnchor instead anchors to the camera's view, or to a panel, when there is no widget
        // container.
        if (wc == null) return;

        Transform parent = wc.transform.parent;
        Vector3 pos = wc.transform.localPosition;
        Vector2 size = wc.localSize;
        Vector2 offset = wc.pivotOffset;
        Vector3 scale = wc.transform.localScale;
        float xMin = pos.x - offset.x * size.x * scale.x;
        float yMin = pos.y - offset.y * size.y * scale.y;
        float width = size.x * scale.x;
        float height = size.y * scale.y;
        float xMax = xMin + width;
        float yMax = yMin + height;
        float cx = (xMin + xMax) * 0.5f;
        float cy = (yMin + yMax) * 0.5f;

        Vector3 v = new Vector3(cx, cy, 0f);
        if (side != Side.Center)
        {
            if (side == Side.Right || side == Side.TopRight || side == Side.BottomRight) v.x = xMax;
            else if (side == Side.Top || side == Side.Bottom) v.x = cx;
            else v.x = xMin;

            if (side == Side.Top || side == Side.TopRight || side == Side.TopLeft) v.y = yMax;
            else if (side == Side.Left || side == Side.Right) v.y = cy;
            else v.y = yMin;
        }

        v.x += pixelOffset.x + relativeOffset.x * width;
        v.y += pixelOffset.y + relativeOffset.y * height;
        v.x = Mathf.Round(v.x);
        v.y = Mathf.Round(v.y);
        if (parent != null) v = parent.TransformPoint(v);
        v.z = transform.position.z;
        transform.position = v;

        if (runOnlyOnce) enabled = false;
    }
}
