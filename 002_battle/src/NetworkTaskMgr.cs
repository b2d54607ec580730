/*
 * Tracks outgoing requests by sequence id so that responses, failures and timeouts reach the
 * callbacks of the code that sent them. It also drives a waiting overlay while requests are
 * pending. The send methods serialize a protobuf body and wrap it in a request envelope carrying
 * header fields and a running message index. Tracked sends register a task under its seqId, in
 * both a dictionary and an ordered id list, before the bytes go to NetworkAgent. The response
 * handlers look the task up, run its callback and remove it. OnUpdateTask, driven by frame time,
 * times the oldest listed id and, after TimeOut seconds, either starts a reconnect or drops the
 * task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using MultiTasks;
using UIEventSystem;
using LuaInterface;
using SeqId = System.Int32;

#region 网络数据回调
public class NetworkTaskMgr
{
    /// <summary>
    /// Seconds of accumulated Time.deltaTime that OnUpdateTask allows the oldest pending id before
    /// treating it as timed out.
    /// </summary>
    public const float TimeOut = 10f;
    private static NetworkTaskMgr m_Instance;
    /// <summary>
    /// Created on first access and shared from then on.
    /// </summary>
    public static NetworkTaskMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new NetworkTaskMgr();
            };
            return m_Instance;
        }
    }

    /// <summary>
    /// Pending tasks keyed by seqId. m_SeqIDList holds the same ids in insertion order, so index 0
    /// is the one being timed and the last entry is the newest.
    /// </summary>
    private Dictionary<int, BaseTask> m_NetworkTaskList = new Dictionary<int, BaseTask>();
    /// <summary>
    /// Counter behind GenerateSequenceId; it starts at 0, so the first id handed out is 1.
    /// </summary>
    private static int m_SeqId = 0;
    /// <summary>
    /// Running request number stamped into req.num. It advances for every packaged request except
    /// login and relogin, which always carry 0.
    /// </summary>
    private static int m_MessageIndex = 0;
    private List<int> m_SeqIDList = new List<int>();

    #region send message

    /// <summary>
    /// Returns null and closes the overlay when packaging fails, which happens when the body
    /// exceeds 40960 bytes. The task is registered before sending so a fast response can find it.
    /// If seqId is already pending, the earlier task is kept but the new bytes are still sent.
    /// </summary>
    public BaseTask SendMessage<T, U>(MsgDef.Command cmd, int seqId, T protoBuff, Action<int, int, U> responseSuccessCallback, Action<int, string> responseFailCallback, bool timeOutAndRetry = true)
    {
        byte[] dataBuff = ProtobufHelper.Serialize(protoBuff);
        byte[] sendData = PackageRequestData(cmd , seqId , dataBuff);

        if (sendData == null)
        {
            Debug.LogError(string.Format("SendMessage error, can not package requst data, cmd : {0}, seqId : {1}", cmd, seqId));
            UIWaiting.Close();
            return null;
        }

        BaseTask task = this.createNetworkTask<U>((int)cmd, seqId, sendData, responseSuccessCallback, responseFailCallback);
        // On timeout, true makes OnUpdateTask launch a reconnect; false drops the task and closes
        // the overlay.
        task.TimeOutAndRetry = timeOutAndRetry;
        AddNetworkTask(task);
        NetworkAgent.Send(sendData, task.AttachMsg);
        return task;
    }
    /// <summary>
    /// Sent untracked with seqId 0 and a null attachment, so no callback, timeout or resend
    /// applies.
    /// </summary>
    public void SendEmptyMessage(MsgDef.Command cmd)
    {
        byte[] sendData = PackageRequestData(cmd, 0, null);
        NetworkAttachMessage attach = null;
        NetworkAgent.Send(sendData, attach);
    }
    /// <summary>
    /// Same untracked path as SendEmptyMessage, but with a serialized body.
    /// </summary>
    public void SendSingleMessage<T>(MsgDef.Command cmd, T protoBuff)
    {
        byte[] dataBuff = ProtobufHelper.Serialize(protoBuff);
        byte[] sendData = PackageRequestData(cmd, 0, dataBuff);
        NetworkAttachMessage attach = null;
        NetworkAgent.Send(sendData, attach);
    }
    public void SendLuaSingleMessage(int cmd,byte[] bodyData)
    {
        byte[] sendData = PackageRequestData((MsgDef.Command)cmd , 0 , bodyData);
        NetworkAttachMessage attach = null;
        NetworkAgent.Send(sendData , attach);
    }
    #endregion

    public BaseTask SendLuaMessage(int cmd,int seqId,byte[] bodyData, LuaFunction onSuccess, LuaFunction onFail)
    {
        byte[] sendData = PackageRequestData((MsgDef.Command)cmd, seqId, bodyData);

        if (sendData == null)
        {
            // Enum.ToObject turns the raw int back into the command enum so the log shows its
            // name.
            Debug.LogError(string.Format("SendLuaMessage error, can not package requst data, cmd : {0}, seqId : {1}", Enum.ToObject(typeof(MsgDef.Command), cmd), seqId));
            UIWaiting.Close();
            return null;
        }
        // Lua callbacks go into a plain BaseTask rather than a typed NetworkTask.
        BaseTask task = createBaseTask(cmd, seqId, sendData, onSuccess, onFail);
        AddNetworkTask(task);
        NetworkAgent.Send(sendData, task.AttachMsg);
        return task;
    }
    /// <summary>
    /// Reused by ReSendAvailNetworkTask to send an existing task again with its original bytes and
    /// attachment.
    /// </summary>
    public void SendNetworkTask(BaseTask task)
    {
        AddNetworkTask(task);
        NetworkAgent.Send(task.SendingData, task.AttachMsg);
    }
    /// <summary>
    /// Drops the first pending task whose command is 167, then resends everything left. Returns
    /// true if anything was resent; otherwise it clears the remaining state and returns false.
    /// </summary>
    public bool ReSendAvailNetworkTask()
    {
        RemoveTaskByCmd(167);
        if (m_NetworkTaskList.Count > 0)
        {
            List<BaseTask> list = m_NetworkTaskList.Values.ToList<BaseTask>();
            // Must run before resending, because AddNetworkTask skips ids that are still present.
            // OnDelete is not called here since the same task objects are sent again.
            JustCleanTaskList();
            UIWaiting.Show(ChineseCfgHelper.instance.GetString("TIPS_CONNECT"));
            for (int i = 0; i < list.Count; i++)
            {
                SendNetworkTask(list[i]);
            }
            return true;
        }
        else
        {
            CleanTaskList();
            return false;
        }
    }

    private byte[] PackageRequestData(MsgDef.Command cmd, int seqId, byte[] dataBuff)
    {
        // Example: a 50000-byte body returns null here, and the caller logs the error and closes
        // the overlay. A null body skips this check.
        if (dataBuff != null && dataBuff.Length > 40960)
        {
            Debug.LogError("[NetworkTaskMgr] SendMessage send data is too large, size : " + dataBuff.Length);
            return null;
        }

        request.Request req = new request.Request();
        req.header = new request.RequestHeader();
        req.body = new request.RequestBody();
        req.header.command = cmd;
        req.header.seqID = seqId;
        req.header.redpointVersion = InterLayer.RedPointDataSync.Instance.Version;
        req.header.entranceId = EntranceRecordMgr.Instance.GetEntranceId();
        req.header.viewId = (int)UIManager.Instance.GetCurrentShownViewId();
        req.body.serialized_content = dataBuff;
        // Example: after three ordinary requests num is 3, so the next one gets 4; a login in
        // between gets 0 and leaves the counter at 4.
        if(req.header.command == MsgDef.Command.login || req.header.command == MsgDef.Command.relogin)
        {
            req.num = 0;
        }
        else
        {
            AllPlayData.SneakInData(req);
            m_MessageIndex ++;
            req.num = m_MessageIndex;
        }
        return ProtobufHelper.Serialize(req);
    }
    #region 添加通信数据

    public bool ContainsTask(SeqId seqId)
    {
        return m_NetworkTaskList.ContainsKey(seqId);
    }

    /// <summary>
    /// Exceptions thrown by the callback are caught and logged, so the popup event, task removal
    /// and Msg_Rec event still run. RemoveTask is also called for an unknown seqId, which only
    /// clears it from the id list.
    /// </summary>
    public void OnReceiveMessageSuccess(int seqId, response.Response responseMessage)
    {
        int cmd = (int)responseMessage.header.command;

        BaseTask task;
        m_NetworkTaskList.TryGetValue(seqId, out task);
        if (task != null)
        {
            try
            {
                task.OnResponseSuccessed(cmd, seqId, responseMessage.serialized_content);
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("[NetworkTaskMgr] OnReceiveMessageSuccess Exception! {0}\nStack : {1}", e.Message, e.StackTrace));
            }
            UIManager.Instance.ExecutePopupEvent(task.SenderSeqPopupEvent);
        }
        else
        {
            Debug.LogError("[NetworkTaskMgr] OnReceiveMessageSuccess, can not find the task to parser response, cmdId:" + responseMessage.header.command + ", seqId:" + seqId);
        }

        RemoveTask(seqId);
        UIEventMgr.Raise(Main.GameMainEvent.Msg_Rec.ToString(), null);
    }

    /// <summary>
    /// Mirrors the success path but passes the header status code and message, and runs no popup
    /// event and no Msg_Rec event.
    /// </summary>
    public void OnReceiveMessageFail(int seqId, response.Response responseMessage)
    {
        int cmd = (int)responseMessage.header.command;

        BaseTask task;
        m_NetworkTaskList.TryGetValue(seqId, out task);
        if (task != null)
        {
            try
            {
                task.OnResponseFailed(responseMessage.header.StatusCode, responseMessage.header.ErrorMsg);
            }
            catch (Exception e)
            {
                Debug.LogError("[NetworkTaskMgr] OnReceiveMessageFail Exception! " + e.Message);
            }

        }
        else
        {
            Debug.LogError("NetworkTaskMgr::OnReceiveMessageFail, can not find the task to parser response, cmdId:" + cmd + ", seqId:" + seqId);

        }

        RemoveTask(seqId);
    }

    /// <summary>
    /// Reports status 408 to the task but leaves it registered; OnUpdateTask decides what happens
    /// next using the returned retry flag. Returns false when seqId is not pending.
    /// </summary>
    public bool OnReceiveMessageTimeOut(int seqId)
    {
        BaseTask task;
        m_NetworkTaskList.TryGetValue(seqId, out task);
        if (task != null)
        {
            task.OnResponseFailed(408, "请求超时.");
            return task.TimeOutAndRetry;
        }
        return false;
    }

    public int GenerateSequenceId()
    {
        ++m_SeqId;
        return m_SeqId;
    }

    private BaseTask createNetworkTask<T>(int cmdId, int seqId, byte[] sendData, Action<int, int, T> responseSuccessCallback, Action<int, string> responseFailCallback)
    {
        var task = new NetworkTask<T>(sendData, responseSuccessCallback, responseFailCallback);
        task.SetSenderId(cmdId, seqId);
        return task;
    }
    private BaseTask createBaseTask(int cmdId, int seqId, byte[] sendData, LuaFunction onSuccess, LuaFunction onFail)
    {
        BaseTask task = new BaseTask(sendData, onSuccess, onFail);
        task.SetSenderId(cmdId, seqId);
        return task;

    }
    /// <summary>
    /// Only removes the task for seqId.
    /// </summary>
    private void showRetryDialogForError(SeqId seqId, string errorMsg)
    {
        RemoveTask(seqId);
    }

    /// <summary>
    /// The first task registered for a seqId wins, and the dictionary and id list are updated
    /// together.
    /// </summary>
    private void AddNetworkTask(BaseTask task)
    {
        if (ContainsTask(task.SenderSeqId))
        {
            return;
        }

        m_NetworkTaskList.Add(task.SenderSeqId, task);
        m_SeqIDList.Add(task.SenderSeqId);
    }

    /// <summary>
    /// Removes only the first match in dictionary enumeration order.
    /// </summary>
    public void RemoveTaskByCmd(int cmd)
    {
        IDictionaryEnumerator etNetworkTaskList = (IDictionaryEnumerator)m_NetworkTaskList.GetEnumerator();
        while (etNetworkTaskList.MoveNext())
        {
            BaseTask task = etNetworkTaskList.Value as BaseTask;
            if (task != null && task.SenderCmdId == cmd)
            {
                RemoveTask((int)etNetworkTaskList.Key);
                // Needed because RemoveTask changes the dictionary, and moving the enumerator on
                // after that would throw.
                break;
            }
        }
    }

    /// <summary>
    /// The id leaves the list even when no task exists. OnDelete runs before the entry is dropped.
    /// </summary>
    private void RemoveTask(int seqId)
    {
        m_SeqIDList.Remove(seqId);

        if (m_NetworkTaskList.ContainsKey(seqId))
        {
            BaseTask task = null;
            if (m_NetworkTaskList.TryGetValue(seqId, out task))
            {
                task.OnDelete();
            }
            m_NetworkTaskList.Remove(seqId);
        }
    }
    /// <summary>
    /// Empties both collections without calling OnDelete, for when the tasks are about to be
    /// resent.
    /// </summary>
    public void JustCleanTaskList()
    {
        m_SeqIDList.Clear();
        m_NetworkTaskList.Clear();
    }
    /// <summary>
    /// Calls OnDelete on every pending task before clearing.
    /// </summary>
    public void CleanTaskList()
    {
        m_SeqIDList.Clear();
        if (m_NetworkTaskList.Count > 0)
        {
            var enu = m_NetworkTaskList.Values.GetEnumerator();
            while (enu.MoveNext())
            {
                enu.Current.OnDelete();
            }

            m_NetworkTaskList.Clear();
        }
    }


    #endregion
    /// <summary>
    /// Newest pending task by insertion order, or null. After a timeout clears the id list this
    /// returns null, even though tasks may remain in the dictionary.
    /// </summary>
    public BaseTask getLastNetworkTask()
    {
        BaseTask task = null;
        if (m_SeqIDList.Count > 0)
        {
            m_NetworkTaskList.TryGetValue(m_SeqIDList[m_SeqIDList.Count - 1], out task);
        }
        return task;
    }

    #region 超时检测
    private static float m_TimeCount = 0f;
    private static int m_CountSeqId = 0;
    /// <summary>
    /// Sets the elapsed time, not the limit. For example, SetTimeout(9) leaves about one second
    /// before the head id times out, and SetTimeout(0) restarts its wait.
    /// </summary>
    public static void SetTimeout(float timeout)
    {
        m_TimeCount = timeout;
    }
    //每帧的间隔时间
    public void OnUpdateTask()
    {
        // The first frame that sees a new head id only records it and resets the counter, so time
        // accrues from the next frame. At 0.02 s per frame, the limit is passed after about 501
        // counted frames.
        if (m_SeqIDList.Count > 0)
        {
            int seqID = m_SeqIDList[0];
            if (m_CountSeqId == seqID)
            {
                m_TimeCount += Time.deltaTime;
                if (m_TimeCount > TimeOut)
                {
                    //超时处理，重发机制
                    m_SeqIDList.Clear();
                    // Other pending ids go too, so they are no longer timed, though their tasks
                    // stay in the dictionary for late responses or a resend.
                    if (OnReceiveMessageTimeOut(seqID))
                    {
                        NetworkConnectorMgr.instance.LauchReConnectEvent();
                    }
                    else
                    {
                        // When no retry is wanted, the task is dropped directly without OnDelete.
                        if (m_NetworkTaskList.ContainsKey(seqID))
                        {
                            m_NetworkTaskList.Remove(seqID);
                        }
                        UIWaiting.Close();
                    }
                    m_TimeCount = 0f;
                }
            }
            else
            {
                m_TimeCount = 0f;
                m_CountSeqId = seqID;
            }

        }
    }
    #endregion
}
#endregion

/// <summary>
/// Pop-up overlay shown while requests are pending. Its Valve element stays hidden and the
/// background uses sprite "1" until the delayed ActiveView runs.
/// </summary>
public class UIWaiting : UIBaseView
{
    public const float mDelayShowTime = 0.3f;

    /// <summary>
    /// Cancels any scheduled activation first so ActiveView cannot fire after the view is closed.
    /// </summary>
    public static void Close()
    {
        var view = UIManager.Instance.GetView(ViewID.NewUIWaiting) as UIWaiting;
        if (view != null)
            view.cancelActiveView = view.cancelActiveView.DoOnceNull();
        UIManager.Instance.CloseView(ViewID.NewUIWaiting);
    }

    public static void Show(System.Func<bool> closeEvent = null)
    {
        Show(ChineseCfgHelper.instance.GetString("NET_WAIT_TIP"), closeEvent);
    }
    /// <summary>
    /// The tip travels through ViewData to InitData. closeEvent is registered only when the view is
    /// found after showing.
    /// </summary>
    public static void Show(string tip, System.Func<bool> closeEvent = null)
    {
        var viewData = new ViewData();
        viewData.data = tip;
        UIManager.Instance.ShowView<UIWaiting>(ViewID.NewUIWaiting, viewData);
        var view = UIManager.Instance.GetView(ViewID.NewUIWaiting) as UIWaiting;

        if (view && closeEvent != null)
            view.RegisterReturnLogic(closeEvent);
    }


    protected override void InitData(ViewData viewData)
    {
        SetTip((string)viewData.data);
    }
    private Transform mValve;
    protected void ActiveView()
    {
        EnableView(true);
    }
    protected override void OnBindViewElements()
    {
        // Both lookups assume a Valve child with a Tips child holding a UILabel, which SetTip
        // writes to.
        mValve = transform.Find("Valve");
        mTip = transform.Find("Valve/Tips").GetComponent<UILabel>();
    }
    private UILabel mTip;
    private UISprite mViewBg;
    /// <summary>
    /// Each element is checked before use, since the background sprite may not have been found.
    /// </summary>
    public void EnableView(bool value)
    {
        if (mValve)
        {
            mValve.gameObject.SetActive(value);
        }
        if (mViewBg)
        {
            if (value)
            {
                mViewBg.spriteName = UIManager.Instance.MaskName;
            }
            else
            {
                mViewBg.spriteName = "1";
            }
        }
    }
    /// <summary>
    /// Caches the background sprite once, hides the overlay and replaces any earlier scheduled
    /// activation with one that fires after mDelayShowTime. Waits shorter than 0.3 s therefore
    /// never show the spinner. The stored cancel action lets Close, hide and destroy stop it.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        if (!mViewBg)
        {
            var viewBgObj = transform.Find("ViewBg");
            if (viewBgObj)
                mViewBg = viewBgObj.GetComponentInChildren<UISprite>();
        }
        EnableView(false);
        cancelActiveView = cancelActiveView.DoOnceNull();
        cancelActiveView = AsynUITask.Run(this, mDelayShowTime, this.ActiveView);
    }
    Action cancelActiveView;
    /// <summary>
    /// Cancels the pending activation so a hidden view does not become visible again.
    /// </summary>
    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        cancelActiveView = cancelActiveView.DoOnceNull();
    }
    /// <summary>
    /// Cancels the pending activation so it cannot run on a destroyed view.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        cancelActiveView = cancelActiveView.DoOnceNull();
    }
    /// <summary>
    /// Standalone pop-up whose background collider has no event attached.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.ShowMode = UIViewShowMode.ExtenalStandalone;
        this.ViewType = UIViewType.PopUp;
        this.ColliderMode = UIViewColliderMode.WithBg;
        this.ColliderEvent = null;
    }
    static float mStartTime;
    void SetTip(string tip)
    {
        mTip.text = tip;
    }
}
