// Stand-in for UnityEngine.AssetBundleManifest (the Unity engine is not on this machine): the bundles and their
// dependencies, read from the engine's text manifest ("Name:" and "Dependency_N:" lines).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AssetBundleManifest : Object
    {
        readonly List<string> m_Names = new List<string>();
        readonly Dictionary<string, List<string>> m_Direct = new Dictionary<string, List<string>>();

        /// <summary>
        /// Unity loads the manifest as an asset from the manifest bundle; this stub builds it from
        /// the text manifest's Name and Dependency lines instead.
        /// </summary>
        internal static AssetBundleManifest Parse(string text)
        {
            AssetBundleManifest m = new AssetBundleManifest { name = "AssetBundleManifest" };
            string current = null;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("Name:"))
                {
                    current = line.Substring(5).Trim();
                    m.m_Names.Add(current);
                    m.m_Direct[current] = new List<string>();
                }
                else if (current != null && line.StartsWith("Dependency_"))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0) m.m_Direct[current].Add(line.Substring(colon + 1).Trim());
                }
            }
            return m;
        }

        public string[] GetAllAssetBundles() { return m_Names.ToArray(); }

        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Collect(assetBundleName, all);
            return all.ToArray();
        }

        void Collect(string bundle, List<string> all)
        {
            List<string> d;
            if (!m_Direct.TryGetValue(bundle, out d)) return;
            foreach (string dep in d)
                if (!all.Contains(dep)) { all.Add(dep); Collect(dep, all); }
        }
    }
}
