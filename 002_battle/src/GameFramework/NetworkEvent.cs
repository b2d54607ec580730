/*
 * Holds one network event's protocol type, received bytes and connect callbacks.
 */
namespace GameFramework {
    public class NetworkEvent {
        public int ProtocalType;
        public ByteBuffer ReceiveData;
        public System.Action ConnectSuccessEvent;
        public System.Action ConnectErrorEvent;
    }
}
