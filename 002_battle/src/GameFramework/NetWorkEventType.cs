namespace GameFramework
{
    /// <summary>
    /// The event numbers SocketClient queues through NetworkManager.AddEvent for SocketCommand.
    /// </summary>
    public static class NetWorkEventType
    {
        public const int NETISCONNECT = 101;        // connected
        public const int NETISNOTCONNECT = 102;     // connect timed out
        public const int NETSTARTCONNECT = 103;     // connect failed
        public const int NETSOCKETEXCEPTION = 104;  // socket closed by an exception
        public const int NETDISCONNECT = 105;       // socket closed
        public const int NETDATARECEIVED = 106;     // a packet arrived
    }
}
