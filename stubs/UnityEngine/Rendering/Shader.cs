// Stand-in for UnityEngine.Shader (the Unity engine is not on this machine): shaders by name (nothing is
// compiled or drawn), property ids, and global values kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        static readonly Dictionary<int, object> s_Globals = new Dictionary<int, object>();

        Shader() { }

        /// <summary>The shader of that name; the stand-in holds every name that is asked for.</summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s) || !s) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1;
            return id;
        }

        public bool isSupported { get { return true; } }

        public static void SetGlobalColor(string name, Color value) { s_Globals[PropertyToID(name)] = value; }
    }
}
