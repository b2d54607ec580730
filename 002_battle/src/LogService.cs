/*
 * Reports the game's first launch once per session, using a FirstRunLog created by Init, with Sign
 * recording whether the send has been started. Init must run before LogFirstOpen, which hands the
 * log to LogMgr with two handlers. The success handler stores a PlayerPrefs flag on the UI thread,
 * and the failure handler resends until a send succeeds. getPhoneInfo lazily initialises the
 * shared device information that the log classes read.
 */
using System;
using UnityEngine;
using System.Threading;

public class LogService
{
    #region Constants

    public const string SendFirstRunLogString = "FirstRun";
    public const string GAMENAME = "dzfs"; // 游戏基本数据
    /// <summary>
    /// These are the values held in Sign and, after a success, stored in PlayerPrefs under the sign
    /// key.
    /// </summary>
    private const string ReadySendLog = "1"; // 已经发送log
    private const string UnsendLog = "0"; // 没有发log

    #endregion
    #region Fields
    private static PhoneInfoObject phoneInfo;
    #endregion

    #region Properties

    public static string Sign { get; set; }
    public static LogInterface log;
    #endregion
    #region Method

    public static void Init()
    {
        Sign = UnsendLog;
        log = new FirstRunLog();
        log.init();
    }

    private static void InitAndroidLog()
    {
    }

    /// <summary>
    /// 第一次打开游戏日志信息上报
    /// </summary>
    public static void LogFirstOpen()
    {
        InitAndroidLog();
        // Sign is set right after the send is queued, not after it succeeds, so a second call
        // returns here even while the first send is still retrying.
        if (Sign == ReadySendLog)
        {
            return;
        }
        SendLogResult sendLogResult = new SendLogResult();

        LogMgr.Instance().SendLog(log, sendLogResult, SendFirstRunLogString,
           firstRunSuccessCallback ?? (firstRunSuccessCallback = (a) =>
           {
               SendSuccess(SendFirstRunLogString);
           }), (LogInterface a, SendLogResult b) =>
           {
               SendFail(log, sendLogResult, SendFirstRunLogString);
           });
        Sign = ReadySendLog;
    }
    static Action<string> firstRunSuccessCallback;
    private static void SendSuccess(string sign)
    {

        // Success callbacks run on a thread-pool thread, so the PlayerPrefs write is handed to the
        // UI thread, for example storing "1" under the key "FirstRun".
        MultiTasks.UIThreadEventMgr.SignalUIThread(() =>
        {
            PlayerPrefs.SetString(sign, ReadySendLog);
        });
    }

    static void SendFail(LogInterface log, SendLogResult sendLogResult, string sign)
    {
        // Each failure pauses one millisecond and sends again with handlers that repeat this same
        // step, so retries continue with no limit until a send succeeds.
        Thread.Sleep(1);
        LogMgr.Instance().SendLog(log, sendLogResult, sign, (a) =>
        {
            SendSuccess(sign);
        }, (a, b) =>
        {
            SendFail(log, sendLogResult, sign);
        });
    }

    public static PhoneInfoObject getPhoneInfo()
    {
        // The device information is initialised only on the first call, and later calls return the
        // cached object.
        if (phoneInfo == null)
        {
            phoneInfo = PhoneInfoObject.Instance;
            PhoneInfoObject.Instance.initPhoneInfo();
        }
        return phoneInfo;
    }

    /// <summary>
    /// 发送弱网日志
    /// </summary>
    public static void SendWeakNetLog()
    {
        string logState = "1";
        Debug.Log("awake send weak net log........");
        WeakNetworkLog log = new WeakNetworkLog();
        log.optype = "exception_weak";
        log.exception_reason = "网络超时#ram:" + phoneInfo.TotalMemory;
        string jsonValue = log.GetJsonValue();
    }

    /// <summary>
    /// 发送补丁日志完成
    /// </summary>
    public static void SendPatchFinish(PatchSuccessLog patchSuccessLog)
    {

    }

    /// <summary>
    /// 发送补丁日志
    /// </summary>
    public static void SendPatchFail(PatchFailLog patchFailLog)
    {

    }
    public static void SendModelFirstLogoLog(string value)
    {
    }
    public static void SendCashLog(string log)
    {
    }

    /// <summary>
    /// 校验字符串
    /// </summary>
    /// <param name="value"></param>
    public static string parseString(string value)
    {
        // Null becomes an empty string, so a template field comes out empty instead of showing the
        // property name.
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        return value;
    }

    #endregion
}
