/*
 * Installs a script patch. On the UI thread it asks a native Android helper to copy the unpacked
 * files from the "dll" subfolder, saves the new version, and shows a one-button dialog whose press
 * calls the helper's restart.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Assets.Script.Common;


public class ScriptsPatch
{
    public ScriptsPatch()
    {
    }

    //dll更新步骤
    public static void NotifyDLLInstall(string tmp_file_path, ResVersion updateVersion)
    {
        string installPath = tmp_file_path + '/' + "dll";
        try
        {
            MultiTasks.UIThreadEventMgr.SignalUIThread(()=>{
                using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.utils.Dllupdate"))
                {
                    jc.CallStatic("CopyDLLFromSdcard", installPath);
                }
				ResourceUpdateManager.Instance.UpdateVersionInfo(updateVersion);
                UIFixMsgBox  mbox= UIFixMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("231").Text, "!@#$%^&&*(", eMsgBoxType.MB_OK);
                mbox.SetMidBtnClickedDelegate(delegate(GameObject btn)
                    {
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.utils.Dllupdate"))
                        {
                            jc.CallStatic("RestartGame");
                        }
                    });
            });
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);
        }
    }
}
