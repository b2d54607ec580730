// Stand-in for UnityEngine.AnimatorStateInfo (the Unity engine is not on this machine): the state a layer is in.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly int m_Hash;
        readonly int m_FullHash;
        readonly float m_Normalized;
        readonly float m_Length;
        readonly float m_Speed;

        internal AnimatorStateInfo(int hash, int fullHash, float normalizedTime, float length, float speed)
        {
            m_Hash = hash; m_FullHash = fullHash; m_Normalized = normalizedTime; m_Length = length; m_Speed = speed;
        }

        /// <summary>The state's name, or its path under the layer ("Base Layer.Name").</summary>
        public bool IsName(string name) { int h = Animator.StringToHash(name); return m_Hash != 0 && (h == m_Hash || h == m_FullHash); }
        public float normalizedTime { get { return m_Normalized; } }
        public float length { get { return m_Length; } }
        /// <summary>No clip in the stand-in is marked as looping, so a state plays once.</summary>
        public bool loop { get { return false; } }
    }
}
