
/// <summary>
/// Holds one task's synced state: ids, finish type, reward draw state and progress counters. It has
/// no setters; TaskItemHolder builds instances with DataSynHelper.ToObject, and DrawState casts the
/// stored int to TaskState.
/// </summary>
public class TaskItem
{
    private string id;
    private string userId;
    private int taskId;
    private eTaskFinishDef finishType;
    private int superType;
    private int drawState;
    private int curProgress;//进度
    private int totalProgress;
    private CONFIG_task.taskCfg _cfg;

    /// <summary>
    /// Looks up the config by taskId as a string. A null result is not cached, so a missing config
    /// is searched again on every access.
    /// </summary>
    public CONFIG_task.taskCfg cfg {
        get {
            if (_cfg == null) {
                _cfg = CONFIG_task.taskCfg.GetByKey(taskId.ToString());
            }
            return _cfg;
        }
    }

    public string Id { get { return id; } }

    public string UserId { get { return userId; } }

    public int TaskId { get { return taskId; } }

    public eTaskFinishDef FinishType { get { return finishType; } }

    public int SuperType { get { return superType; } }

    public TaskState DrawState { get { return (TaskState)drawState; } }

    public int CurProgress { get { return curProgress; } }

    public int TotalProgress { get { return totalProgress; } }

}
