/*
 * Extracts the packaged CSV archive from streaming assets into the asset-bundle load path, checks
 * each extracted file against an MD5 table, and records the outcome so later starts can skip the
 * work. Unzip first reloads the saved file list and a PlayerPrefs flag; if every listed file
 * exists and the flag is set, it only sends ResExtractEnd. Otherwise it loads the MD5 table,
 * copies the archive to a temp folder in a coroutine and unzips it on a non-UI task. The
 * completion callback then sets the flag, writes the list of extracted paths and deletes the
 * temporary archive. Progress text is picked by index from tips set through SetProcessTips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using GameFramework;


public class CSVResourceOperate
{
    //新版本的文件列表，优先用于文件验证;
    private string csvFilesInfo = string.Empty;
    /// <summary>
    /// Progress texts by step index: 0 is sent before copying, 1 when unzipping starts, 2 on
    /// completion.
    /// </summary>
    private List<string> processTips = new List<string>();
    /// <summary>
    /// Set by AndroidUnzip to the temporary archive copy; the completion callback deletes that
    /// file.
    /// </summary>
    private string csvZipPath = string.Empty;

    //MD5验证Map
    private Dictionary<string, string> md5Map = new Dictionary<string, string>();
    /// <summary>
    /// Holds paths loaded from csvinfo.txt by readFilesList or reported during unzipping; Unzip
    /// clears it before extracting so the saved list holds only that run's files.
    /// </summary>
    private List<string> filesList = new List<string>();
    private CSVResourceOperate()
    {
        // csvinfo.txt sits beside the extracted files in the asset-bundle load path, so the list
        // survives to the next start.
        csvFilesInfo = string.Format("{0}/{1}", ResourceUpdateManager.Instance.GetAssetbundleLoadPath(), "csvinfo.txt");
    }

    /// <summary>
    /// Created during static initialisation, so the constructor's call to ResourceUpdateManager
    /// happens on first use of this type.
    /// </summary>
    private static CSVResourceOperate _instance = new CSVResourceOperate();

    public static CSVResourceOperate Instance()
    {
        return _instance;
    }

    public void Unzip()
    {
        //运行中已经复制完成之后，缺少了temp文件，运行中改变ResMode可能导致文件丢失，一定要验证每个文件是否存在
        if (!HasMissFile() && GetUnzipFlag() >= 1)
        {
            AppFacade.Instance.SendMessageCommand("ResExtractEnd", null);
            return;
        }

        // With no MD5 asset nothing is extracted and no end message is sent here; with an empty
        // one, readMd5Info has already sent ResExtractEnd.
        if (!readMd5Info())
        {
            return;
        }
        filesList.Clear();
        AppFacade.Instance.SendMessageCommand("UpdateMessage", getProcessTips(0));

        // Runs on completion; the flag is set and the file list saved only when extraction
        // succeeded.
        Action<FP.Maybe<Exception>> asyncCallback = (FP.Maybe<Exception> obj) =>
        {
            AppFacade.Instance.SendMessageCommand("UpdateMessage", getProcessTips(2));
            // An empty Maybe means the unzip task finished without an exception.
            if (obj.isNothing())
            {
                SetUnzipFlag(1);
                saveFilesList();
            }
            else
            {
                // A zero flag makes the next Unzip call extract again, even if the file list looks
                // complete.
                SetUnzipFlag(0);
            }
            AppFacade.Instance.SendMessageCommand("ResExtractEnd", null);
            //删除临时压缩包;
            if (!string.IsNullOrEmpty(csvZipPath) && File.Exists(csvZipPath))
            {
                File.Delete(csvZipPath);
            }
        };

        AndroidUnzip(asyncCallback);
    }

    private void AndroidUnzip(Action<FP.Maybe<Exception>> onFinish)
    {
        
        string csvPackageFilePath = UnityEngine.Application.streamingAssetsPath + "/CSV.bytes";
        string tmpFolderPath = ResourceUpdateManager.Instance.GetTmpFolderPath();

        // Cleaning and recreating the temp folder keeps files from an earlier run out of this
        // extraction.
        FileOperate.CleanDirectory(tmpFolderPath);
        FileOperate.CreateDirectory(tmpFolderPath);

        //把csv.bytes文件copy到tmp目录下，之后改为csv.zip文件，便于解压缩。
        csvZipPath = tmpFolderPath + "/CSV.zip";

        // The archive is read through WWW rather than File, because the streaming assets path is
        // not an ordinary file path on every platform.
        UIManager.Instance.StartCoroutine(this.CopyZipToTmpFolder(csvPackageFilePath, csvZipPath, onFinish));
    }



    /// <summary>
    /// 复制压缩包文件到Tmp文件夹;
    /// </summary>
    /// <param name="srcPath"></param>
    /// <param name="destPath"></param>
    /// <param name="onFinish"></param>
    /// <returns></returns>
    private IEnumerator CopyZipToTmpFolder(string srcPath, string destPath, Action<FP.Maybe<Exception>> onFinish)
    {
        WWW www = new UnityEngine.WWW(srcPath);
        yield return www;
        // If the request is not done, no archive is written, yet AsyncUnzip is still called with
        // destPath.
        if (www.isDone)
        {
            File.WriteAllBytes(destPath, www.bytes);
        }
        yield return 0;
        //调用异步ThreadTask
        AsyncUnzip(destPath, onFinish);
    }

    private void AsyncUnzip(string zipPath, Action<FP.Maybe<Exception>> onFinish)
    {
        AppFacade.Instance.SendMessageCommand("UpdateMessage", getProcessTips(1));
        // The first delegate runs off the UI thread; onFinish is passed along as the completion
        // callback that receives any exception.
        MultiTasks.UIThreadEventMgr.RunNonUITask(() =>
        {
            FilesUtil.UnzipFile(zipPath, ResourceUpdateManager.Instance.GetAssetbundleLoadPath(), (arg) =>
            {
                // Each path is recorded before its hash check, so the saved list includes files
                // whose MD5 did not match.
                filesList.Add(arg);
                //存在的文件，需要验证是否跟策划的csv匹配
                if (File.Exists(arg))
                {
                    string md5Value = FilesUtil.getFileMD5Value(arg);
                    FileInfo fi = new System.IO.FileInfo(arg);
                    // A file fails only when its name is in the MD5 table with a different hash;
                    // names missing from the table pass.
                    if (md5Map.ContainsKey(fi.Name) && !md5Map[fi.Name].Equals(md5Value))
                    {
                        return false;
                    }
                }
                return true;
            });
        }, onFinish);
    }
    //将解压与否的值存储
    private void SetUnzipFlag(int isUnzip)
    {
        PlayerPrefs.SetInt("UNZIP_CSV_FILE", isUnzip);
        // Save writes the flag to disk at once instead of waiting for normal shutdown.
        PlayerPrefs.Save();
    }
    //读取解压与否的值;
    private int GetUnzipFlag()
    {
        // Defaults to 0 when the key was never written, so the first start always extracts.
        return PlayerPrefs.GetInt("UNZIP_CSV_FILE", 0);
    }

    //进度条
    public void SetProcessTips(List<string> tips)
    {
        // A null or empty list keeps the previous tips.
        if (tips == null || tips.Count == 0)
        {
            return;
        }

        this.processTips.Clear();
        this.processTips.AddRange(tips);
    }
    //获得进度条的文字;
    private string getProcessTips(int index)
    {
        // An index past the end yields an empty message instead of throwing.
        if (index < processTips.Count)
        {
            return processTips[index];
        }
        return string.Empty;
    }

    //读取MD5验证信息;
    private bool readMd5Info()
    {
        TextAsset md5Info = (TextAsset)Resources.Load("CsvMd5", typeof(TextAsset));
        if (md5Info == null)
        {
            Debug.LogError("不存在CSV验证文件");
            return false;
        }
        if (string.IsNullOrEmpty(md5Info.text))
        {
            Debug.Log("CSV文件内容为NULL，跳过解压");
            AppFacade.Instance.SendMessageCommand("ResExtractEnd", null);
            return false;
        }
        // The text is read as alternating name and hash fields: "a.csv|h1|b.csv|h2" maps a.csv to
        // h1 and b.csv to h2. A repeated name keeps its last hash.
        string[] fileInfo = md5Info.text.Split('|');
        for (int i = 0; i < fileInfo.Length; i = i + 2)
        {
            md5Map[fileInfo[i]] = fileInfo[i + 1];
        }
        return true;
    }

    /// <summary>
    /// 判断CSV是否存在缺失文件;
    /// </summary>
    /// <returns></returns>
    private bool HasMissFile()
    {
        readFilesList();
        // No recorded list counts as missing files, which forces extraction on a first start.
        if (filesList.Count <= 0)
        {
            return true;
        }
        for (int i = 0; i < filesList.Count; i++)
        {
            if (!File.Exists(filesList[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 保存文件列表;
    /// </summary>
    private void saveFilesList()
    {
        if (File.Exists(csvFilesInfo))
        {
            File.Delete(csvFilesInfo);
        }
        FileInfo csvFilesInfoFile = new System.IO.FileInfo(csvFilesInfo);

        StreamWriter sw = csvFilesInfoFile.CreateText();
        for (int i = 0; i < filesList.Count; i++)
        {
            sw.WriteLine(filesList[i]);
        }
        sw.Close();
        sw.Dispose();
    }

    private void readFilesList()
    {
        if (!File.Exists(csvFilesInfo))
        {
            return;
        }
        StreamReader sr = new StreamReader(csvFilesInfo);
        string path = sr.ReadLine();
        // Reading stops at end of file or at the first empty line.
        while (!string.IsNullOrEmpty(path))
        {
            filesList.Add(path);
            path = sr.ReadLine();
        }
        sr.Close();
        sr.Dispose();
    }
}
