/*
 * Taoist view contract: item clicks carry an int, confirm press and click carry a bool, and the
 * toggles and lock buttons report their own clicks.
 */
using FRP;

public interface ITaoistView : ICloseableView
{
    IEventStream<int> TaoistItemClick { get; }
    IEventStream<bool> ConfirmBtnPress { get; }
    IEventStream<bool> ConfirmBtnClick { get; }
    IEventStream<object> DeactiveUpgradeClick { get; }
    void ShowFloatTip(int critical);
    void HideFloatTipView();
    IEventStream<UIButton> OncloseBtnClick { get; }
    IEventStream<UIToggle> Ontoogle_0Click { get; }
    IEventStream<UIToggle> Ontoogle_1Click { get; }
    IEventStream<UIButton> OnlockBtn_2Click { get; }
    IEventStream<UIToggle> Ontoogle_2Click { get; }
    IEventStream<UIButton> OnlockBtn_3Click { get; }
}
