#region Header
/**
 * 名称：UI等待命令
 
 * 日期：2015.11.19
 * 描述：
 **/
#endregion

using GameFramework;

public class UIWaitCommnad : ControllerCommand
{
    public UIWaitCommnad()
    { }

    public override void Execute(IMessage message)
    {
        // The body must be a boxed int. A value of 0 closes the waiting indicator, and any other
        // value shows it with a null Func<bool>.
        int waitType = (int)message.Body;
        if (waitType == 0)
            UIWaiting.Close();
        else
            UIWaiting.Show((System.Func<bool>)null);
    }
}
