#region Header
/**
 * 名称：启动成功命令
 
 * 日期：2015.11.19
 * 描述：
 **/
#endregion

using GameFramework;
using MultiTasks;


public class StartUpSuccessCommand : ControllerCommand
{
    public StartUpSuccessCommand()
    { }

    public override void Execute(IMessage message)
    {
        // The runtime commands are registered before the startup pair is removed, so their message
        // names are handled from this point on.
        RegistStartUpCommand();

        // Both outcome commands are dropped, so a startup result is handled only once.
        AppFacade.Instance.RemoveCommand("GameStartUpSuccess");
        AppFacade.Instance.RemoveCommand("GameStartUpFail");

        // The UI manager is registered under the name ViewManager, not UIManager.
        AppFacade.Instance.AddManager<AssetManager>("AssetManager");
        AppFacade.Instance.AddManager<UIManager>("ViewManager");
        DeviceInfo.InitDeviceInfo();
        DeviceInfo.DisablePortrait();
        UIThreadEventMgr.InitInUIThread();

        // The resource update check runs last, after the managers, device info and the UI thread
        // events are set up.
        ResourceUpdateManager.Instance.Check();
    }

    private void RegistStartUpCommand()
    {
        // Maps facade message names to command types. For example, NetworkEvent goes to
        // SocketCommand and PauseGame goes to AppPauseEventCommand.
        AppFacade.Instance.RegisterCommand("NetworkEvent", typeof(SocketCommand));
        AppFacade.Instance.RegisterCommand("ShowMessage", typeof(MessageNoticeCommand));
        AppFacade.Instance.RegisterCommand("ShowFloatTips", typeof(FloatNoticeCommnad));
        AppFacade.Instance.RegisterCommand("UIWaiting", typeof(UIWaitCommnad));
        AppFacade.Instance.RegisterCommand("SendMessageFail", typeof(SendMessageFailCommand));
        AppFacade.Instance.RegisterCommand("UIViewRecovered", typeof(UIRecoverFinishCommand));
        AppFacade.Instance.RegisterCommand("PauseGame", typeof(AppPauseEventCommand));
    }
}
