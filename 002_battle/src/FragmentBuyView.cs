/*
 * Popup view for the fragment purchase dialog, filled in and wired up by the purchase logic.
 * OnBindViewElements finds each label, sprite and button and the item icon by a fixed child path
 * under the view's transform. It also hooks the close button straight to closing the view. The
 * setters and click-binding methods only write into those cached references, so they rely on
 * binding having run first. The buy button's caption and background are the first UILabel and
 * UISprite found under that button, inactive children included.
 */
using System;
using GameFramework;
using UnityEngine;

public class FragmentBuyView:UIBaseView
{
    private Transform tFragmentBuy;
    private UILabel lblItemName;
    private GameObject btnClose;

    private UILabel lblHasNum;
    private UILabel lblCost;
    private UISprite m_CostType;
    private PartItemIcon m_Item;

    private GameObject btnBuy;
    private GameObject btnReduce;
    private GameObject btnAdd;
    private GameObject btnMax;

    private UILabel lblBuyCount;
    private UILabel lblBuyText;
    private UISprite buyButtonBackgroud;
    private UILabel descLabel;

    /// <summary>
    /// Opens the view through UIManager under ViewID.FragmentBuy and returns the instance that
    /// UIManager gives back.
    /// </summary>
    public static FragmentBuyView Show()
    {
        var view = UIManager.Instance.ShowView<FragmentBuyView>(ViewID.FragmentBuy);
        return view;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // Applies the popup properties on top of the base initialisation.
        SetPopupViewProperty();
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        tFragmentBuy = transform;
        lblItemName = tFragmentBuy.Find("offset/item/Name").GetComponent<UILabel>();
        btnClose = tFragmentBuy.Find("offset/BtnClose").gameObject;
        lblHasNum = tFragmentBuy.Find("offset/item/Count").GetComponent<UILabel>();
        lblBuyCount = tFragmentBuy.Find("offset/ChangeNum/num").GetComponent<UILabel>();
        lblCost = tFragmentBuy.Find("offset/Buy/Cost").GetComponent<UILabel>();
        m_CostType = tFragmentBuy.Find("offset/Buy/costType").GetComponent<UISprite>();

        // AddComponent attaches a new PartItemIcon to the found child instead of reading one the
        // prefab already has.
        m_Item = tFragmentBuy.FindCom("offset/item/Part_GoodsItem").AddComponent<PartItemIcon>();

        btnBuy = tFragmentBuy.Find("offset/BtnBuy").gameObject;
        btnReduce = tFragmentBuy.Find("offset/ChangeNum/BtnReduce").gameObject;
        btnAdd = tFragmentBuy.Find("offset/ChangeNum/BtnAdd").gameObject;
        btnMax = tFragmentBuy.Find("offset/ChangeNum/BtnMax").gameObject;
        // GetComponentInChildren with true searches the button object and all its children,
        // inactive ones included, and takes the first match.
        buyButtonBackgroud = btnBuy.GetComponentInChildren<UISprite>(true);
        lblBuyText = btnBuy.GetComponentInChildren<UILabel>(true);

        descLabel = tFragmentBuy.Find("offset/Spit").GetComponent<UILabel>();

        // The close button closes the view by its ID directly, without calling back into the
        // purchase logic.
        btnClose.GetEvtListener().onClick = (GameObject a) =>
        {
            UIManager.Instance.CloseView(ViewID.FragmentBuy);
        };
    }

    public void BuyClick(Action action)
    {
        // Each click binding goes through the UIButton on the button object, so the GameObject
        // fields set in OnBindViewElements must already be filled.
        btnBuy.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void ReduceClick(Action action)
    {
        btnReduce.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void AddClick(Action action)
    {
        btnAdd.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void MaxClick(Action action )
    {
        btnMax.GetComponent<UIButton>().SetClickEvent(action);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
    }

    public void SetItemName(string itemName)
    {
        lblItemName.text = itemName;
    }

    public void SetHasNum(string value)
    {
        lblHasNum.text = value;
    }

    public void SetBuyCount(string value)
    {
        lblBuyCount.text = value;
    }

    public void SetCost(string value)
    {
        lblCost.text = value;
    }

    public void SetBuyButtonText(string value)
    {
        // lblBuyText and buyButtonBackgroud are bound from the buy button in OnBindViewElements.
        lblBuyText.text = value;
    }

    public void SetBuyButtonBackgroud(string value)
    {
        buyButtonBackgroud.spriteName = value;
    }

    public void SetCostType(string value)
    {
        m_CostType.spriteName = value;
    }

    public void SetItem(int value)
    {
        m_Item.SetData(value,false);
    }

    public void SetMaxButtonEnable(bool value)
    {
        // Hides the max button completely by deactivating its GameObject rather than only
        // disabling it.
        btnMax.SetActive(value);
    }

    public void SetItemDesc(string desc)
    {
        // Shows the item's description text from its item config.
        descLabel.text = desc;
    }
}
