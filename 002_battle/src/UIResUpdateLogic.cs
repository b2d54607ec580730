/*
 * Singleton that drives the resource-update screen and its progress bar. ShowNoProgressBarView
 * opens UIUpdateView and stores it. ShowDownloadView and ShowCommonView then reset the shared
 * counter and start a bar whose callback reads currentSize, while AppendSize and SetCurrentSize
 * change that counter. Bar calls made before the view is stored return without effect. Most
 * methods defer to a Lua override named after this class and the method, skipping the C# body when
 * one exists.
 */
using UnityEngine;
using GameFramework;

public class UIResUpdateLogic
{
    public static UIResUpdateLogic GetInstance()
    {
        return instance;
    }

    // 显示无进度条的界面
    public void ShowNoProgressBarView()
    {
        if (CSharpFunctionToLua.Check("UIResUpdateLogic", "ShowNoProgressBarView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIResUpdateLogic", "ShowNoProgressBarView", new object[0]);
            return;
        }

        UIManager.Instance.ShowView<UIUpdateView>(ViewID.UIUpdate, "Assets/UIPrefab/ResUpdate/UI_ResUpdate.prefab");

        // Read back from UIManager after showing; both bar methods test this field and do nothing
        // while it is unset.
        uiUpdate = UIManager.Instance.GetView(ViewID.UIUpdate) as UIUpdateView;
    }

    // 资源下载
    public void ShowDownloadView(long max, string desc, bool downloadFile = false, string otherDesc = "")
    {
        if (CSharpFunctionToLua.Check("UIResUpdateLogic", "ShowDownloadView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIResUpdateLogic", "ShowDownloadView", new object[] { max, desc, downloadFile, otherDesc });
            return;
        }

        // Unity's implicit bool check also rejects a view that has been destroyed.
        if (!uiUpdate)
            return;

        ResetSize();

        // The callback pushes currentSize into the bar only while ResourceUpdateManager reports a
        // download in progress, so the bar stops moving once the download ends.
        uiUpdate.InitDownloadProgressBar(max, desc, otherDesc, downloadFile, delegate()
        {
            if (!uiUpdate) return;

            bool isDownloading = ResourceUpdateManager.Instance.IsDownloading();
            if (isDownloading)
                uiUpdate.UpdateProgressBar(currentSize);

        });
    }

    // 通用进度条
    public void ShowCommonView(long max, string desc)
    {
        if (CSharpFunctionToLua.Check("UIResUpdateLogic", "ShowCommonView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIResUpdateLogic", "ShowCommonView", new object[] { max, desc });
            return;
        }

        if (uiUpdate == null)
            return;

        ResetSize();

        // Unlike the download bar, this callback pushes the counter on every call, whatever the
        // download state.
        uiUpdate.InitCommonProgressBar(max, desc, delegate()
        {
            if (uiUpdate == null) return;

            uiUpdate.UpdateProgressBar(currentSize);

        });
    }

    public void ResetSize()
    {
        if (CSharpFunctionToLua.Check("UIResUpdateLogic", "ResetSize"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIResUpdateLogic", "ResetSize", new object[0]);
            return;
        }

        currentSize = 0;
    }

    public void AppendSize(long size)
    {
        if (CSharpFunctionToLua.Check("UIResUpdateLogic", "AppendSize"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIResUpdateLogic", "AppendSize", new object[] { size });
            return;
        }

        // Accumulates: after ResetSize, AppendSize(400) then AppendSize(600) leave 1000 for the
        // next bar callback, whereas SetCurrentSize overwrites the value.
        currentSize += size;
    }

    public void SetCurrentSize(long size)
    {
        if (CSharpFunctionToLua.Check("UIResUpdateLogic", "SetCurrentSize"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIResUpdateLogic", "SetCurrentSize", new object[] { size });
            return;
        }

        currentSize = size;
    }

    public long GetCurrentSize()
    {
        // Has no Lua check, so it always reads the C# counter even when the setters are routed to
        // Lua.
        return currentSize;
    }


    public const int TYPE_UPDATE_RES = 1;
    public const int TYPE_LOGIN = 2;

    private UIUpdateView uiUpdate;
    private long currentSize = 0;


    private static UIResUpdateLogic instance = new UIResUpdateLogic();
}
