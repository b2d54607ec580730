/*
 * Closeable group main view in which each button press is exposed as an event stream. The
 * confirm-input stream carries a string instead of the button, and SetRedPointState passes a red
 * point node to the view.
 */
using UnityEngine;
using InterLayer;

public interface IGroupMainView : FRP.ICloseableView
{
    FRP.IEventStream<UIButton> OnRankBtnClick { get;}
    FRP.IEventStream<UIButton> OnDonateBtnClick { get;}
    FRP.IEventStream<UIButton> OnStoreBtnClick { get;}
    FRP.IEventStream<UIButton> OnLogBtnClick { get;}
    FRP.IEventStream<UIButton> OnManagerBtnClick { get;}
    FRP.IEventStream<UIButton> OnLeaveBtnClick { get;}  
    FRP.IEventStream<UIButton> OnSkillLearnBtnClick { get;}
    FRP.IEventStream<UIButton> OnSkillDiscussBtnClick { get;}
    FRP.IEventStream<UIButton> OnCancelInputBtnClick { get;}
    /// <summary>
    /// This is the only stream here whose payload is a string, so its subscribers get text rather
    /// than a UIButton.
    /// </summary>
    FRP.IEventStream<string> OnConfirmInputBtnClick { get;}
    FRP.IEventStream<UIButton> OnCloseBtnClick { get; }
    FRP.IEventStream<UIButton> OnGFightBtnClick { get; }
    void SetRedPointState(RedPointNode node);
}
