// Stand-in for UnityEngine.AssetBundleRequest (the Unity engine is not on this machine): an asset bundle's
// asynchronous load, done on the next frame.
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_Asset;
        internal AssetBundleRequest(Object asset) { m_Asset = asset; }
        public Object asset { get { return m_Asset; } }
    }
}
