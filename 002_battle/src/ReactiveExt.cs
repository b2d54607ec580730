/*
 * Turns a component's click into an EventStream that fires with the component itself. Toggles are
 * wired through onChange and fire only when switched on; other components use the listener from
 * GetEvtListener. Null is returned when there is no component or no listener.
 */
using UnityEngine;
using FRP;

/// <summary>
/// GUI 对象扩展, 依赖 UI Event System
/// </summary>
public static class ReactiveExt
{
    //获得view基类下的某个控件的事件流
    public static EventStreamPower<T> GetClickEvt<T>(this T com) where T : Component
    {
        //事件目标
        if (com == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "can not create event stream for null component!");
            return null;
        }

        //是否是toggle控件
        UIToggle varUIToggle = com as UIToggle;
        if (varUIToggle != null)
        {
            //toggle事件不会冒泡, 需要特别处理
            var varstream = EventStream<T>.Create();
            EventDelegate.Set(varUIToggle.onChange, () =>
            {
                if (varUIToggle.value)
                {
                    varstream.Fire(com);
                }
            });
            return varstream;
        }

        //事件监听器
        var listener = com.gameObject.GetEvtListener();
        if (listener == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "can not create UIEventListener!");
            return null;
        }

        //需要把原始的事件给包起来
        //构造事件流对象
        var stream = EventStream<T>.Create();
        //绑定事件流变换
        listener.onClick = (go) =>
        {
            stream.Fire(com);
        };  //构造新的事件流
        return stream;
    }
}
