// Stand-in for UnityEngine.Material (the Unity engine is not on this machine): a shader and its property values,
// kept and read back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : string.Empty; }
        /// <summary>A copy of another material, as a renderer's own material is made.</summary>
        internal Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            m_Values = new Dictionary<int, object>(source.m_Values);
        }

        internal override Object CloneObject()
        {
            Material m = (Material)base.CloneObject();
            m.m_Values = new Dictionary<int, object>(m_Values);
            return m;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        void Set(int id, object v) { m_Values[id] = v; }
        T Get<T>(string name, T fallback) { object v; return m_Values.TryGetValue(Shader.PropertyToID(name), out v) && v is T ? (T)v : fallback; }

        /// <summary>True for a property that was given a value or that the shader's usual properties hold.</summary>
        public bool HasProperty(string propertyName) { return m_Values.ContainsKey(Shader.PropertyToID(propertyName)) || propertyName == "_Color" || propertyName == "_MainTex"; }

        public void SetFloat(string name, float value) { Set(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { Set(nameID, value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetColor(string name, Color value) { Set(Shader.PropertyToID(name), value); }
        public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : new Color(0, 0, 0, 0)); }
        public void SetVector(string name, Vector4 value) { Set(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { Set(nameID, value); }
        public void SetTexture(string name, Texture value) { Set(Shader.PropertyToID(name), value); }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTextureOffset(string name, Vector2 value) { Set(Shader.PropertyToID(name + "_ST.offset"), value); }
        public void SetTextureScale(string name, Vector2 value) { Set(Shader.PropertyToID(name + "_ST.scale"), value); }
    }
}
