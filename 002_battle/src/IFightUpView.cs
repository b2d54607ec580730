/*
 * Fight-up reward and method views; the channel item stream pairs part data with an int.
 */
using System;
using FRP;

public interface IUIFightUpAdwardView : ICloseableView
{
    IEventStream<object> OnHide { get; }
}

public interface IUIFightUpMethodView : ICloseableView
{
    IEventStream<object> OnHide { get; }
    IEventStream<UIButton> OnCloseBtnClick { get; }
    IEventStream<FP.Tuple<IFightUpChannelPartData, int>> OnFightUpChannelPartChannelItem { get; }
}
