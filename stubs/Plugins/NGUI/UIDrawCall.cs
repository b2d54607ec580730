// Stand-in for NGUI's UIDrawCall (the NGUI plug-in is not on this machine): one batch of a panel's widgets
// sharing a material, with the render queue it draws in. No mesh is built.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None = 0,
        TextureMask = 1,
        SoftClip = 3,
        ConstrainButDontClip = 4,
    }

    static readonly List<UIDrawCall> mActiveList = new List<UIDrawCall>();

    internal UIPanel panel;
    internal Material baseMaterial;
    int mRenderQueue = 3000;

    public int renderQueue
    {
        get { return mRenderQueue; }
        set { mRenderQueue = value; }
    }

    internal static UIDrawCall Create(UIPanel panel, Material mat, int renderQueue)
    {
        GameObject go = new GameObject("_UIDrawCall [" + (mat != null ? mat.name : "null") + "]");
        UIDrawCall dc = go.AddComponent<UIDrawCall>();
        dc.panel = panel;
        dc.baseMaterial = mat;
        dc.mRenderQueue = renderQueue;
        mActiveList.Add(dc);
        return dc;
    }

    /// <summary>Destroys the draw calls whose panel is gone or no longer active.</summary>
    public static void ReleaseInactive()
    {
        for (int i = mActiveList.Count - 1; i >= 0; --i)
        {
            UIDrawCall dc = mActiveList[i];
            if (dc == null) { mActiveList.RemoveAt(i); continue; }
            if (dc.panel == null || !dc.panel.gameObject.activeInHierarchy)
            {
                mActiveList.RemoveAt(i);
                if (dc.panel != null) dc.panel.ForgetDrawCall(dc);
                Destroy(dc.gameObject);
            }
        }
    }
}
