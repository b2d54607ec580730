/*
 * Contracts between fashion logic and its views: IRenewData supplies the selected item, the
 * renewal price options and the renewal state. IUIFashion, IUIFashionDetail and IUIFashionRenew
 * expose user actions as FRP event streams for a controller to subscribe to, plus a few calls back
 * into the view.
 */
using System.Collections.Generic;
using UnityEngine;
using FRP;

public interface IRenewData
{
    FashionItem GetCurSelectFashion { get; }
    /// <summary>
    /// Returns the options and reports their count through length.
    /// </summary>
    IEnumerable<FashionService.PayCfg> GetBuyRenewSet(out int length);
    BuyRenewEmun BuyRenewState { get; }
}

public interface IUIFashion : ICloseableView
{
    IEventStream<int> FashionPartBuyClick { get; }
    IEventStream<FashionItem> FashionPartWearClick { get; }
    IEventStream<FashionItem> FashionPartTryClick { get; }
    IEventStream<int> FashionPartRenewClick { get; }
    IEventStream<int> FashionPartTakeOffClick { get; }
    IEventStream<int> FashionPartClick { get; }
    void RepositionScrollView(FashTab tab);
    /// <summary>
    /// isWear defaults to true, so callers may omit it for the wearing case.
    /// </summary>
    void ShowAttrFloatTips(int fashionID, bool isWear = true);
    IEventStream<object> OnHide { get; }
    IEventStream<UIButton> OncloseBtnClick { get; }
    IEventStream<UIToggle> OnSuitToggleClick { get; }
    IEventStream<UIToggle> OnWingToggleClick { get; }
    IEventStream<UIToggle> OnPetToggleClick { get; }
    IEventStream<UIToggle> OnOwnedToggleClick { get; }
}

public interface IUIFashionDetail : ICloseableView
{
    IEventStream<object> HideEvent { get; }
    IEventStream<UIButton> OncloseBtnClick { get; }
    IEventStream<UIButton> OntryBtnClick { get; }
    IEventStream<UIButton> OnbuyWearBtnClick { get; }
}

public interface IUIFashionRenew : ICloseableView
{
    /// <summary>
    /// Emits the chosen PayCfg, so the subscriber receives the picked renewal option itself rather
    /// than the button.
    /// </summary>
    IEventStream<FashionService.PayCfg> BuyRenewBtnClick { get; }
    IEventStream<object> HideEvent { get; }
    IEventStream<UIButton> OncloseBtnClick { get; }
    IEventStream<UIButton> OnconfirmBtnClick { get; }
    IEventStream<UIButton> OncancelBtnClick { get; }
}
