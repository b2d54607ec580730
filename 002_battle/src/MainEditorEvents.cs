using UnityEngine;

/// <summary>
/// Kinds of plot editor events. empty is 0, and the others follow in declaration order.
/// </summary>
public enum PlotEventType
{
    
    empty,              //空
    addActor,           //添加角色
    changeMotion,       //更换动作
    delActor,           //删除演员
    addCamera,          //添加相机
    changeCamera,       //更换镜头
    hideShowObj,        //隐藏显示物体
    addFX,              //添加特效
    endPlotAnimation,   //结束剧情CG
    addSound,           //播放声音
}

/// <summary>
/// Run state of an event anchor. It has the same values as PlotEventState.
/// </summary>
public enum PlotEventAnchorState
{ 
    beforeRun= 0,
    Running,
    Finished,
}

//编辑器事件
public enum PlotEditorEvent
{
    None_Skip,
    None_Recovery_Battle_Camera,
}
