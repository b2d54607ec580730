#region Header
/**
 * 名称：消息提示命令
 
 * 日期：2015.11.19
 * 描述：
 **/
#endregion

using GameFramework;

public class MessageNoticeCommand : ControllerCommand
{
    public MessageNoticeCommand()
    { }

    public override void Execute(IMessage message)
    {
        // Shows the body text in a message box with one OK button. Both callback arguments are
        // null. A body that is not a string becomes null.
        UIMsgBox.Show(message.Body as string, AppConst.ClickOK, eMsgBoxType.MB_OK, (UIMsgBox.FuncDelegate)null, (System.Action)null);
    }
}
