/*
 * Enemy choice view: item click and challenge streams both carry the chosen ArenaInfo, next to the
 * hide, change and close streams.
 */
using FRP;
using UnityEngine;

public interface IPeakChoiceEnemyView : FRP.ICloseableView
{
    FRP.IEventStream<object> HideEvent { get; }
    IEventStream<PeakArenaService.ArenaInfo> OnEnemyItemClick { get; }
    IEventStream<PeakArenaService.ArenaInfo> ChallengeEnemyEvt { get; }
    IEventStream<UIButton> OnChangeBtnClick { get; }
    IEventStream<UIButton> OncloseBtnClick { get; }
}
