/*
 * Shows a popup with a title and scrollable rule text. Show opens it through UIManager and returns
 * the instance, after which callers fill it with SetTitle and SetContent. The labels are resolved
 * in OnBindViewElements, so the setters work only after binding.
 */
using UnityEngine;
using GameFramework;

public class UIIntroduceView : UIBaseView
{

    private Transform tIntroduce;
    private UILabel lbltitle;
    private UILabel lblcontent;
    private UIButton btnClose;
    #region 静态方法、初始化


    public static UIIntroduceView Show()
    {
        UIManager.Instance.ShowView<UIIntroduceView>(ViewID.UI_Introduce);
        return uiManager.GetView(ViewID.UI_Introduce) as UIIntroduceView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }


    /// <summary>
    /// Finds the title label, rule label and close button by path under offset. A missing path
    /// makes the chain throw before the close handler is attached.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        tIntroduce = transform;
        lbltitle = tIntroduce.Find("offset/Sprite/BiaoTi").GetComponent<UILabel>();
        lblcontent = tIntroduce.Find("offset/Scroll View/Rule").GetComponent<UILabel>();
        btnClose = tIntroduce.Find("offset/BtnClose").GetComponent<UIButton>();
        btnClose.SetClickEvent(OnCloseClick);
    }

    private void OnCloseClick()
    {
        uiManager.CloseView(ID);
    }

    public void SetTitle(string value)
    {
        lbltitle.text = value;
    }

    public void SetContent(string value)
    {
        lblcontent.text = value;
    }
    #endregion
}
