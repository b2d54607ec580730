/*
 * Popup view for a single exchange entry. It binds its labels, icons and buttons from the prefab
 * hierarchy, and its setters hook each button to a handler supplied by the logic class. UpdateView
 * redraws everything from the view data each time that data is fired, and OnShowView forwards to a
 * stored show handler.
 */
using System;
using UnityEngine;
using GameFramework;

public class TeamBattleExchangeItemView : UIBaseView
{
    /// <summary>
    /// Stored until OnShowView runs; the other handlers are attached directly to button listeners
    /// instead.
    /// </summary>
    private Action<TeamBattleExchangeItemView> onShowViewEvent;


    private GameObject hideViewBtn;

    private UITexture itemIcon;
    private UISprite  itemQuality;
    private UILabel itemCount;
    private UILabel itemName;
    private UILabel itemHaveCount;
    private UILabel itemDes;
    private UILabel exchangeCount;
    private UILabel exchangeCost;  
    private UITexture exchangeCostIcon;

    private GameObject reduceBtn;
    private GameObject addBtn;
    private GameObject maxBtn;
    private GameObject buyBtn;

    public static void show(Action<TeamBattleExchangeItemView> viewEvent)
    {
        // viewEvent is called from the ShowView callback and again with the returned view. It must
        // therefore cope with a null view and with being run twice.
        TeamBattleExchangeItemView view = UIManager.Instance.ShowView<TeamBattleExchangeItemView>(ViewID.UI_TeamBattleExchangeItemView, (View baseView) =>
        {
            viewEvent(baseView as TeamBattleExchangeItemView);
        });
        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();

        this.ColliderMode = UIViewColliderMode.WithBg;    //碰撞
        this.ShowMode = UIViewShowMode.NeedBackgroundView;//窗口动画

    }

    public void SetShowViewEvent(Action<TeamBattleExchangeItemView> action)
    {
        onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleExchangeItemView> action)
    {
        // Assigning onClick replaces any earlier handler, so repeated wiring does not stack.
        // hideViewBtn must already be bound by OnBindViewElements.
        UIEventListener.Get(this.hideViewBtn).onClick = (GameObject a) =>
        {
            action(this);
        };
    }

    public void SetAddEvent(Action action)
    {
        UIEventListener.Get(this.addBtn).onClick = (GameObject a) =>
        {
            action();
        };
    }

    public void SetReduceEvent(Action action)
    {
        UIEventListener.Get(this.reduceBtn).onClick = (GameObject a) =>
        {
            action();
        };
    }
    public void SetMaxEvent(Action action)
    {
        UIEventListener.Get(this.maxBtn).onClick = (GameObject a) =>
        {
            action();
        };
    }

    public void SetBuyEvent(Action<TeamBattleExchangeItemView> action)
    {
        // Passes this view so the buy handler can close it after the server confirms the purchase.
        UIEventListener.Get(this.buyBtn).onClick = (GameObject a) =>
        {
            action(this);
        };
    }
    

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // All lookups are relative to the child named offset, and the paths must match the prefab
        // hierarchy.
        GameObject offset = gameObject.FindCom("offset");
        itemIcon = offset.FindThenScript<UITexture>("item/Part_GoodsItem/Icon");
        itemQuality = offset.FindThenScript<UISprite>("item/Part_GoodsItem/Quality");
        itemCount = offset.FindThenScript<UILabel>("item/Part_GoodsItem/Count");
        itemName = offset.FindThenScript<UILabel>("item/Name");
        itemHaveCount = offset.FindThenScript<UILabel>("item/Count");
        itemDes = offset.FindThenScript<UILabel>("Spit");
        exchangeCount = offset.FindThenScript<UILabel>("ChangeNum/num");
        exchangeCost = offset.FindThenScript<UILabel>("Buy/Cost");
        exchangeCostIcon = offset.FindThenScript<UITexture>("Buy/costType");
        hideViewBtn = offset.FindCom("BtnClose");
        reduceBtn = offset.FindCom("ChangeNum/BtnReduce");
        addBtn = offset.FindCom("ChangeNum/BtnAdd");
        maxBtn = offset.FindCom("ChangeNum/BtnMax");
        buyBtn = offset.FindCom("BtnBuy");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    public void UpdateView(TeamBattleExchangeItemViewData data)
    {
        // Both icons go through the same loader: the goods icon by GoodsId and the currency icon
        // by CostId.
        GameUtil.LoadItemIcon(itemIcon, data.ItemInfo.GoodsId, ViewID.Invaild);
        itemQuality.spriteName = SpriteUtil.GetGoodsQuality(data.ItemQuality);
        itemCount.text = data.ItemInfo.GoodsNumber.ToString();
        itemName.text = data.ItemName;
        // A configured format string receives HaveCount as its argument.
        var teamcount = CodeChineseHelper.instance.GetCfg("687").Text;
        itemHaveCount.text = string.Format(teamcount, data.HaveCount);
        itemDes.text = data.ItemDes;
        exchangeCount.text = data.ExchangeCount.ToString();
        // TotalCost is derived on each read, so it always matches the count written on the line
        // above.
        exchangeCost.text = data.TotalCost.ToString();
        GameUtil.LoadItemIcon(exchangeCostIcon, data.CostId, ViewID.Invaild);

    }
}
