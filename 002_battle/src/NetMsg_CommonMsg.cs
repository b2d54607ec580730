/*
 * Shows server-pushed general messages received on pushMsg. Type 1 becomes an OK message box, type
 * 2 a tip, and any other type is ignored. Tips show only between the main view appearing and
 * logout, tracked through two UI events registered in Init; outside that window they are logged as
 * warnings.
 */
using CommonMsg;
using UIEventSystem;

public class NetMsg_CommonMsg
{
    private const int TYPE_MSGBOX = 1;

    private const int TYPE_MSGTIPS = 2;

    /// <summary>
    /// Set to true on BeforeShowMainView and to false on OnLogout; it starts out false.
    /// </summary>
    private static bool mainSceneShown;

    static NetMsg_CommonMsg()
    {
    }

    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.pushMsg, onCommonMessageData);
        UIEventMgr.Register(MainScene.MainSceneEvent.BeforeShowMainView.ToString(), (arg1, arg2) => mainSceneShown = true);
        UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (arg1, arg2) => mainSceneShown = false);
    }

    public static void onCommonMessageData(int nMsgId, byte[] MsgData)
    {
        var rsp = ProtobufHelper.DeSerialize<CommonMsgResponse>(MsgData);

        switch (rsp.type)
        {
            case TYPE_MSGBOX:
                UIMsgBox.Show(rsp.message, "!@#$%^&*()", eMsgBoxType.MB_OK, null, null);
                break;
            case TYPE_MSGTIPS:
                // A tip arriving while mainSceneShown is false goes only to the warning log.
                if (mainSceneShown)
                {
                    UIMsgTips.Show(rsp.message);
                }
                else
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "conceal server sent tips:{0}", rsp.message);
                }
                break;
            default:
                break;
        }
    }
}
