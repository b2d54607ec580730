/*
 * Popup view that shows one string. Show wraps the text in ViewData, InitData writes it to the
 * LblContent label, and HideView closes the view by its ViewID.
 */
using UnityEngine;
using GameFramework;

public class PartFashionItemTip : UIBaseView
{
    public static PartFashionItemTip Show(string str)
    {
        ViewData viewData = new ViewData();
        viewData.data = str;
        return UIManager.Instance.ShowView<PartFashionItemTip>(ViewID.FashionItemTip, viewData, null);
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // Show always stores a string here; any other data type would make this cast throw.
        string str = (string)viewData.data;
        this.transform.Find("LblContent").GetComponent<UILabel>().text = str;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ColliderMode = GameFramework.UIViewColliderMode.None;
    }

    public static void HideView()
    {
        UIManager.Instance.CloseView(ViewID.FashionItemTip);
    }
    
	
}
