/*
 * A lazily created single instance that answers whether a main task counts as done.
 */
using GameFramework;

public class TaskMgr
{
    private static TaskMgr m_Instance;

    //单例
    public static TaskMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new TaskMgr();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// 查询任务是否完成
    /// </summary>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public bool isTaskComplete(string taskID)
    {
        int ID=0;
        // Any state but Undone counts as done, so a claimable task is already complete; a
        // non-numeric or unknown id returns false.
        if (int.TryParse(taskID,out ID) && NSGameData.GameData.Instance.TaskItemHolder.TaskItemMap.ContainsKey(int.Parse(taskID))
            && NSGameData.GameData.Instance.TaskItemHolder.TaskItemMap[int.Parse(taskID)].DrawState != TaskState.Undone)
            return true;
        return false;
    }
}
