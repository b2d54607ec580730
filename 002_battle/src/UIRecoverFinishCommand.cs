/*
 * Runs after the UI has been recovered. If the boxed int in the body is the MainCity scene,
 * pending team battle tip messages are checked and shown.
 */
using GameFramework;
/// <summary>
/// UI层资源数据重新更新完成，想做些事情可以在这里处理
/// </summary>
public class UIRecoverFinishCommand : ControllerCommand
{
    public UIRecoverFinishCommand()
    {

    }

    public override void Execute(IMessage message)
    {
        GameSceneType type = (GameSceneType)(int)message.Body;
        if (type == GameSceneType.MainCity)
        {
            TeamBattleTipMessages.Instance.CheckAndShowMessage();
        }

    }
}
