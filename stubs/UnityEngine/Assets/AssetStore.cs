// Part of the Unity engine stand-in (the Unity engine is not on this machine): reads the assets that the
// project holds under Assets/ (Resources and asset bundles) and makes blank placeholders for missing art
// and prefabs. Assets are not scene objects: they stay out of the scene's lists and survive scene loads.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    internal static class AssetStore
    {
        static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".csv", ".json", ".lua", ".xml", ".html", ".htm", ".yaml" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static bool IsText(string file)
        {
            return Array.IndexOf(s_TextExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0;
        }

        /// <summary>The file under the folder whose name without extension is the path, preferring text files for TextAsset.</summary>
        internal static string FindFile(string folder, string path, Type type)
        {
            string full = Path.Combine(folder, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            string baseName = Path.GetFileName(full);
            if (string.IsNullOrEmpty(baseName) || !Directory.Exists(dir)) return null;
            string found = null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), baseName, StringComparison.OrdinalIgnoreCase)) continue;
                if (type == typeof(TextAsset) && !IsText(f)) continue;
                if (found == null || IsText(f)) found = f;
            }
            return found;
        }

        /// <summary>Resources.Load: Assets/Resources/&lt;path&gt;.&lt;ext&gt;, the same object for the same path and type.</summary>
        internal static Object LoadResource(string path, Type type)
        {
            if (path == null) return null;
            if (type == null) type = typeof(Object);
            string key = type.FullName + "|" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached) return cached;
            string file = FindFile(Path.Combine(Application.dataPath, "Resources"), path, type);
            Object o = file != null ? FromFile(file, type) : Placeholder(Path.GetFileName(path), type);
            if (o != null) s_Cache[key] = o;
            return o;
        }

        /// <summary>An asset read from a file as the asked type: text, a picture, or a blank of the type for what is not read.</summary>
        internal static Object FromFile(string file, Type type)
        {
            return FromBytes(Path.GetFileName(file), File.ReadAllBytes(file), type);
        }

        internal static Object FromBytes(string fileName, byte[] data, Type type)
        {
            if (type == null) type = typeof(Object);
            string name = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if ((type == typeof(Object) || type == typeof(TextAsset)) && IsText(fileName))
                return new TextAsset(data) { name = name };
            if (type == typeof(TextAsset)) return null;
            if ((ext == ".png" || ext == ".jpg" || ext == ".jpeg") && (type == typeof(Object) || type.IsAssignableFrom(typeof(Texture2D)) || type == typeof(Sprite)))
            {
                Texture2D tex = new Texture2D(2, 2) { name = name };
                tex.LoadImage(data);
                if (type == typeof(Sprite)) return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                return tex;
            }
            // A prefab in Unity's YAML form names its root's components (PrefabFile); otherwise, in its plainest
            // form, the lines after the first name the child paths that the code finds.
            if (ext == ".prefab" && (type == typeof(Object) || type == typeof(GameObject)) && System.Text.Encoding.UTF8.GetString(data).Contains("--- !u!"))
                return PrefabFile.Read(name, data);
            // A sound file is an audio clip, whatever type it is asked as.
            if ((ext == ".mp3" || ext == ".ogg" || ext == ".wav") && (type == typeof(Object) || type == typeof(AudioClip))) return Placeholder(name, typeof(AudioClip));
            Object o = Placeholder(name, type == typeof(Object) ? typeof(GameObject) : type);
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (ext == ".prefab" && go != null)
            {
                // A view's prefab in its plainest form: the lines after the first name the child paths that the
                // view's code finds; each is made as a blank child.
                string[] lines = System.Text.Encoding.UTF8.GetString(data).Split('\n');
                for (int i = 1; i < lines.Length; i++)
                    if (lines[i].Trim().Length > 0) go.transform.Find(lines[i].Trim());
            }
            return o;
        }

        /// <summary>A blank object of the asked type standing in for missing art or a prefab; data (TextAsset) is not made up.</summary>
        internal static Object Placeholder(string name, Type type)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject)) return AsAsset(GameObject.CreatePlaceholder(name));
            if (type == typeof(TextAsset) || type.IsAbstract) return null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = AsAsset(GameObject.CreatePlaceholder(name));
                return go.GetComponent(type) ?? go.AddComponent(type);
            }
            if (!typeof(Object).IsAssignableFrom(type)) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        /// <summary>Takes a loaded game object out of the scene: an asset is copied by Instantiate, not run.</summary>
        internal static GameObject AsAsset(GameObject go)
        {
            GameObject.MarkAsset(go);
            return go;
        }

        internal static void Forget(Object o)
        {
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, Object> kv in s_Cache) if (ReferenceEquals(kv.Value, o)) keys.Add(kv.Key);
            foreach (string k in keys) s_Cache.Remove(k);
        }

        internal static IEnumerable<Object> Loaded() { return s_Cache.Values; }
    }
}
