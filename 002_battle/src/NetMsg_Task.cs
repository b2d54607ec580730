/*
 * Handles task messages from the server. Init registers OnMsgData for message id 149 and adds the
 * task data sync. A pushed reply first closes the waiting and reward UI; a general result shows
 * its tip and stops, and a reward reply is passed to TaskView. SendGetReward sends its own reward
 * request and checks the reply in the same way.
 */
using System;
using DataSyn;
using MsgDef;
using Task;

public class NetMsg_Task
{
	public static void Init()
	{
		MessageMonitor.AddMessageEvent(149, new Action<int, byte[]>(NetMsg_Task.OnMsgData));
		NetMsg_Data_Syn.AddDataSyn(eSynType.Task, NSGameData.GameData.Instance.TaskDataSynAction);
	}

	private static void OnMsgData(int nMsgId, byte[] MsgData)
	{
		UIWaiting.Close();
		UIGetReward.HideView();
		TaskResponse taskResponse = ProtobufHelper.DeSerialize<TaskResponse>(MsgData);
		if (taskResponse.reslutTypeSpecified && taskResponse.reslutType == eTaskResultType.Task_General)
		{
			if (taskResponse.reslutValueSpecified)
			{
				UIMsgTips.Show(taskResponse.reslutValue);
			}
			return;
		}
		eTaskRequestType responseType = taskResponse.responseType;
		if (responseType == eTaskRequestType.Task_GetReward)
		{
			TaskView.RewardSucceed(taskResponse.id);
		}
	}

	public static void SendGetReward(int id)
	{
		TaskRequest taskRequest = new TaskRequest();
		taskRequest.requestType = eTaskRequestType.Task_GetReward;
		taskRequest.id = id;
		Action<int, int, TaskResponse> action = null;
		Action<int, string> onFailed = null;
		action = delegate(int cmd, int seqID, TaskResponse response)
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "GetReward request success,cmd={0},seqID={1},response={2}", new object[]
			{
				cmd,
				seqID,
				response
			});
			// Both a null reply and a general result type count as failure, so
			// TaskView.RewardSucceed runs only for a reply of any other result type.
			if (response != null && !(response.reslutTypeSpecified && response.reslutType == eTaskResultType.Task_General))
			{
				TaskView.RewardSucceed(response.id);
			}
		};
		RequestSender.SendMessage<TaskRequest, TaskResponse>(Command.NET_MSG_TASK, taskRequest, action, onFailed, false);
	}
}
