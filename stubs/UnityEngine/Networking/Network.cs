// Stand-in for UnityEngine.Network (the Unity engine is not on this machine): the local player's address.
namespace UnityEngine
{
    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }
}
