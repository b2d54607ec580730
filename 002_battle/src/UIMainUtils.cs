/*
 * Holds static helpers that shift or measure NGUI depths over a whole transform subtree. Both
 * helpers recurse through every descendant. GetChildMinDepth keeps its running minimum in the
 * static `m_depth` and never resets it, so each query returns the minimum since the caller last
 * reset it.
 */
using UnityEngine;

/// <summary>
/// UI主界面： 以及通用的UI主界面方法
/// </summary>
public class UIMainUtils
{
    private static UIMainUtils m_Instance = null;
    /// <summary>
    /// The running minimum for GetChildMinDepth. Callers must set it back to a large value before
    /// each query. Otherwise a smaller depth from an earlier subtree is returned again.
    /// </summary>
    public static int m_depth = 99999999;

    public static UIMainUtils instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIMainUtils();
            }
            return m_Instance;
        }
    }

    #region 设置物体的Depth方法
    /// <summary>
    /// Subtracts nDepth from each UIPanel and UIWidget depth in the subtree. For example, with
    /// nDepth 10, a depth of 15 becomes 5. An nDepth of zero or less changes nothing.
    /// </summary>
    public static void ResetChildDepth(Transform mParent, int nDepth)
    {
        if (mParent == null || nDepth <= 0)
            return;

        UIPanel pChildpel = mParent.GetComponent<UIPanel>();
        if (pChildpel != null)
        {
            pChildpel.depth -= nDepth;
        }
        UIWidget pWidget = mParent.GetComponent<UIWidget>();
        if (pWidget != null)
        {
            pWidget.depth -= nDepth;
        }
        foreach (Transform node in mParent)
        {
            ResetChildDepth(node, nDepth);
        }
    }


    /*获取父节点的孩子节点的最小Depth*/
    public static int GetChildMinDepth(Transform mParent)
    {
        // A null root returns 0 without reading `m_depth`.
        if (mParent == null)
            return 0;
        UIPanel pChildpel = mParent.GetComponent<UIPanel>();
        if (pChildpel != null)
        {
            if (pChildpel.depth < m_depth)
            {
                m_depth = pChildpel.depth;
            }
        }
        UIWidget pWidget = mParent.GetComponent<UIWidget>();
        if (pWidget != null)
        {
            if (pWidget.depth < m_depth)
            {
                m_depth = pWidget.depth;
            }
        }
        foreach (Transform node in mParent)
        {
            GetChildMinDepth(node);
        }
        return m_depth;
    }
    #endregion
}
