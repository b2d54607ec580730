/*
 * Shows the fixed login background. It has a version label, whose visibility depends on a type
 * passed through Show, and a static tips object that starts hidden. ShowInfo fills the version
 * label from a bundled version file. Hiding the view also pauses the background music.
 */
using System;
using UnityEngine;
using GameFramework;

public class UILoginBackGoundView : UIBaseView
{
    private GameObject m_LoginBackGound;
    public static GameObject mTips;
    /// <summary>
    /// Defaults to 2. A value of 1 hides the version label, and any other value shows it.
    /// </summary>
    int type = 2;

    protected override void InitData(ViewData viewData)
    {
        if (viewData != null)
        {
            object[] data = viewData.data as object[];
            // data[0] must hold a boxed int, as Show packs it; other content makes the cast throw.
            type = (int)data[0];
        }
    }

    public static UILoginBackGoundView Show(int type = 2)
    {
        ViewData viewData = new ViewData();
        viewData.data = new object[] { type };
        UIManager.Instance.ShowView<UILoginBackGoundView>(ViewID.UILoginBackGound,viewData);
        return uiManager.GetView(ViewID.UILoginBackGound) as UILoginBackGoundView;
    }
    
    protected override void InitUIView()
    {

    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ViewType = UIViewType.Fixed;
        ShowMode = UIViewShowMode.DoNothing;
        SetNormalViewProperty();
   
    }
    protected override void OnBindViewElements()
    {
        m_LoginBackGound = gameObject;
        if (type == 1)
        {
            m_LoginBackGound.FindThenScript<UILabel>("offset/Background/VersionLabel").gameObject.SetActive(false);
        }
        else
        {
            m_LoginBackGound.FindThenScript<UILabel>("offset/Background/VersionLabel").gameObject.SetActive(true);
        }
        // mTips is static, so binding another instance replaces the reference held from an earlier
        // one.
        mTips = m_LoginBackGound.FindCom("offset/Background/Label").gameObject;
        mTips.SetActive(false);
        UITexture bg = m_LoginBackGound.FindCom("offset/Background").gameObject.GetComponent<UITexture>();
        setGameBG(bg);

    }

    public static void setTipsFalse(bool value)
    {
    }
    public void ShowInfo()
    {
        TextAsset asset = AssetManager.Instance.LoadRes("Assets/Config/ver/bin_ver.json",typeof(TextAsset)) as TextAsset;
        // A missing asset yields an empty string. Otherwise, surrounding whitespace is trimmed
        // from the file text.
        string info = (asset != null) ? asset.text.Trim() : string.Empty;
        UILabel verionLabel = m_LoginBackGound.FindThenScript<UILabel>("offset/Background/VersionLabel");
        if (verionLabel)
        {
            verionLabel.text = info;
        }
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        SoundManager.Instance.PauseBgSound();
    }
    protected override void OnShowView()
    {
        base.OnShowView();
    }

    private void setGameBG(UITexture BG)
    {
    }
}
