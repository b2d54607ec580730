// Stand-in for UnityEngine.AnimatorClipInfo (the Unity engine is not on this machine): a clip a layer plays.
namespace UnityEngine
{
    public struct AnimatorClipInfo
    {
        readonly AnimationClip m_Clip;
        readonly float m_Weight;
        internal AnimatorClipInfo(AnimationClip clip, float weight) { m_Clip = clip; m_Weight = weight; }
        public AnimationClip clip { get { return m_Clip; } }
    }
}
