/*
 * A popup panel that shows a title and a text body through two public labels and closes itself
 * from its button.
 */
using UnityEngine;
using GameFramework;


public class UIIntroducePanel : UIBaseView
{
    GameObject introducePanel;
    public UILabel introduceLabel;
    public UILabel titleLabel;

    public static UIIntroducePanel Show()
    {

        return UIManager.Instance.ShowView<UIIntroducePanel>(ViewID.UIIntroducePanel);
    }


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // These child paths under "offset" must exist: the close button, the scrolling body label
        // and the title label. If a path is missing, Find returns null and the gameObject or
        // GetComponent access throws.
        GameObject closebtn = transform.Find("offset/Button").gameObject;
        introduceLabel = transform.Find("offset/Scroll View/showLabel").GetComponent<UILabel>();
        titleLabel = transform.Find("offset/bg/Label").GetComponent<UILabel>();

        UIEventListener.Get(closebtn).onClick = closeHandle;

    }


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // The view is marked as a popup after the base properties are set.
        SetPopupViewProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

    }


    /// <summary>
    /// 说明
    /// </summary>
    private void initView(int modeId)
    {

    }

    
    private void closeHandle(GameObject obj)
    {
            // Closes through the UI manager by this view's ID.
            uiManager.CloseView(ID); 
    }
}
