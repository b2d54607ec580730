// Stand-in for UnityEngine.NetworkReachability (the Unity engine is not on this machine).
namespace UnityEngine
{
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
}
