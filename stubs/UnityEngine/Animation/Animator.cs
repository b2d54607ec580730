// Stand-in for UnityEngine.Animator (the Unity engine is not on this machine). No pose is animated: Play and
// CrossFade record the state that each layer is in, the parameters keep their values, and a state's
// normalized time runs with the clock at the animator's speed over its clip's length (one second for a
// state the controller holds no clip for).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        class LayerState { public string Name; public int Hash; public float Start; public float StartNormalized; public float Manual; }

        Dictionary<int, LayerState> m_Layers = new Dictionary<int, LayerState>();
        Dictionary<int, object> m_Parameters = new Dictionary<int, object>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public int layerCount { get { return 1; } }

        public static int StringToHash(string name) { return name == null ? 0 : FnvHash(name); }
        static int FnvHash(string s)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in s) { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, StringToHash(stateName), layer, normalizedTime); }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, float.NegativeInfinity); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }

        void Enter(string name, int hash, int layer, float normalizedTime)
        {
            if (layer < 0) layer = 0;
            LayerState s;
            bool same = m_Layers.TryGetValue(layer, out s) && s.Hash == hash;
            // As in the engine, playing the state a layer is already in keeps its time unless a time is given.
            if (same && float.IsNegativeInfinity(normalizedTime)) return;
            m_Layers[layer] = new LayerState
            {
                Name = name, Hash = hash, Start = Time.time,
                StartNormalized = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime
            };
        }

        /// <summary>Moves the animator on by that much time, as the engine's manual update does.</summary>
        public void Update(float deltaTime) { foreach (LayerState s in m_Layers.Values) s.Manual += deltaTime; }

        float ClipLength(string stateName)
        {
            if (stateName != null && runtimeAnimatorController != null)
                foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                    if (c != null && c.name == stateName && c.length > 0) return c.length;
            return 1f;
        }

        /// <summary>A layer holds a state for each clip of its controller.</summary>
        public bool HasState(int layer, int stateID)
        {
            if (layer < 0 || layer >= layerCount || runtimeAnimatorController == null) return false;
            foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                if (c != null && StringToHash(c.name) == stateID) return true;
            return false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            LayerState s;
            if (!m_Layers.TryGetValue(layerIndex, out s)) return new AnimatorStateInfo(0, 0, 0f, 1f, speed);
            float length = ClipLength(s.Name);
            float elapsed = (Time.time - s.Start) * speed + s.Manual;
            return new AnimatorStateInfo(s.Hash, StringToHash("Base Layer." + s.Name), s.StartNormalized + elapsed / length, length, speed);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            LayerState s;
            if (!m_Layers.TryGetValue(layerIndex, out s)) return new AnimatorClipInfo[0];
            if (runtimeAnimatorController != null)
                foreach (AnimationClip c in runtimeAnimatorController.animationClips)
                    if (c != null && (c.name == s.Name || StringToHash(c.name) == s.Hash)) return new[] { new AnimatorClipInfo(c, 1f) };
            // A played state whose clip the project does not hold: a blank clip of the state's name, one second long.
            return new[] { new AnimatorClipInfo(new AnimationClip { name = s.Name, length = ClipLength(s.Name) }, 1f) };
        }

        T Get<T>(int id) { object v; return m_Parameters.TryGetValue(id, out v) && v is T ? (T)v : default(T); }
        public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        /// <summary>A trigger stays set: no state machine consumes it in the stand-in.</summary>
        public void SetTrigger(string name) { m_Parameters[StringToHash(name)] = true; }

        internal override Component CloneComponent()
        {
            Animator a = (Animator)base.CloneComponent();
            a.m_Layers = new Dictionary<int, LayerState>();
            a.m_Parameters = new Dictionary<int, object>(m_Parameters);
            return a;
        }
    }
}
