/*
 * Loads objects from Unity asset bundles, each named after the lowercased path of the asset it
 * holds. The constructor and Reset read the dependency table from the manifest bundle.
 * GetAssetObjectAtPath lowercases the path, loads the bundle's dependency bundles and then the
 * bundle itself, and returns its first asset. Resolved file paths and loaded bundles are cached,
 * with the update directory preferred over streaming assets; Reset clears only the path caches,
 * while Recycle unloads the bundles and forgets them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFramework
{
    public class AssetBundleLoader
    {
        private const string AssetBundleManifestName = "StreamingAssets";
        /// <summary>
        /// Maps a bundle name to all of its dependencies. It holds only bundles with at least one
        /// dependency, and each manifest load replaces it whole.
        /// </summary>
        private Dictionary<string, string[]> _dependencesDataDic = new Dictionary<string,string[]>();
        /// <summary>
        /// Maps a request path to its lowercase form, which is used directly as the bundle name:
        /// "Assets/UI/Icon.png" becomes "assets/ui/icon.png".
        /// </summary>
        private Dictionary<string, string> _assetPathCache = new Dictionary<string, string>();
        /// <summary>
        /// Maps a bundle name to its file path; the choice between the update directory and
        /// streaming assets is made once and kept until Reset.
        /// </summary>
        private Dictionary<string, string> _assetFullPathCache = new Dictionary<string, string>();
        private Dictionary<string, AssetBundle> _assetBundleCache = new Dictionary<string, AssetBundle>();

        public AssetBundleLoader()
        {
            LoadDependencies();
        }

        public void Recycle()
        {
            foreach(var item in _assetBundleCache.Values)
            {
                // Unload(false) frees the bundle data but leaves objects already loaded from it
                // alive.
                item.Unload(false);
            }
            _assetBundleCache.Clear();
        }

        /// <summary>
        /// Loaded bundles stay in _assetBundleCache, so a bundle already loaded from the old
        /// location is still used until Recycle.
        /// </summary>
        public void Reset()
        {
            _assetPathCache.Clear();
            _assetFullPathCache.Clear();
            LoadDependencies();
        }

        public Object GetAssetObjectAtPath(string path, System.Type type)
        {
            // An empty table, whether the manifest is missing or no bundle has dependencies,
            // returns null at once, and AssetLoader then falls back.
            if (_dependencesDataDic.Count <= 0)
            {
                return null;
            }
            
            if (!_assetPathCache.ContainsKey(path))
            {
                _assetPathCache[path] = path.ToLower();
            }
            var assetBundle = LoadAssetBundle(_assetPathCache[path]);
            if (!assetBundle)
                return null;
            return GetAssetObject(assetBundle, path, type);
        }

        private void LoadDependencies()
        {
            string fullPath;
            if (!GetAssetBundleFullPath(AssetBundleManifestName, out fullPath))
            {
                return;
            }
            _dependencesDataDic = LoadDependencies(fullPath);
        }
        private AssetBundle LoadAssetBundle(string bundleName)
        {
            // Dependencies load first so that references inside the requested bundle can resolve
            // when its asset is loaded.
            LoadDependencesAssetBundle(bundleName);
            AssetBundle assetBundle = null;
            if (_assetBundleCache.ContainsKey(bundleName))
            {
                assetBundle = _assetBundleCache[bundleName];
            }

            if (assetBundle == null)
            {
                string fullAssetBundlePath;
                if (!GetAssetBundleFullPath(bundleName, out fullAssetBundlePath))
                {
                    return null;
                }
                assetBundle = AssetBundle.LoadFromFile(fullAssetBundlePath);
                if (assetBundle)
                {
                    _assetBundleCache.Add(bundleName, assetBundle);
                }
                else
                {
                    Debug.LogError(string.Format("[加载AssetBundle加载失败，资源：{0}]", fullAssetBundlePath));
                    return null;
                }
            }
            return assetBundle;
        }

        private void LoadDependencesAssetBundle(string bundleName)
        {
            if (_dependencesDataDic.ContainsKey(bundleName))
            {
                var dependences = _dependencesDataDic[bundleName];
                for (int index = 0; index < dependences.Length; ++index)
                {
                    // Recurses into each dependency's own list before loading it. The cache check
                    // keeps a bundle from loading twice, although GetAllDependencies already
                    // returns the full transitive list.
                    LoadDependencesAssetBundle(dependences[index]);
                    if (_assetBundleCache.ContainsKey(dependences[index]))
                    {
                        continue;
                    }
                    string fullPath;
                    // A dependency with no file is skipped without a log; only a failed
                    // LoadFromFile is logged.
                    if (!GetAssetBundleFullPath(dependences[index], out fullPath))
                    {
                        continue;
                    }
                    var assetBundle = AssetBundle.LoadFromFile(fullPath);
                    if (assetBundle)
                    {
                        _assetBundleCache.Add(dependences[index], assetBundle);
                    }
                    else
                    {
                        Debug.LogError(string.Format("[加载AssetBundle依赖加载失败，依赖资源：{0}]", dependences[index]));
                    }
                }
            }
        }

        /// <param name="assetBundle"></param>
        /// <param name="path">请求对象的路径</param>
        /// <returns></returns>
        private Object GetAssetObject(AssetBundle assetBundle, string path,System.Type type)
        {
            // Loads the first name the bundle lists; path is used only in the error message.
            var assetObj = assetBundle.LoadAsset(assetBundle.GetAllAssetNames()[0]);
            if (!assetObj)
            {
                Debug.LogError(string.Format("[加载Asset资源错误，资源路径：{0}]", path));
            }
            return assetObj;
        }

        private bool GetAssetBundleFullPath(string bundleName, out string fullPath)
        {
            //先找更新目录，没找到就用 Application.streamingAssetsPath + "/" + bundleName
            if (!_assetFullPathCache.ContainsKey(bundleName))
            {
                // Tries the update directory first, such as "<update dir>/assets/ui/icon.png", and
                // uses streaming assets when that file is absent; the fallback path is cached even
                // if it does not exist either.
                fullPath = string.Format("{0}/{1}",ResourceUpdateManager.Instance.GetAssetbundleLoadPath(), bundleName);
                if(!File.Exists(fullPath))
                {
                    fullPath = Application.streamingAssetsPath + "/" + bundleName;
                }
                _assetFullPathCache.Add(bundleName, fullPath);
            }
            fullPath = _assetFullPathCache[bundleName];

            // Android 和 iOS 做特殊处理
            if(Application.platform == RuntimePlatform.Android
                || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On Android and iOS the existence check is skipped and true is returned, so a
                // missing bundle shows up as a LoadFromFile failure. On Android, streaming assets
                // sit inside the package, where File.Exists cannot see them.
                return true;
            }

            if (!File.Exists(fullPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更新资源时加载依赖信息
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static Dictionary<string, string[]> LoadDependencies(string fullPath)
        {
            Dictionary<string, string[]> dependencesDataDic = new Dictionary<string,string[]>(); 
            AssetBundle bundle =  AssetBundle.LoadFromFile(fullPath);
            if (bundle == null)
                return dependencesDataDic;
            // Unity names the manifest object inside this bundle "AssetBundleManifest".
            AssetBundleManifest mani = bundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            var allAsset = mani.GetAllAssetBundles();
            foreach (string assetName in allAsset)
            {
                string[]  dependences = mani.GetAllDependencies(assetName);
                if(dependences.Length <= 0)
                {
                    continue;
                }
                dependencesDataDic[assetName] = dependences;
            }
            // The manifest bundle is unloaded after reading, so it never enters _assetBundleCache.
            bundle.Unload(false);
            return dependencesDataDic;
        }
    }
}
