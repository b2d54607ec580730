using System.IO;
using UnityEngine;

namespace EvleTra
{
    public static class Util
    {
        /// <summary>
        /// The path under Application.streamingAssetsPath made of the given parts in order, for example
        /// (Define.ASSET_DIR_TEXTURE, "shareSDK", "icon.png").
        /// </summary>
        public static string GetStreamingAssets(params string[] parts)
        {
            string path = Application.streamingAssetsPath;
            for (int i = 0; i < parts.Length; i++)
            {
                path = Path.Combine(path, parts[i]);
            }
            return path;
        }
    }
}
