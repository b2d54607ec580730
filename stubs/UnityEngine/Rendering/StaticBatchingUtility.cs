// Stand-in for UnityEngine.StaticBatchingUtility (the Unity engine is not on this machine): combining meshes
// for drawing; nothing is drawn, so there is nothing to combine.
namespace UnityEngine
{
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }
}
