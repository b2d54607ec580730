/*
 * Connects the raw send and receive paths to the request/response machinery. NetworkAgent.Send
 * encodes a payload with DataCoder and posts a SendMessageFail command when NetworkManager rejects
 * it. OnReceiveNetworkData decodes incoming bytes and deserializes a response envelope. Its
 * sequence id decides the route: a server push goes to MessageMonitor, and otherwise a pending
 * task in NetworkTaskMgr completes as success or failure by status code. BaseTask holds the
 * request bytes, sender ids and optional Lua callbacks, while NetworkTask<T> uses typed C#
 * callbacks that deserialize the payload as T; OnDelete releases the callbacks and the request
 * bytes.
 */
using System;
using System.Net;
using GameFramework;

/// <summary>
/// Per-send metadata; the stopwatch starts in the constructor, so elapsed time counts from when
/// this object is created.
/// </summary>
public class NetworkAttachMessage
{
    public System.Diagnostics.Stopwatch timeWatch;
    public int cmdId;
    public int seqId;

    public NetworkAttachMessage()
    {
        timeWatch = System.Diagnostics.Stopwatch.StartNew();
    }
}
public class BaseTask
{
    protected byte[] m_SendingData;
    protected NetworkAttachMessage m_AttachMsg;
    protected LuaInterface.LuaFunction m_LuaSuccessCallback;
    protected LuaInterface.LuaFunction m_LuaFailCallback;

    public BaseTask(byte[] sendData, LuaInterface.LuaFunction onSuccess, LuaInterface.LuaFunction onFail)
    {
        this.SendingData = sendData;
        this.m_LuaSuccessCallback = onSuccess;
        this.m_LuaFailCallback = onFail;
    }

    public byte[] SendingData
    {
        get
        {
            return m_SendingData;
        }
        set
        {
            m_SendingData = value;
        }
    }

    public int SenderSeqId
    {
        get; set;
    }

    public int SenderCmdId
    {
        get; set;
    }

    public bool TimeOutAndRetry
    {
        get; set;
    }
    public NetworkAttachMessage AttachMsg
    {
        get
        {
            return m_AttachMsg;
        }
    }


    public UISeqPopupExecuteEvent SenderSeqPopupEvent
    {
        get;
        set;
    }

    public void SetSenderId(int cmdId, int seqId)
    {
        this.SenderSeqId = seqId;
        this.SenderCmdId = cmdId;
    }

    /// <summary>
    /// Wraps the payload in a ByteBuffer for the Lua callback and closes it afterward; returns
    /// whether a callback handled the response.
    /// </summary>
    public virtual bool OnResponseSuccessed(int cmdId, int seqId, byte[] msgData)
    {
        if (m_LuaSuccessCallback != null)
        {
            ByteBuffer recieveBuff = new ByteBuffer();
            recieveBuff.WriteBytesWithoutLength(msgData);
            m_LuaSuccessCallback.Call(cmdId, seqId, recieveBuff);
            recieveBuff.Close();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Calls the Lua failure callback if there is one but returns false either way, unlike the
    /// success path.
    /// </summary>
    public virtual bool OnResponseFailed(int errorCode, string errorMsg)
    {
        if (m_LuaFailCallback != null)
        {
            m_LuaFailCallback.Call(errorCode, errorMsg);
        }
        return false;
    }


    /// <summary>
    /// Disposes the Lua references this task was given and clears them, so a second call finds
    /// nothing to dispose.
    /// </summary>
    public virtual void OnDelete()
    {
        if (m_LuaSuccessCallback != null)
        {
            m_LuaSuccessCallback.Dispose();
        }

        if (m_LuaFailCallback != null)
        {
            m_LuaFailCallback.Dispose();
        }
        m_SendingData = null;
        m_LuaSuccessCallback = null;
        m_LuaFailCallback = null;
    }
}

public class NetworkAgent {

    public static void Send(byte[] pBuffer, NetworkAttachMessage nattatchMsg)
    {
        if (!NetworkManager.Instance.SendMessage(DataCoder.EncodeSendingData(pBuffer), nattatchMsg))
        {//网络错误
            AppFacade.Instance.SendMessageCommand("SendMessageFail", null);
        }
    }

    //接受到数据--null或者长度
    public static void OnReceiveNetworkData(ByteBuffer recieveBuff)
    {
        byte[] sourceBuff = recieveBuff.ReadBytes();

        // The encoded size is passed along with the decoded data.
        HandleRecieveData(DataCoder.DecodeRecieveData(sourceBuff),sourceBuff.Length);
    }

    //处理数据
    private static bool HandleRecieveData(byte[] data, int originalLength)
    {
        // DecodeRecieveData returns null for a bad length, a failed gunzip or an empty payload,
        // and such packets are dropped here.
        if (data == null)
        {
            return false;
        }

        //玩家的数据,序列化为强类型
        response.Response responseMessage = ProtobufHelper.DeSerialize<response.Response>(data, data.Length);

        if (responseMessage == null)
        {
            return false;
        }

        int seqId = responseMessage.header.seqID;

        // A sequence id with no pending task is treated as a server push and dispatched by command
        // id, with no status-code handling and without closing the waiting indicator.
        if (!NetworkTaskMgr.Instance.ContainsTask(seqId))
        {//主动推送
            MessageMonitor.ExecuteMessageEvent((int)responseMessage.header.command, responseMessage.serialized_content, originalLength, data.Length);
            return true;
        }

        // Closes the waiting indicator that RequestSender shows for foreground requests.
        UIWaiting.Close();
        HttpStatusCode code = (HttpStatusCode)responseMessage.header.StatusCode;

        if (code == HttpStatusCode.OK)
        {
            // Sync data is dispatched before the task's success callback runs, so handlers see the
            // synced state first.
            synData(responseMessage, originalLength, data.Length);
            NetworkTaskMgr.Instance.OnReceiveMessageSuccess(seqId, responseMessage);
        }
        else
        {
            UnityEngine.Debug.Log(string.Format("<color=red>Receive Message Error, cmdId:{0}, seqId:{1}, code:{2}, msg:{3}</color>", responseMessage.header.command, responseMessage.header.seqID, responseMessage.header.StatusCode, responseMessage.header.ErrorMsg));
            // Status 503 also shows the server's error text as a floating tip, or a fixed default
            // message when that text is empty.
            if (code == HttpStatusCode.ServiceUnavailable)
            {
                string errmsg = responseMessage.header.ErrorMsg;
                if (string.IsNullOrEmpty(errmsg))
                {
                    errmsg = "功能暂未开放.";
                }
                AppFacade.Instance.SendMessageCommand("ShowFloatTips", errmsg);
            }
            NetworkTaskMgr.Instance.OnReceiveMessageFail(seqId, responseMessage);
        }
        return true;
    }

    private static void synData(response.Response responseMessage, int originalLength, int uncompressLength)
    {
        // Header sync bytes, when present, go to the handlers registered for the SYNC command.
        byte[] SyncSerizluzed = responseMessage.header.synData;

        if (SyncSerizluzed != null)
        {
            MessageMonitor.ExecuteMessageEvent((int)MsgDef.Command.SYNC, SyncSerizluzed, originalLength, uncompressLength);
        }
    }
}
/// <summary>
/// Passes null Lua callbacks to the base, so only the typed delegates are ever called and the base
/// OnDelete has nothing to dispose.
/// </summary>
public class NetworkTask<T> : BaseTask
{
    private Action<int, int, T> m_ResponseSuccessCallback;
    private Action<int, string> m_ResponseFailCallback;

    public NetworkTask(byte[] sendData, Action<int, int, T> successCallback, Action<int, string> failCallback) : base(sendData, null, null)
    {
        this.m_ResponseSuccessCallback = successCallback;
        this.m_ResponseFailCallback = failCallback;
    }

    public override bool OnResponseSuccessed(int cmdId, int seqId, byte[] msgData)
    {
        if (m_ResponseSuccessCallback != null)
        {
            // The payload is deserialized as T before the callback runs.
            T responseMessage = ProtobufHelper.DeSerialize<T>(msgData);
            m_ResponseSuccessCallback(cmdId, seqId, responseMessage);
            return true;
        }
        return false;
    }

    public override bool OnResponseFailed(int errorCode, string errorMsg)
    {
        if (m_ResponseFailCallback != null)
        {
            m_ResponseFailCallback(errorCode, errorMsg);
            return true;
        }
        return false;
    }

    public override void OnDelete()
    {
        base.OnDelete();
        m_ResponseSuccessCallback = null;
        m_ResponseFailCallback = null;
    }
}
