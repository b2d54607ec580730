/*
 * Keeps the player's tasks in a map keyed by task id and applies server sync messages to it.
 * SynItem reads the operation type, then either rebuilds the map or adds, overwrites or removes
 * one entry. It stores the message version and asks TaskView to refresh. getItemList copies the
 * map's values, logs tasks whose config is missing, and sorts them with Compare.
 */
using System;
using DataSyn;
using System.Collections.Generic;
using UnityEngine;

public class TaskItemHolder
{
    private int version;
    private Dictionary<int, TaskItem> taskItemMap = new Dictionary<int, TaskItem>(); //key=taskid

    public Dictionary<int, TaskItem> TaskItemMap {
        get { return taskItemMap; }
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an id that is not in the map.
    /// </summary>
    public TaskItem getByTaskId(int taskId)
    {
        return taskItemMap[taskId];
    }
    //获取所有任务并排序
    public List<TaskItem> getItemList()
    {
        List<TaskItem> resultList = new List<TaskItem>();
        //所有状态（包括已领取）的任务获取到resultList
        foreach (TaskItem item in taskItemMap.Values) {
            resultList.Add(item);
        }
        //确保没有找不到配置的数据
        foreach (TaskItem item in resultList) {
            if (item.cfg == null) {
                Debug.LogError("任务排序，找不到目标任务配置内容！任务id" + item.TaskId);
            }
        }
        resultList.Sort(Compare); //任务排序

        return resultList;
    }
    /*任务排序：
                 1.先排任务状态：可领取的任务在上，未完成的任务再次，已领取的任务放最后。
                 2.同类任务状态下，sortid从大到小（由答题带动）
                 3.taskid从小到大
                */
    private int Compare(TaskItem left, TaskItem right)
    {
        // Draw state decides first. Tasks with equal state fall through to the config and id
        // checks below.
        int drawStatLeft = (int)left.DrawState;
        int drawStatRight = (int)right.DrawState;
        int tempResult = compareDrawState(drawStatLeft, drawStatRight);
        if (tempResult != 0) return tempResult;

        //确保没有找不到配置的数据
        if (left.cfg == null) return right.cfg == null ? 0 : -1;
        if (right.cfg == null) return 1;

        tempResult = SortUtil.CompareDescending(left.cfg.sortId, right.cfg.sortId);
        if (tempResult != 0) return tempResult;

        // The last tie-break is ascending id, so task 101 comes before 102.
        return left.TaskId.CompareTo(right.TaskId);
    }

    /// <summary>
    /// Static and filled once, on the first compare, then shared by every holder.
    /// </summary>
    private static Dictionary<int, int> dic = new Dictionary<int, int>();
    private int compareDrawState(int leftDrawState, int rightDrawStat)
    {
        if (dic.Count == 0) {
            // 满足条件
            dic.Add(((int)TaskState.CanAward), 2);
            // 未满足条件
            dic.Add(((int)TaskState.Undone), 1);
            // 已领取
            dic.Add(((int)TaskState.Awarded), 0);
        }

        // A state not in the table keeps the default 0, so it ranks the same as Awarded.
        int lValue = 0;
        dic.TryGetValue(leftDrawState, out lValue);
        int rValue = 0;
        dic.TryGetValue(rightDrawStat, out rValue);

        return SortUtil.CompareDescending(lValue, rValue);
    }

    //每次同步后都需要刷新全部任务，内容占用过大，所以返回是否有变更
    public bool SynItem(MsgDataSyn msgDataSyn)
    {
        // Stays false only when an exception is caught. Then the version is not stored and
        // TaskView is not refreshed.
        bool result = false;
        try {
            List<SynData> list = msgDataSyn.SynData;
            eSynOpType opType = msgDataSyn.synOpType;

            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            switch (opType) {
            case eSynOpType.UPDATE_LIST:
                updateList(list, jsonOpt);
                break;
            case eSynOpType.UPDATE_SINGLE:
                // The single-item operations read only list[0]. An empty list throws and is caught
                // below.
                updateSingle(list[0], jsonOpt);
                break;
            case eSynOpType.ADD_SINGLE:
                addSingle(list[0], jsonOpt);
                break;
            case eSynOpType.REMOVE_SINGLE:
                removeSingle(list[0], jsonOpt);
                break;
            default:
                break;
            }
            version = msgDataSyn.version;
            result = true;
            TaskView.UpdateView(Task.OneKeyRewardType.Achievement);//update is done at TaskView
        } catch (Exception e) {
            Debug.LogError("TaskItemHolder[SynTaskItem] error, ex:" + e.Message);
        }
        return result;
    }

    private void updateList(List<SynData> synDataList, JsonOpt jsonOpt)
    {
        // The map is replaced rather than cleared, so a dictionary taken earlier from TaskItemMap
        // keeps the old entries. A repeated task id in the list keeps the last one.
        taskItemMap = new Dictionary<int, TaskItem>();
        List<TaskItem> itemList = new List<TaskItem>();

        string s = string.Empty;
        foreach (SynData synData in synDataList) {
            TaskItem target = DataSynHelper.ToObject<TaskItem>(synData.jsonData, jsonOpt);
            taskItemMap[target.TaskId] = target;
        }
    }

    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
        TaskItem target = DataSynHelper.ToObject<TaskItem>(synData.jsonData, jsonOpt);
        taskItemMap[target.TaskId] = target;
    }

    private void addSingle(SynData synData, JsonOpt jsonOpt)
    {
        // Adding behaves like updating: an existing entry with the same id is overwritten.
        TaskItem target = DataSynHelper.ToObject<TaskItem>(synData.jsonData, jsonOpt);
        taskItemMap[target.TaskId] = target;
    }

    private void removeSingle(SynData synData, JsonOpt jsonOpt)
    {
        // Only TaskId is used from the deserialized item. Removing an id that is not in the map
        // does nothing.
        TaskItem target = DataSynHelper.ToObject<TaskItem>(synData.jsonData, jsonOpt);
        taskItemMap.Remove(target.TaskId);
    }

}
