/*
 * Defeat result view whose streams report clicks on next, detail and four follow-up buttons:
 * equip, star, skill and magic.
 */
using FRP;
using UnityEngine;

public interface IPeakResultLose : ICloseableView
{
    IEventStream<UIButton> OnnextBtnClick { get; }
    IEventStream<UIButton> OndetailBtnClick { get; }
    IEventStream<UIButton> OnequipBtnClick { get; }
    IEventStream<UIButton> OnstarBtnClick { get; }
    IEventStream<UIButton> OnskillBtnClick { get; }
    IEventStream<UIButton> OnmagicBtnClick { get; }
}
