// Stand-in for NGUI's UIRoot (the NGUI plug-in is not on this machine): the top of an NGUI hierarchy, which
// scales the UI from screen pixels to its virtual height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
        Constrained,
        ConstrainedOnMobiles,
    }

    [SerializeField] Scaling scalingStyle = Scaling.Constrained;
    [SerializeField] int manualHeight = 720;
    [SerializeField] int minimumHeight = 320;
    [SerializeField] int maximumHeight = 1536;

    /// <summary>The height the UI is laid out for.</summary>
    int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.Flexible)
            {
                int h = Screen.height;
                if (h < minimumHeight) return minimumHeight;
                if (h > maximumHeight) return maximumHeight;
                return h;
            }
            return manualHeight;
        }
    }

    /// <summary>Virtual units per screen pixel.</summary>
    internal float pixelSizeAdjustment
    {
        get
        {
            int height = Screen.height;
            return height > 0 ? activeHeight / (float)height : 1f;
        }
    }

    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return root != null ? root.pixelSizeAdjustment : 1f;
    }
}
