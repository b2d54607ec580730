using System.Collections.Generic;

namespace GameFramework
{
    /// <summary>
    /// Where LuaManager's scripts come from: loose files under the Lua search path, or, when
    /// beZip is set, the bundles listed in files.txt (AddBundle).
    /// </summary>
    public class LuaLoader
    {
        public bool beZip;

        private readonly List<string> m_Bundles = new List<string>();

        public void AddBundle(string bundleName)
        {
            if (!m_Bundles.Contains(bundleName))
            {
                m_Bundles.Add(bundleName);
            }
        }
    }
}
