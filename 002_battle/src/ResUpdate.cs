/*
 * Applies a downloaded resource update. ResInstall runs the patch step on the temporary folder and
 * records the new version through ResourceUpdateManager. In every case it then deletes the
 * downloaded file and clears the patch, download and temporary folders. ResPatchInstall rebuilds
 * each file that has a .diff from the installed copy, then passes the temporary folder and the
 * resource path to FilesUtil.moveFiles.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class ResUpdate
{
    public static void ResInstall(String tmp_file_path, String patch_path, String download_zipfile_path, String res_path, ResVersion updateVersion)
    {
        // There is no catch here. A failure skips UpdateVersionInfo, so the stored version stays
        // unchanged, and the exception still propagates after the cleanup below.
        try
        {
            //执行差量包安装，首先如果为压缩包则需要解压到临时目录
            ResPatchInstall(tmp_file_path, res_path);
            //安装完成后更新本地版本
            ResourceUpdateManager.Instance.UpdateVersionInfo(updateVersion);
        }
        finally
        {
            //升级完默认最好需要退出程序，更新到本地化配置或者存储，确保下次客户端不会被异常关闭后再次重复下载文件。
            if (System.IO.File.Exists(updateVersion.LocalFilePath))
            {
                System.IO.File.Delete(updateVersion.LocalFilePath);
            }
            FilesUtil.ClearFolder(patch_path);//清理资源临时文件夹
            FilesUtil.ClearFolder(download_zipfile_path);//下载的文件夹
            FilesUtil.ClearFolder(tmp_file_path);//清理临时文件夹
        }
    }

    /// <summary>
    /// 补丁包的更新于资源更新
    /// </summary>
    private static void ResPatchInstall(String downloadFolder, String resPath)
    {
        String search_pattern = "*.diff";
        //在目录下查找文件
        DirectoryInfo dic = new DirectoryInfo(downloadFolder);
        FileInfo[] fileInfo = dic.GetFiles(search_pattern, SearchOption.AllDirectories);
        for (int i = 0; i < fileInfo.Length; i++)
        {
            //进行打补丁操作
            string patchFile = fileInfo[i].FullName;
            // Example: with downloadFolder /tmp and resPath /res, the patch /tmp/ui/a.ab.diff
            // gives the new file /tmp/ui/a.ab and the old file /res/ui/a.ab. Replace removes every
            // ".diff" in the path, not only the suffix.
            string newfilePath = patchFile.Replace(".diff", string.Empty);
            //从流从拷贝
            string oldFilePath = newfilePath.Replace(downloadFolder, resPath);

            if (!File.Exists(oldFilePath))
            {
                Debug.LogError(String.Format("Patch old file is not exist!! path = {0}", oldFilePath));
                // A diff whose installed file is missing is logged and left undeleted.
                continue;
            }

            try
            {
                using (FileStream input = new FileStream(oldFilePath, FileMode.Open,
                        FileAccess.Read, FileShare.Read))
                {
                    using (FileStream output = new FileStream(newfilePath, FileMode.Create))
                    {
                        GameFramework.BinaryPatchUtility.Apply(input, () =>
                        {
                            return new FileStream(patchFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                        }, output);
                    }
                }
            }
            catch (FileNotFoundException e)
            {
                Debug.LogError(String.Format("diff合并失败, {0}", e.FileName));
            }
            // This line also runs after a caught FileNotFoundException. Any other exception leaves
            // the loop and keeps the diff.
            File.Delete(patchFile);
        }
        FilesUtil.moveFiles(downloadFolder, resPath);
    }
}
