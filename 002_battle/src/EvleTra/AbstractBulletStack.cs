/*
 * Barrage queue support: a strategy interface with one update call, and an abstract queue holding
 * two event streams, one for queue changes and one for sending a barrage. Calling clear runs
 * RemoveEvent on each existing stream and then puts a new EventStream in each field, so
 * subscribers must attach again after every clear.
 */
namespace EvleTra{
/// <summary>
/// 每个弹幕队列都要做相应的策略处理，是什么时候显示什么时候隐藏，updateNow
/// </summary>
public interface BarrageLogicStrategy
{
    /// <summary>
    /// 1.queueBarrageLen变化
    /// 2.从队列中选择发送弹幕
    /// </summary>
    void updateNow(bool forceupdate = false);
}

/// <summary>
/// 弹幕队列，普通弹幕队列，系统等级公告队列，系统战绩公告队列，高级弹幕队列
/// </summary>
public abstract class AbsBulletStack
{
    // 在队列中当队列数据发生变化
    protected IEventStream changeAction;

    // 当队列中获取到数据，发送弹幕
    public IEventStream event_sendBarrage;

    /// <summary>
    /// After this call both stream fields are non-null, even if they were null before.
    /// </summary>
    public void clear()
    {
        ClearInline();
    }

    /// <summary>
    /// Releases both streams and nulls the fields; it is only reached through ClearInline.
    /// </summary>
    void DisposeInline() 
    {
        // The null checks let this run before any stream exists, for example on the first clear.
        if (changeAction != null)
        {
            changeAction.RemoveEvent();
            changeAction = null;
        }

        if (event_sendBarrage != null)
        {
            event_sendBarrage.RemoveEvent();
            event_sendBarrage = null;
        }
    }

    void ClearInline()
    {
        // The old streams are released before the new ones are assigned, so handlers on the old
        // streams are not carried over.
        DisposeInline();
        changeAction = new EventStream<object>();
        event_sendBarrage = new EventStream<object>();
    }
}
}
