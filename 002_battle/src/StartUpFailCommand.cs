#region Header
/**
 * 名称：启动失败命令
 
 * 日期：2015.11.19
 * 描述：
 **/
#endregion

using GameFramework;

public class StartUpFailCommand : ControllerCommand
{
    public StartUpFailCommand()
    { }

    public override void Execute(IMessage message)
    {
        // Unregisters both startup outcome commands so that neither runs again. Nothing else is
        // set up on failure.
        AppFacade.Instance.RemoveCommand("GameStartUpSuccess");
        AppFacade.Instance.RemoveCommand("GameStartUpFail");
    }
}
