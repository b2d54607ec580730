/*
 * Closeable group rank view exposing a close click stream.
 */
using UnityEngine;

public interface IGroupRankView : FRP.ICloseableView
{
    FRP.IEventStream<UIButton> OncloseBtnClick { get;} 
}
