/*
 * On execution, raises the guidance failed-network-request event by its name, with no payload.
 */
using UIEventSystem;
using GameFramework;

    public class SendMessageFailCommand : ControllerCommand
    {
        public override void Execute(IMessage message)
        {
            UIEventMgr.Raise(GuidanceImpl.SpecialEvent.FailNetworkRequest.ToString(), null);
        }
    }
