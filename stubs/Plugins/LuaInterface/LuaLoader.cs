// Stand-in for LuaLoader (ToLua/LuaFramework runtime): where scripts come from; scripts are read as plain files from the search paths, so there are no zipped bundles.
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaLoader
    {
        private readonly List<string> m_bundles = new List<string>();

        /// <summary>True when scripts are packed in asset bundles; plain files here.</summary>
        public bool beZip
        {
            get { return false; }
        }

        public void AddBundle(string bundleName)
        {
            if (!m_bundles.Contains(bundleName))
                m_bundles.Add(bundleName);
        }
    }
}
