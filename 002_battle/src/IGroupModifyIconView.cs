/*
 * Closeable view that emits the clicked icon as a string and has a close click stream.
 */
using UnityEngine;

public interface IGroupModifyIconView : FRP.ICloseableView
{
    FRP.IEventStream<string> IconClicked { get;}
    FRP.IEventStream<UIButton> OncloseBtnClick { get;} 
}
