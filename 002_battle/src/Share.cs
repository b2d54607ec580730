/*
 * Static entry point for sharing: share and shareActivityIcon pass their arguments to a stored
 * provider and do nothing while that provider is null. It also hashes strings with MD5 into
 * lowercase hex, compares a string with a hash ignoring case, and builds the full path of the
 * share icon under streaming assets.
 */
using EvleTra;
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class Share
{
    //微信发送分享请求的时候的回调，不是微信返回分享是否成功的回调
    private static System.Action<ShareResult> mCallback;

    private static IShareProvider mShareProvider = null;

    #region 对外提供接口
    //new added for andorid
    public static void share(ShareType type, ScoreType score, string shareInfo, string iconPath, System.Action<ShareResult> callback, bool isTimeLineOnly = false)
    {
        // Every argument is passed on unchanged, including isTimeLineOnly, which defaults to
        // false.
        if (mShareProvider != null)
            mShareProvider.Share(type, score, shareInfo, iconPath, callback, isTimeLineOnly);
    }

    public static void shareActivityIcon(ShareAssetType iconType, OpenType openType, long delayMilliseconds, System.Action<ShareResult> callback)
    {
        if (mShareProvider != null)
            mShareProvider.ShareActivityIcon(iconType, openType, delayMilliseconds, callback);
    }
    #endregion


    public static string md5(string input)
    {
        using (var md5Hash = MD5.Create())
        {
            // BitConverter gives dashed uppercase pairs such as "9E-10", which Replace and ToLower
            // turn into "9e10", so the 16-byte digest becomes 32 hex characters; the input bytes
            // come from Encoding.Default.
            return BitConverter.ToString(md5Hash.ComputeHash(Encoding.Default.GetBytes(input))).Replace("-", "").ToLower();
        }
    }

    public static bool verify(string input, string hash)
    {
        // The comparison ignores case, so an uppercase hex hash still matches the lowercase output
        // of md5.
        return string.Equals(md5(input), hash, StringComparison.OrdinalIgnoreCase);
    }

    // 本地代码暂时未区分iOS和android
    public static string getIconFilePath()
    {
        string path = Util.GetStreamingAssets(Define.ASSET_DIR_TEXTURE, "shareSDK", "icon.png");
        // GetFullPath turns the combined streaming-assets path into an absolute path.
        return Path.GetFullPath(path);
    }
}
