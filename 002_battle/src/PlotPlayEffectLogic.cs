/*
 * Static entry points for plot effects go through one private instance that caches the effect
 * view. Show reuses the cached view while it is on screen. Otherwise it opens the view and fetches
 * it again before adding the effect. Hide closes the view only if it is showing.
 */
using GameFramework;
using System;
using UnityEngine;

internal class PlotPlayEffectLogic
{
    private PlayEffectView view;

    private PlotPlayEffectLogic()
    {
    }

    public static bool ShowEffect(string effectPath, Vector3 pos, Vector3 rotation, Action<GameObject> action)
    {
        return PlotPlayEffectLogic.logic.Show(effectPath, pos, rotation, action);
    }

    public static void HideView()
    {
        PlotPlayEffectLogic.logic.Hide();
    }

    private bool Show(string effectPath, Vector3 pos, Vector3 rotation, Action<GameObject> action)
    {
        // Unity's bool conversion makes a destroyed view count as missing, so the view is reopened
        // instead of a dead reference being used.
        if (!this.view || !UIManager.Instance.IsOnShowing(ViewID.UIPlayEffectView))
        {
            UIManager.Instance.ShowView<PlayEffectView>(ViewID.UIPlayEffectView, null, null);
            this.view = UIManager.Instance.GetView(ViewID.UIPlayEffectView) as PlayEffectView;
            if (this.view == null)
            {
                // Returns false when the view cannot be obtained after being shown, so the effect
                // is not added.
                return false;
            }
        }
        return this.view.AddEffectFromPath(effectPath, pos, rotation, action);
    }

    private void Hide()
    {
        if (UIManager.Instance.IsOnShowing(ViewID.UIPlayEffectView))
        {
            UIManager.Instance.CloseView(ViewID.UIPlayEffectView, null);
        }
    }

    public static PlotPlayEffectLogic Instance
    {
        get
        {
            return PlotPlayEffectLogic.logic;
        }
    }

    private static readonly PlotPlayEffectLogic logic = new PlotPlayEffectLogic();
}
