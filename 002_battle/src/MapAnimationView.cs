/*
 * A popup that plays either the map-open animation with the map description or the map-end
 * animation, then closes itself after one second. MapAnimationLogic opens it through Show and
 * drives it with UpdateView and HideAllAnimation.
 */
using CopyService;
using static Main;
using NSGameData;
using UIEventSystem;
using UnityEngine;

public class MapAnimationView : GameFramework.UIBaseView
{
    private UILabel m_OpenMapLabel;

    private GameObject m_OpenAnimation;
    private GameObject m_EndAnimation;

    private System.Action endAct;

    public static MapAnimationView Show(System.Action checkNextDelegate)
    {
        // Opens the view by its ViewID and returns the instance registered under that id; the cast
        // yields null if that view is not a MapAnimationView.
        GameFramework.UIManager.Instance.ShowView<MapAnimationView>(ViewID.MapAnimationView);

        return GameFramework.UIBaseView.uiManager.GetView(ViewID.MapAnimationView) as MapAnimationView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        IsDisposable = true;
        this.ViewType = GameFramework.UIViewType.PopUp;
        this.ShowMode = GameFramework.UIViewShowMode.ExtenalStandalone;
        this.ColliderMode = GameFramework.UIViewColliderMode.Normal;
        this.ColliderEvent = null;
    }

    protected override void OnBindViewElements()
    {
        m_OpenAnimation = gameObject.FindCom("MapOpenAnimation");
        m_EndAnimation = gameObject.FindCom("MapEndAnimation");

        m_OpenMapLabel = m_OpenAnimation.FindCom("111/Label").GetComponent<UILabel>();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        // Cancels a pending timed HideAllAnimation so it does not run after the view is hidden.
        CancelInvoke();
    }

    public void UpdateView(bool isOpen, string mapDesc, System.Action endAction = null)
    {
        if (isOpen)
        {
            m_OpenMapLabel.text = mapDesc;
            m_OpenAnimation.SetActive(true);
            m_EndAnimation.SetActive(false);
        }
        else
        {
            m_EndAnimation.SetActive(true);
            m_OpenAnimation.SetActive(false);
        }

        // Invoke finds the method by its name, so renaming HideAllAnimation stops the automatic
        // close; each call schedules its own close one second later.
        Invoke("HideAllAnimation", 1f);
    }

    /// <summary>
    /// Turns both animation objects off and closes this view by its own ID; it is reached from the
    /// timer above and from MapAnimationLogic.
    /// </summary>
    public void HideAllAnimation()
    {
        m_OpenAnimation.SetActive(false);
        m_EndAnimation.SetActive(false);
        uiManager.CloseView(ID);
    }
}
