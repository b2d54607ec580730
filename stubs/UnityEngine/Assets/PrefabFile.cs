// Part of the Unity engine stand-in (the Unity engine is not on this machine): reads a prefab that the project
// holds in its plainest form, a Unity YAML file whose documents name the root object's components
// (`--- !u!95 &2` then `Animator:`); the prefab loads as a blank object carrying those components (a collider's
// m_IsTrigger, a box's m_Size and m_Center, a behaviour's m_Enabled and an object's m_IsActive are read); later
// GameObject documents are the root's children, by name or path, and the component documents after one are that
// child's, which carries only those (an array of asset references gets blank assets; plain numbers, flags and enums
// are read into the component's fields by name).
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
            string text = Encoding.UTF8.GetString(data);
            MatchCollection docs = s_Document.Matches(text);
            bool rootSeen = false;
            GameObject target = go;
            for (int i = 0; i < docs.Count; i++)
            {
                Match m = docs[i];
                string typeName = m.Groups[1].Value;
                string body = text.Substring(m.Index + m.Length, (i + 1 < docs.Count ? docs[i + 1].Index : text.Length) - m.Index - m.Length);
                if (typeName == "GameObject")
                {
                    // The first object is the root; each later one a child of the root, by its m_Name.
                    if (rootSeen)
                    {
                        Match childName = Regex.Match(body, @"m_Name:\s*(.+)");
                        if (childName.Success) target = Child(go, childName.Groups[1].Value.Trim());
                    }
                    rootSeen = true;
                    // An object saved switched off (m_IsActive: 0) starts inactive.
                    if (Regex.IsMatch(body, @"m_IsActive:\s*0\s*$", RegexOptions.Multiline)) target.SetActive(false);
                    continue;
                }
                if (typeName == "Transform" || typeName == "Prefab") continue;
                Type type = FindComponent(typeName);
                if (type == null) throw new ArgumentException("Prefab " + name + ": no component " + typeName);
                Component c = target.GetComponent(type) ?? target.AddComponent(type);
                ReadObjectArrays(c, body);
                ReadValues(c, body);
                // A behaviour saved switched off (m_Enabled: 0) starts disabled.
                Behaviour behaviour = c as Behaviour;
                if (behaviour != null && Regex.IsMatch(body, @"m_Enabled:\s*0\s*$", RegexOptions.Multiline)) behaviour.enabled = false;
                // The collider's trigger flag and a box's size and centre, as the document gives them.
                Collider col = c as Collider;
                if (col != null && Regex.IsMatch(body, @"m_IsTrigger:\s*1")) col.isTrigger = true;
                BoxCollider box = c as BoxCollider;
                if (box != null)
                {
                    Vector3 v;
                    if (ReadVector(body, "m_Size", out v)) box.size = v;
                    if (ReadVector(body, "m_Center", out v)) box.center = v;
                }
            }
            return go;
        }

        /// <summary>
        /// The child at a path under the root ("a/b/c"): the levels above it as a lookup finds or makes them; the
        /// documented object itself, where missing, made as an object of the prefab that carries only the components
        /// documented for it (a lookup under it still makes blank children, as under the prefab's root).
        /// </summary>
        static GameObject Child(GameObject root, string path)
        {
            Transform t = root.transform;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                Transform next = null;
                if (i < parts.Length - 1) next = t.Find(parts[i]);
                else foreach (Transform c in t) if (c.name == parts[i]) { next = c; break; }
                if (next == null)
                {
                    GameObject made = GameObject.CreatePlaceholder(parts[i]);
                    made.transform.SetParent(t, false);
                    if (t.gameObject.InAsset) GameObject.MarkAsset(made);
                    next = made.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        /// <summary>A component's plain serialized values (`cellWidth: 100`, `maxPerLine: 3`): numbers, flags and enums, by field name.</summary>
        static void ReadValues(Component c, string body)
        {
            System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
            foreach (Match m in Regex.Matches(body, @"^\s*(\w+):\s*(-?[\d.]+)\s*$", RegexOptions.Multiline))
            {
                System.Reflection.FieldInfo f = c.GetType().GetField(m.Groups[1].Value);
                if (f == null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(float)) f.SetValue(c, float.Parse(m.Groups[2].Value, inv));
                else if (ft == typeof(int)) f.SetValue(c, int.Parse(m.Groups[2].Value, inv));
                else if (ft == typeof(bool)) f.SetValue(c, m.Groups[2].Value != "0");
                else if (ft.IsEnum) f.SetValue(c, Enum.ToObject(ft, int.Parse(m.Groups[2].Value, inv)));
            }
        }

        /// <summary>
        /// A component's array of asset references (`frames:` then `- {fileID: ...}` lines): as many
        /// blank assets of the array's element type, as for an asset the project does not hold.
        /// </summary>
        static void ReadObjectArrays(Component c, string body)
        {
            foreach (Match m in Regex.Matches(body, @"^\s*(\w+):\s*\r?\n((?:\s*-\s*\{fileID:[^}]*\}\s*\r?\n?)+)", RegexOptions.Multiline))
            {
                System.Reflection.FieldInfo f = c.GetType().GetField(m.Groups[1].Value);
                if (f == null || !f.FieldType.IsArray || !typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) continue;
                int n = Regex.Matches(m.Groups[2].Value, @"\{fileID:").Count;
                Array items = Array.CreateInstance(f.FieldType.GetElementType(), n);
                for (int i = 0; i < n; i++) items.SetValue(AssetStore.Placeholder(f.Name + i, f.FieldType.GetElementType()), i);
                f.SetValue(c, items);
            }
        }

        static bool ReadVector(string body, string key, out Vector3 v)
        {
            Match m = Regex.Match(body, key + @":\s*\{x:\s*([-\d.]+),\s*y:\s*([-\d.]+),\s*z:\s*([-\d.]+)\}");
            v = Vector3.zero;
            if (!m.Success) return false;
            System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
            v = new Vector3(float.Parse(m.Groups[1].Value, inv), float.Parse(m.Groups[2].Value, inv), float.Parse(m.Groups[3].Value, inv));
            return true;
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
