/*
 * View contracts for the battle tower screens: the chest description, chest, friend, main intro,
 * main, strategy and tip views are each closeable and expose their button clicks as event streams.
 * Some views carry more: the chest view emits UseLuckReq requests and the friend view an int per
 * friend request. The main view emits fight-boss requests and a sweep end, and also inherits
 * BattleTowerMainPanelLogic.
 */
using System;
using FRP;
using UnityEngine;

public interface IUIBattleTowerChestDescView : ICloseableView
{
    IEventStream<UIButton> OnbackBtnClick { get; }
}

public interface IUIBattleTowerChestView : ICloseableView
{
    IEventStream<UIBattleTowerChestView.UseLuckReq> OnUseLuck { get; }
    IEventStream<UIButton> OntipBtnClick { get; }
    IEventStream<UIButton> OnbackBtnClick { get; }
    IEventStream<object> OnHide { get; }
}

public interface IUIBattleTowerFriendView : ICloseableView
{
    /// <summary>
    /// Carries an int for each friend request.
    /// </summary>
    IEventStream<int> RequestFriend { get; }
    IEventStream<UIButton> OnbackBtnClick { get; }
}

public interface IUIBattleTowerMainIntoView : ICloseableView
{
    IEventStream<UIButton> OnstrategyBtnClick { get; }
    IEventStream<UIButton> OnchestBtnClick { get; }
    IEventStream<UIButton> OnresetBtnClick { get; }
    IEventStream<UIButton> OnbattleBtnClick { get; }
    IEventStream<UIButton> OnbackBtnClick { get; }
}

public interface IUIBattleTowerMainView : ICloseableView, BattleTowerMainPanelLogic
{
    IEventStream<object> OnSweepEnd { get; }
    IEventStream<UIBattleTowerMainView.FightBossReq> OnFightBoss { get; }
    /// <summary>
    /// Sets a plain Action callback for fight requests, a path separate from the OnFightBoss
    /// stream.
    /// </summary>
    void SetFightBtnHandler(Action<UIBattleTowerMainView.FightBossReq> action);
    IEventStream<UIButton> OnfriendClick { get; }
    IEventStream<UIButton> OnruleClick { get; }
    IEventStream<UIButton> OnchestClick { get; }
    IEventStream<UIButton> OnresetClick { get; }
    IEventStream<UIButton> OnsweepBtnClick { get; }
    IEventStream<UIButton> OnchallengeClick { get; }
    IEventStream<UIButton> OncloseClick { get; }
}

public interface IUIBattleTowerStrategyView : ICloseableView
{
    IEventStream<UIButton> OnbackBtnClick { get; }
}

public interface IUIBattleTowerTipView : ICloseableView
{
    IEventStream<UIButton> OnbackBtnClick { get; }
}
