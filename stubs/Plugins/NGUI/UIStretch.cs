// Stand-in for NGUI's UIStretch (the NGUI plug-in is not on this machine): sizes its widget to the screen (in
// its UI root's units) times relativeSize, along the axes its style names.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both,
        BasedOnHeight,
        FillKeepingRatio,
        FitInternalKeepingRatio,
    }

    public Style style = Style.None;
    public bool runOnlyOnce = true;
    public Vector2 relativeSize = Vector2.one;

    void Start() { Update(); }

    void Update()
    {
        if (style == Style.None) return;
        UIWidget widget = GetComponent<UIWidget>();
        float adjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
        float screenW = Screen.width * adjustment;
        float screenH = Screen.height * adjustment;
        float w = screenW * relativeSize.x;
        float h = screenH * relativeSize.y;

        if (widget != null)
        {
            if (style == Style.Horizontal || style == Style.Both) widget.width = Mathf.RoundToInt(w);
            if (style == Style.Vertical || style == Style.Both) widget.height = Mathf.RoundToInt(h);
            if (style == Style.BasedOnHeight)
            {
                widget.height = Mathf.RoundToInt(h);
                widget.width = Mathf.RoundToInt(relativeSize.x * screenH);
            }
            if (style == Style.FillKeepingRatio || style == Style.FitInternalKeepingRatio)
            {
                // The ratio is the widget's current width over height here. NGUI's UIStretch takes
                // it from its initialSize field instead.
                float ratio = widget.height > 0 ? widget.width / (float)widget.height : 1f;
                float sw = screenW * relativeSize.x;
                float sh = screenH * relativeSize.y;
                bool byWidth = (style == Style.FillKeepingRatio) ? (sw / sh > ratio) : (sw / sh < ratio);
                if (byWidth) { widget.width = Mathf.RoundToInt(sw); widget.height = Mathf.RoundToInt(sw / ratio); }
                else { widget.height = Mathf.RoundToInt(sh); widget.width = Mathf.RoundToInt(sh * ratio); }
            }
        }
        if (runOnlyOnce) enabled = false;
    }
}
