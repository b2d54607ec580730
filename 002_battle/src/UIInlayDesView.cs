/*
 * Description popup shown through UIManager under ViewID.UIInlayDes, whose close button routes
 * back to InlayDesLogic.
 */
using GameFramework;
using UnityEngine;

public class UIInlayDesView : UIBaseView
{

    private GameObject ui;
    public static UIInlayDesView Show()
    {
        return UIManager.Instance.ShowView<UIInlayDesView>(ViewID.UIInlayDes);
    }

    protected override void InitUIView()
    {
    }


    //初始化view属性
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Set after base.InitViewProperty so these popup, standalone and background-collider modes
        // override the base values.
        ViewType = UIViewType.PopUp;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    //获取UI界面上的资源
    protected override void OnBindViewElements()
    {
        ui = gameObject;

        // Needs a child named CloseBtn under the view's root; without it, Find returns null and
        // reading gameObject throws.
        UIEventListener.Get(ui.transform.Find("CloseBtn").gameObject).onClick = InlayDesLogic.OnButtonBackClose;
    }

    public void ShowInfo()
    {
    }
}
