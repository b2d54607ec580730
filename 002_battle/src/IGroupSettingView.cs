/*
 * Defines the tabs of a group settings screen and the view contract its controller drives: tab
 * toggles, submits that carry text, member actions that carry a GroupMemberData, plain button
 * clicks, and one call that sets red point state.
 */
using FRP;

public enum SettingTab
{
    /// <summary>
    /// Invalid is 0, the value of an unset SettingTab field; the real tabs start at 1 with Setting.
    /// </summary>
    Invalid = 0,
    Setting,
    Manage,
    Apply,
    Email,
}

public interface IGroupSettingView : ICloseableView
{
    IEventStream<UIToggle> OnemailToggleClick { get; }
    IEventStream<UIToggle> OnapplyToggleClick { get; }
    IEventStream<UIToggle> OnmanageToggleClick { get; }
    IEventStream<UIToggle> OnsettingToggleClick { get; }
    /// <summary>
    /// Delivers both strings of a send as one tuple value.
    /// </summary>
    IEventStream<FP.Tuple<string, string>> OnsendEmailBtnClick { get; }
    IEventStream<string> OnSaveCfgBtnClick { get; }
    IEventStream<string> OnRejectPlayerClick { get; }
    IEventStream<string> OnAcceptPlayerClick { get; }
    /// <summary>
    /// Member actions from here down pass the affected GroupMemberData rather than the button that
    /// was clicked.
    /// </summary>
    IEventStream<GroupMemberData> OnkickOffBtbClick { get; }
    IEventStream<GroupMemberData> OnNominateOfficerBtnClick { get; }
    IEventStream<GroupMemberData> OnAssistantLeaderBtnClick { get; }
    IEventStream<GroupMemberData> OncancelNominateBtnClick { get; }
    IEventStream<GroupMemberData> OnTransferLeaderBtnClick { get; }
    IEventStream<UIButton> OncancelEmailBtnClick { get; }
    IEventStream<UIButton> OnacceptBtnClick { get; }
    IEventStream<UIButton> OnrejectBtnClick { get; }
    IEventStream<UIButton> OnsaveBtnClick { get; }
    IEventStream<UIButton> OnlevelRightBtnClick { get; }
    IEventStream<UIButton> OnleftLevelBtnClick { get; }
    IEventStream<UIButton> OnconditionRightBtnClick { get; }
    IEventStream<UIButton> OnconditionLeftBtnClick { get; }
    IEventStream<UIButton> OndescModifyBtnClick { get; }
    IEventStream<UIButton> OniconModifyBtnClick { get; }
    IEventStream<UIButton> OnnameModifyBtnClick { get; }
    IEventStream<UIButton> OncloseBtnClick { get; }
    void SetRedPointState(InterLayer.RedPointNode node);
}
