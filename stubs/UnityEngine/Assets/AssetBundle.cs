// Stand-in for UnityEngine.AssetBundle (the Unity engine is not on this machine). The project's bundles in
// their plainest form: a folder, or a zip archive, whose files are the assets (any other file is one asset);
// the manifest is read from "<bundle>.manifest" in the engine's text form. Assets load as AssetStore reads
// them; a name the bundle lacks gives null, as in the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        readonly string m_Path;
        /// <summary>Asset name (lower case, as the engine reports them) to its contents.</summary>
        readonly Dictionary<string, byte[]> m_Assets = new Dictionary<string, byte[]>();
        readonly Dictionary<string, Object> m_Objects = new Dictionary<string, Object>();

        AssetBundle(string path)
        {
            m_Path = path;
            name = Path.GetFileName(path);
            if (Directory.Exists(path))
            {
                foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                    if (!f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                        m_Assets[f.Substring(path.Length).TrimStart('/', '\\').Replace('\\', '/').ToLowerInvariant()] = File.ReadAllBytes(f);
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            if (data.Length > 4 && data[0] == 'P' && data[1] == 'K')
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (Stream s = e.Open()) using (MemoryStream m = new MemoryStream()) { s.CopyTo(m); m_Assets[e.FullName.ToLowerInvariant()] = m.ToArray(); }
                    }
            }
            else m_Assets[Path.GetFileName(path).ToLowerInvariant()] = data;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || (!File.Exists(path) && !Directory.Exists(path)))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string full = Path.GetFullPath(path);
            foreach (AssetBundle b in s_Loaded)
                if (b.m_Path == full)
                {
                    Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
            AssetBundle bundle = new AssetBundle(full);
            s_Loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null) return null;
            // This stub writes the bytes to a new file in the temporary cache folder and loads
            // that file, unlike Unity, which loads the bundle from memory. Each call makes a new
            // file, so the same bytes never trip the already-loaded check.
            string tmp = Path.Combine(Application.temporaryCachePath, "bundle-" + Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(tmp, binary);
            return LoadFromFile(tmp);
        }

        public string[] GetAllAssetNames() { return new List<string>(m_Assets.Keys).ToArray(); }
        public bool Contains(string name) { return FindName(name) != null; }

        string FindName(string assetName)
        {
            if (assetName == null) return null;
            string n = assetName.Replace('\\', '/').ToLowerInvariant();
            foreach (string k in m_Assets.Keys)
                if (k == n || Path.GetFileName(k) == n || Path.GetFileNameWithoutExtension(k) == n || k.Substring(0, k.Length - Path.GetExtension(k).Length) == n)
                    return k;
            return null;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public Object LoadAsset(string name, Type type)
        {
            if (name == "AssetBundleManifest" && (type == typeof(Object) || type == typeof(AssetBundleManifest)))
            {
                string text = File.Exists(m_Path + ".manifest") ? File.ReadAllText(m_Path + ".manifest") : null;
                if (text == null && m_Assets.Count == 1) foreach (byte[] b in m_Assets.Values) text = System.Text.Encoding.UTF8.GetString(b);
                return text != null && text.Contains("AssetBundleManifest:") ? AssetBundleManifest.Parse(text) : null;
            }
            string key = FindName(name);
            if (key == null) return null;
            string cacheKey = (type ?? typeof(Object)).FullName + "|" + key;
            Object o;
            if (m_Objects.TryGetValue(cacheKey, out o) && o) return o;
            o = AssetStore.FromBytes(key, m_Assets[key], type);
            if (o != null) m_Objects[cacheKey] = o;
            return o;
        }
        /// <summary>Frees the bundle; with true, the objects loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            s_Loaded.Remove(this);
            if (unloadAllLoadedObjects) foreach (Object o in m_Objects.Values) if (o) DestroyImmediate(o);
            m_Objects.Clear();
            m_Destroyed = true;
        }
    }
}
