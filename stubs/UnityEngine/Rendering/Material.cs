// Stand-in for UnityEngine.Material (the Unity engine is not on this machine): a shader and its property values,
// kept and read back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<int, object> m_Values = new Dictionary<int, object>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : string.Empty; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            m_Values = new Dictionary<int, object>(source.m_Values);
        }
        internal Material() { }

        internal override Object CloneObject()
        {
            Material m = (Material)base.CloneObject();
            m.m_Values = new Dictionary<int, object>(m_Values);
            return m;
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get; set; } = new string[0];
        public int passCount { get { return 1; } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        void Set(int id, object v) { m_Values[id] = v; }
        T Get<T>(int id, T fallback) { object v; return m_Values.TryGetValue(id, out v) && v is T ? (T)v : fallback; }

        /// <summary>True for a property that was given a value or that the shader's usual properties hold.</summary>
        public bool HasProperty(string propertyName) { return HasProperty(Shader.PropertyToID(propertyName)); }
        public bool HasProperty(int nameID) { return m_Values.ContainsKey(nameID) || nameID == Shader.PropertyToID("_Color") || nameID == Shader.PropertyToID("_MainTex"); }

        public void SetFloat(string name, float value) { Set(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { Set(nameID, value); }
        public float GetFloat(string name) { return Get(Shader.PropertyToID(name), 0f); }
        public float GetFloat(int nameID) { return Get(nameID, 0f); }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetColor(string name, Color value) { Set(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { Set(nameID, value); }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        public Color GetColor(int nameID) { return Get(nameID, nameID == Shader.PropertyToID("_Color") ? Color.white : new Color(0, 0, 0, 0)); }
        public void SetVector(string name, Vector4 value) { Set(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { Set(nameID, value); }
        public Vector4 GetVector(string name) { return Get(Shader.PropertyToID(name), new Vector4(0, 0, 0, 0)); }
        public void SetTexture(string name, Texture value) { Set(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { Set(nameID, value); }
        public Texture GetTexture(string name) { return GetTexture(Shader.PropertyToID(name)); }
        public Texture GetTexture(int nameID) { return Get<Texture>(nameID, null); }
        public void SetTextureOffset(string name, Vector2 value) { Set(Shader.PropertyToID(name + "_ST.offset"), value); }
        public Vector2 GetTextureOffset(string name) { return Get(Shader.PropertyToID(name + "_ST.offset"), new Vector2(0, 0)); }
        public void SetTextureScale(string name, Vector2 value) { Set(Shader.PropertyToID(name + "_ST.scale"), value); }
        public Vector2 GetTextureScale(string name) { return Get(Shader.PropertyToID(name + "_ST.scale"), new Vector2(1, 1)); }

        public void EnableKeyword(string keyword)
        {
            List<string> k = new List<string>(shaderKeywords);
            if (!k.Contains(keyword)) k.Add(keyword);
            shaderKeywords = k.ToArray();
        }
        public void DisableKeyword(string keyword)
        {
            List<string> k = new List<string>(shaderKeywords);
            k.Remove(keyword);
            shaderKeywords = k.ToArray();
        }
        public bool IsKeywordEnabled(string keyword) { return System.Array.IndexOf(shaderKeywords, keyword) >= 0; }
        public void CopyPropertiesFromMaterial(Material mat) { if (mat != null) m_Values = new Dictionary<int, object>(mat.m_Values); }
        public bool SetPass(int pass) { return true; }
    }
}
