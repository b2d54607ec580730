/*
 * Forwards main-city mask show and hide calls to UIGambleMask, and reports visibility by asking
 * UIManager about ViewID.UIGambleMask.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// 用于主城遮罩，只能够使用在UI中
/// </summary>
public class UIMainMask
{

    public static void Show(float mDelayTime = 0)
    {
        UIGambleMask.Show(mDelayTime);
    }


    public static void HideView()
    {
        UIGambleMask.HideView();
    }

    public static bool IsShow()
    {

        return UIManager.Instance.IsOnShowing(ViewID.UIGambleMask);
    }

  
}
