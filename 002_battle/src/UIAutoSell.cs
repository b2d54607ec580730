/*
 * Shows a popup listing items passed in by the caller, lets the player confirm selling them, and
 * totals their sell price. Show packs the item list into ViewData, InitData unpacks it, and
 * OnBindViewElements finds the widgets. The caller then wires the buy button with
 * SetAutoSellHandler and fills the grid with BindingControl. Grid rows are reused across calls,
 * and extra rows are hidden rather than destroyed.
 */
using System;
using UnityEngine;
using GameFramework;
using NSGameData;
using System.Collections.Generic;

public class UIAutoSell : UIBaseView
{
    public delegate void Func(List<tagItemData> list);

    private Dictionary<int, AutoSellCommodity> autoSellCommoditys = new Dictionary<int, AutoSellCommodity>();

    private GameObject uiAutoSell;

    private UIButton btnClose;
    private UIButton btnBuy;

    private UISprite costIcon;
    private UISprite costType;
    private UILabel cost;

    private UIScrollView scroll;
    private UIGrid grid;

    private string m_prefab;
    private Func autoSellHandler;
    private List<tagItemData> list;
    /// <summary>
    /// The list travels as element 0 of an object array, which InitData reads back by the same
    /// position.
    /// </summary>
    public static UIAutoSell Show(List<tagItemData> list)
    {
        var viewData = new ViewData();
        viewData.data = new object[]{list};
        return GameFramework.UIManager.Instance.ShowView<UIAutoSell>(ViewID.UIAutoSellView, viewData);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        var parameters = viewData.data as object[];
        this.list = (List<tagItemData>)parameters[0];
    }

    protected override void OnBindViewElements()
    {
        uiAutoSell = gameObject;
        Transform trans = uiAutoSell.transform;

        scroll = trans.Find("Scroll View").GetComponent<UIScrollView>();
        grid = trans.Find("Scroll View/Grid").GetComponent<UIGrid>();

        costIcon = trans.Find("Buy").GetComponent<UISprite>();
        cost = trans.Find("Buy/Cost").GetComponent<UILabel>();
        costType = trans.Find("Buy/costType").GetComponent<UISprite>();
        btnBuy = trans.Find("BtnBuy").gameObject.GetComponent<UIButton>();

        btnClose = trans.Find("CloseBtn").gameObject.GetComponent<UIButton>();

        m_prefab = AutoSellCommodity.GetSellCommodityPrefab();

        btnClose.SetClickEvent(()=>
        { 
            UIManager.Instance.CloseView(ViewID.UIAutoSellView);
        });
    }

    /// <summary>
    /// The callback replaces whatever the buy button did before; the view itself runs no sale
    /// logic.
    /// </summary>
    public void SetAutoSellHandler(Action callback)
    {
        btnBuy.SetClickEvent(callback);
    }


    /// <summary>
    /// Needs list from InitData and grid from OnBindViewElements. Rows are filled by index:
    /// existing grid children are reused, and once the index passes the original child count, new
    /// rows are taken from the pool. The total is count times the configured sellPrice of each
    /// item; for example 3 items at 20 plus 2 at 50 gives 160. With an empty list the cost label
    /// keeps its old text.
    /// </summary>
    public void BindingControl()
    {
        Transform trans = grid.transform;
        
        int num = trans.childCount;
        int index = 0;
        int sum = 0;
        foreach (var item in list)
        {
            AutoSellCommodity temp = null;
            if (index >= num)
            {
                GameObject go = UIPoolManager.Instance.GetUIPrefab(m_prefab, ViewID.UIAutoSellView);
                UIUtility.AddChildToTarget(grid.gameObject, go, false, ViewID.Invaild);
                temp = go.AddComponent<AutoSellCommodity>();
            }
            else
            {
                Transform child = grid.GetChild(index);
                temp = child.gameObject.GetComponent<AutoSellCommodity>();
            }
            temp.gameObject.SetActive(true);
            temp.setData(item);
            BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(item.modelId);
            sum += item.count * itemCfg.sellPrice;
            grid.repositionNow = true;
            this.cost.text = sum.ToString();
            index++;
        }

        // Children past the last filled index are hidden, so stale rows from an earlier, longer
        // list do not show.
        if (index <= num)
        {
            for (int i = index; i < num; i++)
            {
                grid.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
