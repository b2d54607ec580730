/*
 * Closeable unlock tip view exposing a hide event stream.
 */
using UnityEngine;
using FRP;

public interface IUnlockFuncTip : ICloseableView
{
    IEventStream<object> OnHide { get;}
}
