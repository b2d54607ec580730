/*
 * Closeable group log view exposing a click stream for its close button.
 */
using UnityEngine;

public interface IGroupLogView : FRP.ICloseableView{
    FRP.IEventStream<UIButton> OncloseBtnClick { get;} 
}
