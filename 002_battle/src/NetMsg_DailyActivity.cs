/*
 * Handles daily tasks: fetching the task list, finishing a task, and the taskMessage push
 * registered in Init. Request replies and pushes take the same route. Every list-bearing response
 * goes through OnTaskList, which stores the list, reorders it and refreshes the task UI. Finish
 * responses then go through OnTaskFinish to show rewards, so the list is refreshed before the
 * reward view opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using MsgDef;
using TaskService;
using UnityEngine;
using UIEventSystem;

public class NetMsg_DailyActivity
{
    /// <summary>
    /// Set to true when a list fetch is sent; no code here ever resets it.
    /// </summary>
    public static bool m_bIsSend;
    private static bool isOpenPanel = false;
    static NetMsg_DailyActivity()
    {
        m_bIsSend = false;
    }

    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.taskMessage, OnMsgTaskData);
    }

    //发送获取任务列表
    public static void SendGetTaskList()
    {
        m_bIsSend = true;
        var request = new MsgTaskRequest();
        request.requestType = ETaskRequestType.eTQT_FETCH_TASK_LIST;
        RequestSender.SendMessage<MsgTaskRequest, MsgTaskResponse>(MsgDef.Command.taskMessage, request, (cmdId, seqId, msgResp) =>
        {
            // The reply's list is applied exactly as a pushed list would be.
            OnTaskList(msgResp);
        }, null, false);
    }

    //发送完成任务
    public static void SendTaskFinish(int taskId)
    {
        var request = new MsgTaskRequest();
        request.requestType = ETaskRequestType.eTQT_FINISH;
        request.TaskId = taskId;
        Action<int, int, MsgTaskResponse> responseHandler = null;
        Action<int, string> failCallBack = null;
        responseHandler = (cmd, seqID, rsp) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "TaskFinish request success,cmd={0},seqID={1},response={2}", cmd, seqID, rsp);
            if (rsp != null)
            {
                // Uses the same order as the pushed finish case: refresh the list first, then show
                // rewards.
                OnTaskList(rsp);
                OnTaskFinish(rsp);
            }
        };
        RequestSender.SendMessage<MsgTaskRequest, MsgTaskResponse>(Command.taskMessage, request, responseHandler, failCallBack, false);
    }

    //异步消息回调
    private static void OnMsgTaskData(int nMsgId, byte[] MsgData)
    {
        var msgTaskResp = ProtobufHelper.DeSerialize<MsgTaskResponse>(MsgData);
        // Response types other than finish and list fetch are ignored.
        switch (msgTaskResp.responseType)
        {
            case ETaskRequestType.eTQT_FINISH:
                OnTaskList(msgTaskResp);
                OnTaskFinish(msgTaskResp);
                break;
            case ETaskRequestType.eTQT_FETCH_TASK_LIST:
                OnTaskList(msgTaskResp);
                break;
        }
    }


    //********************************************4. 响应任务列表*************************************

    private static void OnTaskList(MsgTaskResponse response)
    {
        int count = response.taskList.Count;
        // tempTaskList below ends up as this same list object, since the newly created List is
        // discarded. The sort therefore reorders the stored AllTask in place.
        DailyActivityMgr.instance.AllTask = response.taskList;                              //把服务器发来的列表存下
        List<TaskInfo> tempTaskList = new List<TaskInfo>();
        tempTaskList = DailyActivityMgr.instance.AllTask;
        // Exchange sort: for each slot i, every later j that ranks higher is swapped in. Order is
        // canGetReward descending, with ties broken by config sortNum ascending. Example with
        // canGetReward [0,1,2]: at i=0, swapping with j=1 gives [1,0,2], then with j=2 gives
        // [2,0,1]; at i=1, swapping with j=2 gives [2,1,0].
        for (int i = 0; i < count; i++)
        {
            for (int j = i + 1; j < count; j++)                                             //把可以提交的任务放在前面，不可提交的排后面，已完成的最厚
            {
                if (tempTaskList[j].canGetReward > tempTaskList[i].canGetReward)
                {
                    // Swaps field values, not list elements. Only taskId, canGetReward and
                    // currentProgress move between the two TaskInfo objects; any other fields stay
                    // on their original object.
                    int tempTaskId = tempTaskList[i].taskId;
                    int tempIsFinish = tempTaskList[i].canGetReward;
                    int tempCurrenCount = tempTaskList[i].currentProgress;

                    tempTaskList[i].taskId = tempTaskList[j].taskId;
                    tempTaskList[i].canGetReward = tempTaskList[j].canGetReward;
                    tempTaskList[i].currentProgress = tempTaskList[j].currentProgress;
                    tempTaskList[j].taskId = tempTaskId;
                    tempTaskList[j].canGetReward = tempIsFinish;
                    tempTaskList[j].currentProgress = tempCurrenCount;
                }
                else if (tempTaskList[j].canGetReward == tempTaskList[i].canGetReward)
                {
                    DailyActivityCfg cfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(tempTaskList[j].taskId);
                    DailyActivityCfg cfg1 = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(tempTaskList[i].taskId);
                    // If either task has no config, the tie is left unresolved and the pair keeps
                    // its current order.
                    if (cfg1==null || cfg==null)
                        continue;
                    if (cfg.sortNum < cfg1.sortNum)
                    {
                        int tempTaskId = tempTaskList[i].taskId;
                        int tempIsFinish = tempTaskList[i].canGetReward;
                        int tempCurrenCount = tempTaskList[i].currentProgress;

                        tempTaskList[i].taskId = tempTaskList[j].taskId;
                        tempTaskList[i].canGetReward = tempTaskList[j].canGetReward;
                        tempTaskList[i].currentProgress = tempTaskList[j].currentProgress;
                        tempTaskList[j].taskId = tempTaskId;
                        tempTaskList[j].canGetReward = tempIsFinish;
                        tempTaskList[j].currentProgress = tempCurrenCount;
                    }
                }
            }
        }
        // The view refresh runs after sorting, so it reads the reordered list.
        TaskView.UpdateView(Task.OneKeyRewardType.GENERALBUTTON, true);
        DailyActivityLogic.ShowTaskList();
    }

    //*******************************************3. 任务完成服务器回应*************************************
    private static void OnTaskFinish(MsgTaskResponse response)
    {
        // Rewards come from local config, looked up by the response's TaskId. A missing config or
        // an empty reward string shows nothing.
        if (response.resultType == eTaskResultType.SUCCESS)
        {
            //服务器说可以提交了   获得提交的奖励    弹出界面给玩家
            DailyActivityCfg taskCfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(response.TaskId);
            if (taskCfg == null)
            {
                return;
            }

            string disReward = taskCfg.reward;
            if (string.IsNullOrEmpty(disReward))
            {
                return;
            }
            List<TagItemInfo> itemList = new List<TagItemInfo>();                 //获得任务奖励的列表
            // The reward string is "itemId:count" pieces joined by ';'. For example,
            // "1001:5;1002:2" gives items (1001,5) and (1002,2). A piece lacking ':' or holding a
            // non-integer part throws.
            string[] itemStr = disReward.Split(';');
            for (int i = 0; i < itemStr.Count(); i++)
            {
                string[] itemNum = itemStr[i].Split(':');
                TagItemInfo item = new TagItemInfo();
                item.itemID = int.Parse(itemNum[0]);
                item.itemNum = int.Parse(itemNum[1]);

                itemList.Add(item);
            }
            ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Daily, itemList, true, string.Empty, null, true, new object[] { taskCfg.title }, true, false, null, false);
        }
        else
        {
            // Any non-SUCCESS result shows the config text with key "81".
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("81").Text);
        }
    }
}
