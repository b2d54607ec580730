/*
 * View behind the version splash. It binds its progress bar, labels and background texture by
 * child name, and LoadingVersionLogic drives it through the setters. The background is loaded from
 * a fixed texture folder. The tip area shows either the configured message or the built-in tip
 * label. The version label shows a text asset's trimmed content. A progress value of exactly 1
 * hides the view.
 */
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using System;
public class LoadingVersionView : UIBaseView
{
    public delegate IEnumerator AsyncDelegate();
    private GameObject m_LoadBar;
    private UIProgressBar m_ProgressBar;
    private UILabel loadingTip;
    private UITexture m_MainBg;
    private UILabel loadingMessage;
    private UILabel version;
    const string versionFilePath = "Assets/Config/ver/bin_ver.json";

    private bool showTips = false;//true：表示显示本地写的静态文字，反之：显示策划配置的文本

    public static LoadingVersionView Show()
    {
        UIManager.Instance.ShowView<LoadingVersionView>(ViewID.UI_LoadVersion);
        // Returns the instance UIManager registered under UI_LoadVersion after showing it.
        return uiManager.GetView(ViewID.UI_LoadVersion) as LoadingVersionView;
    }

    protected override void OnBindViewElements()
    {
        GameObject root = gameObject;
        // The tip, message and version labels and the progress bar are all children of Bar/Pb.
        m_LoadBar = root.FindCom("Bar");
        GameObject pb = m_LoadBar.FindCom("Pb");
        loadingTip = pb.FindThenScript<UILabel>("Tips");
        loadingMessage = pb.FindThenScript<UILabel>("BanShuLabel");
        loadingTip.gameObject.FastVisible(false);
        m_ProgressBar = pb.GetComponent<UIProgressBar>();

        m_MainBg = root.FindThenScript<UITexture>("MainBG");

        m_ProgressBar.value = 0;

        version = pb.FindThenScript<UILabel>("VersionLabel");
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.ExtenalStandalone;
        ColliderMode = UIViewColliderMode.None;
    }

    public void SetBgInfo(string texture)
    {
        string t = texture;
        // The configured name is appended to the fixed LoadingBg folder path.
        var tex = AssetManager.Instance.LoadRes("Assets/Textures/PackIn/LoadingBg/" + t, typeof(Texture), false) as Texture;
        
        m_MainBg.mainTexture = tex;

    }

    /// <summary>
    ///  显示被动态配置的文字描述 
    /// </summary>
    public void SetBgTips(string text)
    {
        //如果能显示配置的文字，则不显示本地写死的文字，反之：则显示写死的文字
        if (!string.IsNullOrEmpty(text))
        {
            // showTips records which label is visible: false for the configured message, true for
            // the built-in tip.
            showTips = false;
            loadingMessage.gameObject.SetActive(true);
            loadingMessage.text = text;
            loadingTip.gameObject.SetActive(false);
        }
        else
        {
            showTips = true;
            loadingMessage.gameObject.SetActive(false);
            loadingTip.gameObject.SetActive(true);
        }
    }

    public void SetProgressValue(float value)
    {
        m_ProgressBar.value = value;

        // Exact equality with 1; LoadingVersionLogic only passes values below 1 and closes through
        // CloseAndBackToPreView instead.
        if (m_ProgressBar.value == 1)
        {
            NotifyLoadingFinish();
        }
    }

    public void InitProgressValue()
    {
        m_ProgressBar.value = 0;
    }

    public void NotifyLoadingFinish()
    {
        DoHide();
    }

    private string GetVersionStr()
    {
        TextAsset file = AssetManager.Instance.LoadRes(versionFilePath, typeof(TextAsset), false) as TextAsset;
        // The JSON file's whole text is shown after trimming; it is not parsed.
        return file.text.Trim();
    }

    public void SetVersion()
    {
        version.text = GetVersionStr();
    }
}
