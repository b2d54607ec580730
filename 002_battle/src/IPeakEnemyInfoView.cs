/*
 * Enemy info view exposing only its hide and close button streams.
 */
using FRP;
using UnityEngine;

public interface IPeakEnemyInfoView : FRP.ICloseableView
{
    FRP.IEventStream<object> HideEvent { get; }
    FRP.IEventStream<UIButton> OncloseBtnClick { get; }
}
