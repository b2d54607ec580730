/*
 * Lets a character object on the create-role screen signal moments to CreateRoleView. Each public
 * method raises the UIEventMgr event named after the matching CreateRoleViewEvents member. Every
 * event passes this component's sex, so listeners can tell which character sent it.
 */
using UnityEngine;
using GameFramework;

public class CreateRoloAnimationHandler : MonoBehaviour
{
    /// <summary>
    /// Set per instance in the Inspector.
    /// </summary>
    public eSex sex;

    public void ShowFinish()
    {
        UIEventSystem.UIEventMgr.Raise(CreateRoleView.CreateRoleViewEvents.ShowFinish.ToString(), sex);
    }

    public void ResetFinish()
    {
        UIEventSystem.UIEventMgr.Raise(CreateRoleView.CreateRoleViewEvents.ResetFinish.ToString(), sex);
    }

    public void CameraShakeFx()
    {
        UIEventSystem.UIEventMgr.Raise(CreateRoleView.CreateRoleViewEvents.CameraShakeFx.ToString(), sex);
    }

    public void RadioBlurFx()
    {
        UIEventSystem.UIEventMgr.Raise(CreateRoleView.CreateRoleViewEvents.RadioBlurFx.ToString(), sex);
    }

    public void GirlPlayStay2()
    {
        UIEventSystem.UIEventMgr.Raise(CreateRoleView.CreateRoleViewEvents.GirlPlayStay2.ToString(), sex);
    }
    public void GirlEndStay2()
    {
        UIEventSystem.UIEventMgr.Raise(CreateRoleView.CreateRoleViewEvents.GirlEndStay2.ToString(), sex);
    }
}
