/*
 * Static entry points for C# code to send protobuf requests through NetworkTaskMgr. SendMessage
 * draws a new sequence id, shows the waiting indicator unless inBackGround is true, and registers
 * a task with true as the final argument. SendMessageWithoutRetry passes false there and shows
 * nothing. The empty and single-message methods forward the call and return no task.
 */
using System;
using GameFramework;

public class RequestSender
{
    public RequestSender()
    {
    }

    public static BaseTask SendMessage<T,U>(MsgDef.Command cmd, T protoBuff, Action<int, int, U> responseSuccessCallback, Action<int, string> responseFailCallback = null, bool inBackGround = false)
    {
        int seqId = NetworkTaskMgr.Instance.GenerateSequenceId();
        BaseTask task = SendMessage<T, U>(cmd, seqId, protoBuff, responseSuccessCallback, responseFailCallback, inBackGround);
        return task;
    }

    public static BaseTask SendMessageWithoutRetry<T, U>(MsgDef.Command cmd, T protoBuff, Action<int, int, U> responseSuccessCallback, Action<int, string> responseFailCallback = null)
    {
        int seqId = NetworkTaskMgr.Instance.GenerateSequenceId();
        return NetworkTaskMgr.Instance.SendMessage<T, U>(cmd, seqId, protoBuff, responseSuccessCallback, responseFailCallback, false);
    }

    private static BaseTask SendMessage<T, U>(MsgDef.Command cmd, int seqId, T protoBuff, Action<int, int, U> responseSuccessCallback, Action<int, string> responseFailCallback, bool inBackGround)
    {
        if (!inBackGround)
        {
            // The indicator appears before sending, and HandleRecieveData closes it when the
            // response for any pending task arrives.
            UIWaiting.Show();
        }
        BaseTask task = NetworkTaskMgr.Instance.SendMessage(cmd, seqId, protoBuff, responseSuccessCallback, responseFailCallback, true);
        return task;
    }

    public static void SendEmptyMessage(MsgDef.Command cmd)
    {
        NetworkTaskMgr.Instance.SendEmptyMessage(cmd);
    }

    public static void SendSingleMessage<T>(MsgDef.Command cmd,T protoBuff)
    {
        NetworkTaskMgr.Instance.SendSingleMessage<T>(cmd, protoBuff);
    }

    /// <summary>
    /// Sequence ids come from the same NetworkTaskMgr source that SendMessage uses.
    /// </summary>
    public static int GenerateSequenceId()
    {
        return NetworkTaskMgr.Instance.GenerateSequenceId();
    }
}
