/*
 * Closeable view exposing click streams for its dismiss and close buttons.
 */
using UnityEngine;

public interface IGroupCountView : FRP.ICloseableView
{
    FRP.IEventStream<UIButton> OndismissBtnClick { get;}
    FRP.IEventStream<UIButton> OncloseBtnClick { get;} 
}
