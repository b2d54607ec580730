/*
 * Records and reads the resource build time as a DateTime. SaveAssetBundleToLocal writes the
 * current time to ResourceInfo.txt in a given folder. ReadAssetBundleFromLocal parses the text of
 * the ResourceInfo asset loaded through Resources. Time returns the parsed value as a string.
 */
using System;
using System.IO;
using UnityEngine;

public class ResourceInfo
{

    private const String LocalFileName = "ResourceInfo";

    private DateTime version;

    /// <summary>
    /// 保存本地资源时间
    /// </summary>
    public void SaveAssetBundleToLocal(string path)
    {
        //首先尝试创建父级文件夹
        if (path[path.Length - 1] != Path.DirectorySeparatorChar)
        {
            path += Path.DirectorySeparatorChar;
        }
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        FileInfo fileInfo = new FileInfo(path + "ResourceInfo.txt");
        if (fileInfo.Exists)
        {
            fileInfo.Delete();

        }
        StreamWriter sr = fileInfo.CreateText();

        FilesUtil.checkAndCreateParentPath(path);
 
        // This is the local clock time to the second, in a fixed yyyy-MM-dd HH:mm:ss layout.
        String resourceTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        sr.WriteLine(resourceTime);
        sr.Close();
        sr.Dispose();
    }

    /// <summary>
    /// 读取本地缓存中资源的时间（外部资源）
    /// </summary>
    public void ReadAssetBundleFromLocal()
    {
        try
        {
            String text = String.Empty;
            TextAsset asset = Resources.Load(LocalFileName, typeof(TextAsset)) as TextAsset;
            text = asset.text;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            version = DateTime.Parse(text);
        }
        catch (Exception ex)
        {
            // A missing asset fails on asset.text, and unparsable text fails in Parse; both leave
            // version at DateTime.MinValue. Empty text returns early with version unchanged.
            version = DateTime.MinValue;
        }

    }

    /// <summary>
    /// 获取资源时间
    /// </summary>
    public String Time
    {
        // ToString uses the current culture's format, which need not match the layout
        // SaveAssetBundleToLocal writes.
        get { return version.ToString(); }
    }
}
