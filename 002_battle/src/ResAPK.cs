/*
 * Installs a downloaded package on Android. A waiting indicator is shown and the package file is
 * looked up. If it is found, its full path and the resource path go to a Java static InstallAPK
 * call, queued on the UI thread. If it is missing, a yes/no box lets the player retry the update
 * or quit the app.
 */
using System;
using System.IO;
using UnityEngine;

public class ResAPK
{
    public static void NotifyApkInstall(string apkPath, string resPath)
    {
        UIWaiting.Show(ChineseCfgHelper.instance.GetString("EXTRACT_RESOURCE"));
        FileInfo file = FilesUtil.GetFile(apkPath);
        if (file == null)
        {
            UIFixMsgBox box = UIFixMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("222").Text, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text, eMsgBoxType.MB_YESNO, null);
            // The right button restarts the whole update flow, and the left button quits.
            box.SetRightBtnClickedDelegate(delegate(UnityEngine.GameObject btn)
            {
                ResourceUpdateManager.Instance.ProcessResUpdate();
            });
            box.SetLeftBtnClickedDelegate(delegate(UnityEngine.GameObject btn)
            {
                UnityEngine.Application.Quit();
            });
        }
        else
        {
            string path = file.FullName;
            ResourceUpdateManager.Instance.ResLog("patch file path:" + path);
            // The try only covers queuing the Java call. Any exception caught here is rethrown as
            // a plain Exception that carries only the message.
            try
            {
                MultiTasks.UIThreadEventMgr.SignalUIThread(delegate()
                {
                    using (AndroidJavaClass ajc = new AndroidJavaClass("com.miviren.dzfs.utils.ApkUpdate"))
                    {
                        ajc.CallStatic("InstallAPK", new object[] { path, resPath });
                    }
                });
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
