namespace EvleTra{
/// <summary>
/// NGUI 情况下可以早start() onenable之前进行数据初始化
/// 比如：读取config
/// 
/// 
/// NGUI delegate和widget生命周期顺序 atwake->onenable->start->update->draw
/// ugui 同unity
/// unity当中的开始事件 awake-onenable-start
/// </summary>
public enum UIEvent
{
    //初始化相关
    AwakeEvent,
    /// <summary>
    /// Order follows the Unity start-up order described above.
    /// </summary>
    OnEnableEvent,
    StartEvent,

    /// <summary>
    /// Drag and typing events follow the start-up ones.
    /// </summary>
    DragStarted,
    DragOver,
    TypeFinshed,
}
}
