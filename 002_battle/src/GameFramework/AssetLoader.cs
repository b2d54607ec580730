/*
 * Single entry point for asset loading: a lazily created singleton that owns one AssetBundleLoader
 * and shares it with a DefaultLoader. A request tries bundles first and falls back to
 * DefaultLoader, which tries bundles again and then Resources.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFramework
{
    public class AssetLoader
    {
        private static AssetLoader _instance = null;
        DefaultLoader _defaultLoader;
        AssetBundleLoader _assetBundleLoader;


        private AssetLoader()
        {
            _assetBundleLoader = new AssetBundleLoader();
            _defaultLoader = new DefaultLoader();
            // Both loaders use this same instance, so they share its caches and loaded bundles.
            _defaultLoader.abLoader = _assetBundleLoader;     
        }

        public static AssetLoader Instance()
        {
            if (_instance == null)
            {
                _instance = new AssetLoader();
            }
            return _instance;
        }

        /// <summary>
        /// 清除资源
        /// </summary>
        public void Reset()
        {
            PlatformInfo.Reset();
            _assetBundleLoader.Reset();
        }

        public void Recycle()
        {
            _assetBundleLoader.Recycle();
        }

        public Object GetAssetObjectAtPath(string path, System.Type type)
        {
            Object obj = null;
            // Only the version info file skips this first bundle attempt; it still reaches the
            // bundle loader through DefaultLoader before Resources is tried.
            if ("Assets/Config/VersionInfo/VersionInfo.csv".Equals(path) == false)
            {
                obj = _assetBundleLoader.GetAssetObjectAtPath(path, type);
            }

            if(!obj)
            {
                obj = _defaultLoader.GetAssetObjectAtPath(path, type);
            }
            return obj;
        }
    }
}
