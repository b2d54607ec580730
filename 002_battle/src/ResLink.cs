/*
 * Drives the post-update prompt that links to an external page. ResLinkProcess picks a forced or
 * an optional flow, and each flow shows the reward and notice view and wires its two buttons.
 * Confirm opens the url through a Java browser call queued on the UI thread, then shows the same
 * view again with the same arguments, so the prompt stays up after the link opens. Cancel
 * continues in the optional flow and quits in the forced one.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class ResLink
{
    /// <summary>
    /// 资源更新获成功后处理流程
    /// </summary>
    /// <param name="url">链接</param>
    /// <param name="notice">描述</param>
    /// <param name="forceUpdate">false不建议更新，true表示强行更新</param>
    /// <param name="reward">真正领取奖励</param>
    public static void ResLinkProcess(string url, string notice, bool forceUpdate, string reward)
    {
        if (forceUpdate == true)
        {
            ForceUpdate(url, notice, reward);
        }
        else
        {
            NoticeUpdate(url, notice, reward);
        }       
    }

    private static void NoticeUpdate(string url,string notice, string reward)
    {
        VersionRewardLogic.ShowView(reward, notice);
        VersionRewardLogic.SetConfirmButton(new Action(() => {
            BrowserLinked(url, notice, false, reward);
        }));
        VersionRewardLogic.SetCancelButton(new Action(() => {
            // Declining the optional update hands control back to the framework through the
            // ResInitFinish message instead of quitting.
            GameFramework.AppFacade.Instance.SendMessageCommand("ResInitFinish", null);
        }));
    }

    private static void ForceUpdate(string url, string notice, string reward)
    {
        VersionRewardLogic.ShowView(reward, notice);
        VersionRewardLogic.SetConfirmButton(new Action(() => {
            BrowserLinked(url, notice, true, reward);
        }));
        VersionRewardLogic.SetCancelButton(new Action(() => {
            //取消的情况下直接退出
            Application.Quit();
        }));
    }

    private static void BrowserLinked(string url,string notice,bool blnForce,string reward)
    {
        // The browser call is only queued here, so the view below is set up again without waiting
        // for the browser to open.
        MultiTasks.UIThreadEventMgr.SignalUIThread(delegate()
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass("com.miviren.browser.BrowerMgr"))
            {
                ajc.CallStatic("browserLinked", new object[] { url });
            }
        });
        // blnForce picks which flow's buttons are registered again, so a forced prompt stays
        // forced after every confirm.
        if (blnForce == true)
        {
            ForceUpdate(url, notice, reward);
        }
        else
        {
            NoticeUpdate(url, notice, reward);
        }
    }    

    /// <summary>
    /// 获取包名
    /// </summary>
    /// <returns></returns>
    public static string GetPackageName()
    {
        // Any exception from the Java calls is swallowed and the string "default" is returned.
        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass("com.miviren.androidManifest.AndroidManifestInfo"))
            {
                using (AndroidJavaObject currentActivity = ajc.CallStatic<AndroidJavaObject>("getSingleton"))
                {
                    return currentActivity.Call<String>("getPackageName");                    
                }
            }
        }
        catch (Exception ex)
        {
            return "default";
        }
    }
}
