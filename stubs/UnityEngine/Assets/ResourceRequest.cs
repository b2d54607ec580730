// Stand-in for UnityEngine.ResourceRequest (the Unity engine is not on this machine): Resources.LoadAsync's
// operation, done on the next frame.
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        readonly Object m_Asset;
        internal ResourceRequest(Object asset) { m_Asset = asset; }
        public Object asset { get { return m_Asset; } }
    }
}
