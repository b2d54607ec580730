/*
 * Lazily created singleton holding a replaceable list of TaskService.TaskInfo entries for daily
 * activities. It offers a task count and a check for whether any task has a reward ready to claim.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using TaskService;

public class DailyActivityMgr
{
    private static DailyActivityMgr m_Instance = null;
    /// <summary>
    /// Starts empty. The AllTask setter can replace it with null, which both methods below guard
    /// against.
    /// </summary>
    private List<TaskInfo> taskList = new List<TaskInfo>();

    public DailyActivityMgr()
    {

    }

    public static DailyActivityMgr instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new DailyActivityMgr();

            return m_Instance;
        }
    }

    public List<TaskService.TaskInfo> AllTask
    {
        get { return taskList; }
        set { taskList = value; }
    }

    /// <summary>
    /// 返回任务数
    /// </summary>
    public int getTaskNum(int type = 0)
    {
        // The count goes up once per entry whatever type or the config lookup returns. The result
        // is therefore the list size, or 0 for a null or empty list.
        int num = 0;
        if (taskList != null && taskList.Count > 0)
        {
            var count = taskList.Count;
            for (var i = 0; i < count; i++)
            {
                int taskId = instance.AllTask[i].taskId;
                DailyActivityCfg cfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(taskId);
                 num++;
            }
        }
        return num;
    }

    // 是否有可以领取奖励的
    public bool isRed()
    {
        // Returns true at the first entry whose canGetReward equals 1. Otherwise it returns false,
        // including for a null or empty list.
        if (taskList != null && taskList.Count > 0)
        {
            var count = taskList.Count;

            for (var i = 0; i < count; i++)
            {
                TaskService.TaskInfo taskInfo = instance.AllTask[i];
                if (taskInfo.canGetReward == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
