// Stand-in for UnityEngine.NetworkPlayer (the Unity engine is not on this machine): this machine on the network.
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
    public struct NetworkPlayer
    {
        /// <summary>This machine's first IPv4 address other than loopback, else 127.0.0.1.</summary>
        public string ipAddress
        {
            get
            {
                try
                {
                    foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
                        if (a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)) return a.ToString();
                }
                catch (SocketException) { }
                return "127.0.0.1";
            }
        }
    }
}
