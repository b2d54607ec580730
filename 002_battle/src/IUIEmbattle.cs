/*
 * Team line-up view contract: model and bottom head clicks carry a string, and the controller can
 * shift the bottom grid, highlight a button and play the hide animation. The buttons and three
 * toggles report their clicks as streams.
 */
using System;
using FRP;

public interface IUIEmbattle : ICloseableView
{
    IEventStream<string> ModelClickEvt { get; }
    IEventStream<string> BottomHeadClickEvt { get; }
    void BottomGridMoveleft();
    void BottomGridMoveRight();
    /// <summary>
    /// whichBtn selects the button to highlight by its EnbattleButtonEnum value.
    /// </summary>
    void HightLightBtn(EnbattleButtonEnum whichBtn);
    void RunHideAnimation(Action callback);
    IEventStream<object> OnHide { get; }
    IEventStream<UIButton> OncloseBtnClick { get; }
    IEventStream<UIButton> OnallBtnClick { get; }
    IEventStream<UIButton> OnfroutBtnClick { get; }
    IEventStream<UIButton> OnmiddleBtnClick { get; }
    IEventStream<UIButton> OnbackBtnClick { get; }
    IEventStream<UIButton> OnleftBtnClick { get; }
    IEventStream<UIButton> OnrightBtnClick { get; }
    IEventStream<UIButton> OnmagicChangeBtnClick { get; }
    IEventStream<UIToggle> Ontoggle_1Click { get; }
    IEventStream<UIToggle> Ontoggle_2Click { get; }
    IEventStream<UIToggle> Ontoggle_3Click { get; }
    IEventStream<UIButton> OnconfirmBtnClick { get; }
    IEventStream<UIButton> OnfireBtnClick { get; }
    IEventStream<UIButton> OnnextTeamBtnClick { get; }
}
