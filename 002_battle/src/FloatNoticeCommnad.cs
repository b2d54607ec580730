#region Header
/**
 * 名称：浮动通知
 
 * 日期：2015.11.26
 * 描述：
 **/
#endregion

using GameFramework;

public class FloatNoticeCommnad : ControllerCommand
{
    public FloatNoticeCommnad()
    { }

    public override void Execute(IMessage message)
    {
        // The body is cast with as, so a body that is not a string reaches ShowText as null.
        UIMsgTips.ShowText(message.Body as string);
    }
}
