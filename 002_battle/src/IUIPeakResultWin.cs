/*
 * Win result view exposing detail and next button click streams.
 */
using FRP;
using UnityEngine;

public interface IUIPeakResultWin : ICloseableView
{
    IEventStream<UIButton> OndetailBtnClick { get; }
    IEventStream<UIButton> OnnextBtnClick { get; }
}
