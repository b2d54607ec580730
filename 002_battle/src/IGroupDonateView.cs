/*
 * Closeable donate view exposing toggle streams for money and token donation, a close stream, and
 * an int stream for donate clicks.
 */
using UnityEngine;

public interface IGroupDonateView : FRP.ICloseableView
{
    FRP.IEventStream<UIToggle> OnMoneyDonateBtnClick { get;}
    FRP.IEventStream<UIToggle> OnTokenDonateBtnClick { get;}
    FRP.IEventStream<UIButton> OncloseBtnClick { get;} 
    FRP.IEventStream<int> OnDonateClick { get; }
}
