// Stand-in for UnityEngine.Animation (the Unity engine is not on this machine): the legacy animation
// component. Nothing is animated: Play records the playing clip until Stop or its length has passed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string m_Playing;
        float m_PlayStart;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] { get { return State(name); } }

        AnimationState State(string name)
        {
            if (name == null) return null;
            AnimationState s;
            if (!m_States.TryGetValue(name, out s) && clip != null && clip.name == name) m_States[name] = s = new AnimationState(name, clip);
            return s;
        }

        public void AddClip(AnimationClip c, string newName) { if (c != null) m_States[newName] = new AnimationState(newName, c); }
        public int GetClipCount() { return m_States.Count; }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationState s = State(animation);
            if (s == null) return false;
            m_Playing = animation; m_PlayStart = Time.time; s.enabled = true; s.time = 0f;
            return true;
        }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { m_Playing = null; foreach (AnimationState s in m_States.Values) s.enabled = false; }
        public void Stop(string name) { if (m_Playing == name) Stop(); }
        public void Rewind() { m_PlayStart = Time.time; }
        public void Sample() { }

        public bool isPlaying { get { return m_Playing != null && IsPlaying(m_Playing); } }
        public bool IsPlaying(string name)
        {
            if (name == null || m_Playing != name) return false;
            AnimationState s = State(name);
            WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
            return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || Time.time - m_PlayStart < s.length / (s.speed == 0 ? 1 : s.speed);
        }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }

        internal override Component CloneComponent()
        {
            Animation a = (Animation)base.CloneComponent();
            a.m_States = new Dictionary<string, AnimationState>();
            a.m_Playing = null;
            return a;
        }
    }
}
