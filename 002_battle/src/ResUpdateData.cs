/*
 * Keeps the locally installed resource version as one JSON line in res.txt under the asset bundle
 * load path. init sets that path and loads the file. initLocalData compares the stored version
 * with the server's version and the packaged resource time, copies newer values in and persists
 * them with Save. VersionInfo exposes the current ResVersion to the update flow.
 */
using System;
using System.IO;
using UnityEngine;
using MultiTasks;

/// <summary>
/// 更新资源信息处理
/// </summary>
public class ResUpdateData
{
    //标识符
    private const String CHANNEL_SIGN = "channel";
    private const String MAIN_SIGN = "main";
    private const String SUB_SIGN = "sub";
    private const String THIRD_SIGN = "third";
    private const String PATCH_SIGN = "patch";
    private const String TIME_SIGN = "time";
    private const String FILEMAP_SIGN = "filemap";
    //分隔符
    private const char SEPERATOR_ONE = ':';
    private const char SEPERATOR_TWO = ';';

    private string resUpdateFilePath;
    private string updateFileInfoPath;
    private ResVersion versionInfo = new ResVersion();
    private String unZipTime = "0";
    private String subVersionNo = "1";
    private String mainVersionNo = "1";

    public ResVersion VersionInfo
    {
        get { return versionInfo; }
    }

    public void init()
    {
        // Save and initLocalData depend on this path, so init must run before them.
        resUpdateFilePath = ResourceUpdateManager.Instance.GetAssetbundleLoadPath() + '/' + "res.txt";
        Read();
    }

    /// <summary>
    /// 读取
    /// </summary>
    private void Read()
    {
        try
        {
            if (File.Exists(resUpdateFilePath))
            {
                using (FileStream fs = new FileStream(resUpdateFilePath, FileMode.Open))
                {
                    StreamReader sr = new StreamReader(fs);
                    // Only the first line is parsed. Any exception while reading is swallowed, and
                    // the previous versionInfo is kept.
                    string info = sr.ReadLine();
                    DecodeData(info);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    public bool Save()
    {
        try
        {

            // The try only covers handing the work to SignalUIThread, so true means it was queued.
            // Exceptions thrown inside the delegate are not caught here.
            UIThreadEventMgr.SignalUIThread(delegate()
             {

                 using (FileStream fs = new FileStream(resUpdateFilePath, FileMode.Create))
                 {
                     StreamWriter sw = new StreamWriter(fs);
                     // FileMode.Create truncates the file, so it always holds just this one JSON
                     // line.
                     sw.WriteLine(EncodeData());
                     sw.Flush();
                 }

                 //android保存到本地默认可写目录
                 using (AndroidJavaClass ajc = new AndroidJavaClass("com.miviren.dzfs.utils.Dllupdate"))
                 {
                     //UI线程中执行
                     ajc.CallStatic("SaveResFilePathToLocal", resUpdateFilePath);
                 }
             });




            return true;
        }
        catch (Exception e)
        {
            return false;
        }
    }

    /// <summary>
    /// 编码本地数据
    /// </summary>
    /// <returns></returns>
    private string EncodeData()
    {
        // Only the channel, the four version numbers and the time are written. Other ResVersion
        // fields are not kept in res.txt.
        LitJson.JsonData jd = new LitJson.JsonData();
        jd[CHANNEL_SIGN] = versionInfo.Channel;
        jd[MAIN_SIGN] = versionInfo.Main;
        jd[SUB_SIGN] = versionInfo.Sub;
        jd[THIRD_SIGN] = versionInfo.Third;
        jd[PATCH_SIGN] = versionInfo.Patch;
        jd[TIME_SIGN] = versionInfo.Time;
        return LitJson.JsonMapper.ToJson(jd);
    }

    /// <summary>
    /// 解析本地数据
    /// </summary>
    /// <param name="value"></param>
    private void DecodeData(string value)
    {
        // A null or empty line leaves versionInfo as it was. Otherwise versionInfo is replaced by
        // the object that DataSynHelper.ToNoOptObj builds from the line.
        if (value == null || value.Equals(string.Empty))
        {
            return;
        }
        versionInfo = DataSynHelper.ToNoOptObj<ResVersion>(value);
    }
    /// <summary>
    /// 解压的时间
    /// </summary>
    public String UnZipTime
    {
        get
        {
            return unZipTime;
        }
        set
        {
            unZipTime = value;
        }
    }
    public String SubVersionNo
    {
        get
        {
            return subVersionNo;
        }
        set
        {
            subVersionNo = value;
        }

    }
    public String MainVersionNo
    {
        get
        {
            return mainVersionNo;
        }
        set
        {
            mainVersionNo = value;
        }
    }

    public void initLocalData(ResServerInfo resServerInfo, ResourceInfo resourceInfo)
    {
        // The channel is always taken from the server info, but it is only saved when one of the
        // branches below sets isUpdate.
        versionInfo.Channel = resServerInfo.Channel;
        //如果标识文件中版本号不一致或服务器版本大于本地版本也需要更新
        bool isUpdate = false;
        if (versionInfo.Time != resourceInfo.Time)
        {
            versionInfo.Time = resourceInfo.Time;
            UpdateLatestVersion(resServerInfo);
            isUpdate = true;
        }
        else if (versionInfo.Main < resServerInfo.Main)
        {
            UpdateLatestVersion(resServerInfo);
            isUpdate = true;
        }
        else if (versionInfo.Main == resServerInfo.Main && versionInfo.Sub < resServerInfo.Sub)
        {
            UpdateLatestVersion(resServerInfo);
            isUpdate = true;
        }
        else if (versionInfo.Main == resServerInfo.Main && versionInfo.Sub == resServerInfo.Sub && versionInfo.Third < resServerInfo.Third)
        {
            UpdateLatestVersion(resServerInfo);
            isUpdate = true;
        }
        else if (versionInfo.Main == resServerInfo.Main && versionInfo.Sub == resServerInfo.Sub && versionInfo.Third == resServerInfo.Third && versionInfo.Patch < resServerInfo.Patch)
        {
            UpdateLatestVersion(resServerInfo);
            isUpdate = true;

        }
        if (isUpdate)
        {
            Save();
        }
    }
    private void UpdateLatestVersion(ResServerInfo resServerInfo)
    {
        // Only the four numbers are copied; the caller sets the channel and the time.
        versionInfo.Main = resServerInfo.Main;
        versionInfo.Sub = resServerInfo.Sub;
        versionInfo.Third = resServerInfo.Third;
        versionInfo.Patch = resServerInfo.Patch;
    }
}
