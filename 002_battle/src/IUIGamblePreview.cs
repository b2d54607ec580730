/*
 * Preview view with hero and item tabs and a close stream.
 */
using FRP;

public interface IUIGamblePreview : ICloseableView
{
    void ShowHeroTab();
    void ShowItemTab();
    IEventStream<UIButton> OncloseBtnClick { get; }
}
