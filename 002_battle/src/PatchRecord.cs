/*
 * Tracks one patch download through a shared instance. NotifyPatchStart records the size, the
 * current version and the start time. NotifyPatchFinish or NotifyPatchFail then builds a success
 * or failure report from those values and passes it to LogService. Reset clears every field before
 * the next download.
 */
using UnityEngine;

public class PatchRecord
{
    #region Fields

    private string currentVersion;
    private string updateVersion;
    private long startTime;
    private long endTime;
    private long fileSize;
    private bool blnSuccess;
    /// <summary>
    /// The field initializer creates this object, so GetInstance normally returns it without
    /// reaching its null branch.
    /// </summary>
    private static PatchRecord instance = new PatchRecord();

    #endregion 

    #region Properties
    public string CurrentVersion
    {
        get { return currentVersion; }
        set { currentVersion = value; }
    }

    public string UpdateVersion
    {
        get { return updateVersion; }
        set { updateVersion = value; }
    }

    public long StartTime
    {
        get { return startTime; }
        set { startTime = value; }
    }

    public long EndTime
    {
        get { return endTime; }
        set { endTime = value; }
    }

    public long FileSize
    {
        get { return fileSize; }
        set { fileSize = value; }
    }

    public bool BlnSuccess
    {
        get { return blnSuccess; }
        set { blnSuccess = value; }
    }
    #endregion


    #region Method
    /// <summary>
    /// 获得单例
    /// </summary>
    /// <returns></returns>
    public static PatchRecord GetInstance()
    {
        if (instance == null)
        {
            instance = new PatchRecord();
        }
        return instance;
    }

    /// <summary>
    /// 重置数值
    /// </summary>
    public void Reset()
    {
        startTime = 0;
        endTime = 0;
        fileSize = 0;
        blnSuccess = false;
        currentVersion = string.Empty;
        updateVersion = string.Empty;
    }
    /// <summary>
    /// 通知开始补丁升级
    /// </summary>
    /// <param name="fileSize">总文件大小</param>
    /// <param name="currentVersion">当前版本</param>
    public void NotifyPatchStart(long fileSize, string currentVersion)
    {
        this.fileSize = fileSize;
        this.currentVersion = currentVersion;
        // The start time comes from the server clock, so the duration measured at finish uses the
        // same source.
        startTime = TimeUtil.GetServerTime();
    }

    /// <summary>
    /// 发送补丁失败日志
    /// </summary>
    /// <param name="failReason">失败原因</param>
    public void NotifyPatchFail(string failReason)
    {
        PatchFailLog patchFailLog = new PatchFailLog();
        // Uses the size and version stored by NotifyPatchStart, or 0 and an empty string after
        // Reset.
        patchFailLog.size_patch = fileSize.ToString();
        patchFailLog.reason = failReason;
        patchFailLog.optype = "patch_exception";
        patchFailLog.last_client_version = currentVersion;
        LogService.SendPatchFail(patchFailLog);
    }


   /// <summary>
    /// 发送补丁下载成功日志
    /// </summary>
   public void NotifyPatchFinish()
    {

        endTime = TimeUtil.GetServerTime();
        // For example, a start of 1000 and an end of 1450 report "450" in whatever units TimeUtil
        // returns. If NotifyPatchStart was not called since Reset, startTime is 0 and the result
        // is the whole end time.
        long timeDis = endTime - startTime;
        PatchSuccessLog sussLog = new PatchSuccessLog();
        sussLog.time_download = timeDis.ToString();
        sussLog.optype = "patch_finish";
        sussLog.size_patch = fileSize.ToString();
        sussLog.last_client_version = currentVersion;
        LogService.SendPatchFinish(sussLog);
    }
    #endregion
}
