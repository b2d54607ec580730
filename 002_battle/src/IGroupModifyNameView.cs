/*
 * Closeable rename view with close and change-name streams and the current group name.
 */
using UnityEngine;

public interface IGroupModifyNameView : FRP.ICloseableView
{
    FRP.IEventStream<UIButton> OncloseBtnClick { get;}  
    FRP.IEventStream<string> OnChangeNameClick { get;}
    string GroupName { get;}
}
