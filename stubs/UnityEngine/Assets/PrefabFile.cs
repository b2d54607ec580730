// Part of the Unity engine stand-in (the Unity engine is not on this machine): reads a prefab that the project
// holds in its plainest form, a Unity YAML file whose documents name the root object's components
// (`--- !u!95 &2` then `Animator:`); the prefab loads as a blank object carrying those components.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    internal static class PrefabFile
    {
        static readonly Regex s_Document = new Regex(@"^---\s*!u!\d+\s*&\S+\s*\r?\n([A-Za-z_][\w.]*):", RegexOptions.Multiline);

        /// <summary>The prefab as a blank asset object of its name with the components its documents name.</summary>
        internal static GameObject Read(string name, byte[] data)
        {
            GameObject go = AssetStore.AsAsset(GameObject.CreatePlaceholder(name));
            foreach (Match m in s_Document.Matches(Encoding.UTF8.GetString(data)))
            {
                string typeName = m.Groups[1].Value;
                if (typeName == "GameObject" || typeName == "Transform" || typeName == "Prefab") continue;
                Type type = FindComponent(typeName);
                if (type == null) throw new ArgumentException("Prefab " + name + ": no component " + typeName);
                if (go.GetComponent(type) == null) go.AddComponent(type);
            }
            return go;
        }

        static Type FindComponent(string typeName)
        {
            Type t = typeof(GameObject).Assembly.GetType("UnityEngine." + typeName) ?? typeof(GameObject).Assembly.GetType(typeName);
            if (t != null) return t;
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(typeName);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }
    }
}
