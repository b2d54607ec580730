/*
 * Handles the pause and resume message. On pause it does nothing. On resume it asks for a
 * reconnect if the player is logged in but the network is not connected.
 */
using GameFramework;
/// <summary>
/// 暂停活恢复游戏事件
/// </summary>
public class AppPauseEventCommand : ControllerCommand
{
    public AppPauseEventCommand()
    {

    }

    public override void Execute(IMessage message)
    {
        base.Execute(message);

        bool isPause = (bool)message.Body;
        if (isPause)
        {
            return;
        }
        else
        {
            if (SDKMgr.GetInstance().LoginGame && !NetworkManager.Instance.IsConnect())
            {
                NetworkConnectorMgr.instance.LauchReConnectEvent();
            }
        }
    }
}
