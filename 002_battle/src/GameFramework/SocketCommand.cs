#region Header
/**
 * 名称：网络通信命令
 
 * 日期：2015.11.19
 * 描述：
 **/
#endregion

namespace GameFramework
{
    public class SocketCommand : ControllerCommand
    {
        public SocketCommand()
        { }

        public override void Execute(IMessage message)
        {
            // Messages whose body is not a NetworkEvent are ignored.
            NetworkEvent networkEvent = message.Body as NetworkEvent;
            if (networkEvent == null)
                return;

            // The Lua Network.OnSocket handler is called with the event type before any of the C#
            // handling below.
            LuaUtil.CallMethod("Network", "OnSocket", networkEvent.ProtocalType);
            switch (networkEvent.ProtocalType)
            {
                // On a successful connect, the optional success callback runs first, then
                // NetworkManager checks the last connection attempt.
                case NetWorkEventType.NETISCONNECT:
                    if (networkEvent.ConnectSuccessEvent != null)
                    {
                        networkEvent.ConnectSuccessEvent();
                    }

                    NetworkManager.Instance.CheckLastConnect();
                    break;
                case NetWorkEventType.NETISNOTCONNECT:

                    if (networkEvent.ConnectErrorEvent != null)
                    {
                        networkEvent.ConnectErrorEvent();
                    }

                    NetworkManager.Instance.CheckLastConnect();
                    break;

                // Handled the same way as NETISNOTCONNECT: the optional error callback runs, then
                // CheckLastConnect.
                case NetWorkEventType.NETSTARTCONNECT:
                    if (networkEvent.ConnectErrorEvent != null)
                    {
                        networkEvent.ConnectErrorEvent();
                    }

                    NetworkManager.Instance.CheckLastConnect();
                    break;
                // Disconnects and socket exceptions become separate facade commands sent with a
                // null body, so their handlers receive no event data.
                case NetWorkEventType.NETDISCONNECT:
                    AppFacade.Instance.SendMessageCommand("SocketDisconnect", null);
                    break;
                case NetWorkEventType.NETSOCKETEXCEPTION:
                    AppFacade.Instance.SendMessageCommand("SocketException", null);
                    break;
                case NetWorkEventType.NETDATARECEIVED:
                    // Received data is handed to NetworkAgent. Any event type not listed here only
                    // gets the Lua call above.
                    NetworkAgent.OnReceiveNetworkData(networkEvent.ReceiveData);
                    break;
            }
        }
    }
}
