/*
 * Second loading stage: it asks the shared AssetBundleLoader again and, on a miss, logs the path
 * and tries Resources.Load with the path from LocateResourcePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFramework
{
    /// <summary>
    /// 通过AssetBundleLoader加载资源，失败时输出错误日志
    /// </summary>
    public class DefaultLoader
    {
        /// <summary>
        /// Must be assigned before the first request; AssetLoader's constructor sets it.
        /// </summary>
        public AssetBundleLoader abLoader;
        private Dictionary<string, string> m_AssetPathCache = new Dictionary<string, string>();

        /// <summary>
        /// 使用AssetBundleLoader加载资源
        /// </summary>
        /// <param name="path">资源路径</param>
        /// <param name="type">需要加载的类型</param>
        /// <returns></returns>
        public Object GetAssetObjectAtPath(string path, System.Type type)
        {
            Object obj = null;
            obj = abLoader.GetAssetObjectAtPath(path, type);
            if (!obj)
            {
                // A null or empty path is logged as "null".
                Debug.LogError("Load File Failed assetPath : " + (!string.IsNullOrEmpty(path)? path : "null"));
                obj = Resources.Load(LocateResourcePath(path), type);
            }
            return obj;
        }


        private string LocateResourcePath(string path)
        {
            // Without a dot, LastIndexOf gives -1 and the whole path is taken; every branch
            // returns path unchanged.
            string extension = path.Substring(path.LastIndexOf('.') + 1);
            extension = extension.ToLower();
            if (extension.Contains("png") || extension.Contains("jpg") || extension.Contains("mp3"))
            {
                return path;
            }
            return path;
        }
    }
}
