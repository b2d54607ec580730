/*
 * Tabs and view contract for guild creation: toggles switch between the Join, Create and Inquiry
 * tabs, and the create, inquiry and apply streams each carry a string.
 */
using FRP;

public enum TabType
{
    /// <summary>
    /// Invalid is 0, so an unset TabType names no tab.
    /// </summary>
    Invalid = 0,
    Join,
    Create,
    Inquiry,
}

public interface IGuildCreationView : ICloseableView
{
    IEventStream<UIButton> OnCloseBtnClick { get; }
    IEventStream<UIToggle> OnRandomClick { get; }
    IEventStream<UIToggle> OnRankClick { get; }
    IEventStream<UIButton> OnRefreshClick { get; }
    IEventStream<UIButton> OnModifyClick { get; }
    IEventStream<string> OnCreateClick { get; }
    IEventStream<string> OnInquiryClick { get; }
    IEventStream<UIToggle> OnJoinTabClick { get; }
    IEventStream<UIToggle> OnCreateTabClick { get; }
    IEventStream<UIToggle> OnInquiryTabClick { get; }
    IEventStream<string> OnApplyClick { get; }
}
