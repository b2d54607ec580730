/*
 * Opens the plot skip button with ViewID.UIPlotSkip through the static Show, as a popup without
 * collider. AddDelegate copies the current OnSkipClick delegate onto the SkipBtn click listener.
 * OnSkipClick therefore has to be set before AddDelegate, and later changes to the field are not
 * picked up.
 */
using System;
using GameFramework;
using UnityEngine;
using battle;

/// <summary>
/// Plot skip view.
/// </summary>
public class UIPlotSkipView : UIBaseView
{
    #region Variables

    public Action<GameObject> OnSkipClick;

    #endregion

    #region Public Methods

    public static void Show()
    {
        UIManager.Instance.ShowView<UIPlotSkipView>(ViewID.UIPlotSkip);
    }

    public void AddDelegate()
    {
        gameObject.GetEvtListener("SkipBtn").onClick = OnSkipClick;
    }

    #endregion

    #region Overrides

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.None;
    }

    #endregion

}
