/*
 * Popup view that plays the pre-fight countdown effects. On show, StartEffect turns on the
 * ten-second effect and schedules the group or personal fight banner 10 seconds later, according
 * to the view data. It also schedules HideAllEffect at 12 seconds, which switches every effect off
 * and closes the view. Hiding cancels all pending Invoke calls, so a view closed early fires no
 * stale callbacks.
 */
using System;
using UnityEngine;
public class GCompCountDownView : GameFramework.UIBaseView
{
    private GameObject fxPersonalFight;
    private GameObject fxGroupFight;
    private GameObject fxTenSecond;

    private GCompCountDownViewData viewData;

    public static void ShowView(GCompCountDownViewData viewData)
    {
        uiManager.ShowView<GCompCountDownView>(ViewID.UI_CountDown, viewData);
    }
    /// <summary>
    /// 开始前特效
    /// </summary>
    private void StartEffect()
    {
        fxTenSecond.SetActive(true);
        if (viewData.EffectType == GCompCountDownViewEffect.CDAndGroupFight)
        {
            // CDAndGroupFight adds the group fight banner and CDAndPersonalFight the personal one.
            Invoke("ShowGroupFight", 10);
        }
        if (viewData.EffectType == GCompCountDownViewEffect.CDAndPersonalFight)
        {
            Invoke("ShowPersonalFight", 10);
        }
        // Invoke finds these methods by name string, so renaming ShowGroupFight, ShowPersonalFight
        // or HideAllEffect breaks the calls without a compile error. Hiding at 12 seconds leaves
        // the banner visible for 2 seconds.
        Invoke("HideAllEffect", 12);
    }

    private void ShowPersonalFight()
    {
        fxPersonalFight.SetActive(true);
    }

    private void ShowGroupFight()
    {
        fxGroupFight.SetActive(true);
    }

    private void HideAllEffect()
    {
        fxTenSecond.SetActive(false);
        fxPersonalFight.SetActive(false);
        fxGroupFight.SetActive(false);
        uiManager.CloseView(ID);
    }

    protected override void InitViewProperty()
    {
        SetPopupViewProperty();
        ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        // These paths must match the prefab hierarchy under offset for the effects to be found.
        fxPersonalFight = gameObject.FindCom("offset/Fx_PersonalFight");
        fxGroupFight = gameObject.FindCom("offset/Fx_GroupFight");
        fxTenSecond = gameObject.FindCom("offset/TenSecond");
    }

    protected override void InitData(GameFramework.ViewData viewData)
    {
        this.viewData = viewData as GCompCountDownViewData;
    }

    protected override void OnShowView()
    {
        StartEffect();
    }

    protected override void OnHideView(Action callbackAction)
    {
        // Drops the pending banner and hide calls if the view is hidden before the 12 seconds
        // pass.
        CancelInvoke();
    }
}
