/*
 * Peak arena main view contract: the controller pushes cooldown seconds and team switch signals
 * into the view, and reads team switches, result tips and button clicks back out as event streams.
 */
using System;
using UnityEngine;
using FRP;

public interface IPeakArenaView : FRP.ICloseableView
{
    void UpdateCDTime(int sec);
    void ShowTeamSwitchBtn();
    void SignalTeamSwitchSuccess();

    /// <summary>
    /// Carries two ints as one tuple for each team switch.
    /// </summary>
    IEventStream<FP.Tuple<int, int>> OnTeamSwitchEvt { get; }
    IEventStream<object> BattleResultTipEvt { get; }
    // 以下是按钮的事件

    IEventStream<UIButton> OncloseBtnClick{get;}
    IEventStream<UIButton> OnrankBtnClick{get;}
    IEventStream<UIButton> OnstoreBtnClick{get;}
    IEventStream<UIButton> OnrecordBtnClick{get;}
    IEventStream<UIButton> OnruleBtnClick{get;}
    IEventStream<UIButton> OngetRewardBtnClick{get;}
    IEventStream<UIButton> OnfuncBtnClick{get;}
    IEventStream<UIButton> OnadjustBtnClick{get;}
    IEventStream<UIButton> OnswitchBtnClick { get; }
}
