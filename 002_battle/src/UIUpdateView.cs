/*
 * Drives the startup update screen. It shows a background, a version string, the loading-version
 * text and a progress bar that callers start with InitDownloadProgressBar or InitCommonProgressBar
 * and advance with UpdateProgressBar. While shown, it listens for six named messages that move
 * startup along: CSV unzip, resource update after extraction, Lua verification retries, and first
 * login once resources are ready. After its first start it hands the extraction tips to
 * gameManager and begins the extraction check. Any callback given to an Init call runs on every
 * OnUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using Message = GameFramework.Message;

public class UIUpdateView : UIBaseView
{
    private const string versionFilePath = "Assets/Config/ver/bin_ver.json";

    private UILabel lblIntro = null;
    private UILabel lblTips = null;
    private UILabel lblPercentage = null;
    private UIProgressBar slide = null;

    /// <summary>
    /// Value that means 100%. setProcessBar divides by it, so an Init call must set it before
    /// UpdateProgressBar.
    /// </summary>
    private long total = 0;

    /// <summary>
    /// Total size formatted once, in the unit chosen by InitDownloadProgressBar.
    /// </summary>
    private string totalSize = string.Empty;
    private string downloadSize = string.Empty;

    private string desc = null;
    private string otherDesc = null;

    private long currentLoad = 0;

    private bool blnFinish = false;
    private int count = 0;
    private bool blnDownload = false;

    /// <summary>
    /// Callback from the last Init call, run each OnUpdate until a later Init replaces it. Null
    /// disables it.
    /// </summary>
    private System.Action updateAction = null;

    private UILabel version = null;

    /// <summary>
    /// Registered on show and removed on hide. OnMessage branches on these same strings.
    /// </summary>
    private List<string> m_CmdList = new List<string>()
                           { "UpdateMessage", "UnzipCsvRes", "ResExtractEnd", "VerifyLuaFilesFail", "VerifyLuaMapFail", "ResInitFinish"};

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetFixedViewProperty();

        // Seven localized tips from code-table entries 210 to 216 for extraction, handed to
        // gameManager, and three from 217 to 219 for CSV unzipping.
        m_ExtractTips = new List<string>();
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("210").Text);
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("211").Text);
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("212").Text);
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("213").Text);
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("214").Text);
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("215").Text);
        m_ExtractTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("216").Text);
        
        m_CsvUnzipTips = new List<string>();
        m_CsvUnzipTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("217").Text);
        m_CsvUnzipTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("218").Text);
        m_CsvUnzipTips.Add(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("219").Text);
    }

    protected override void OnBindViewElements()
    {
         transform.Find("Bg02").gameObject.SetActive (true);
         UITexture BG = transform.Find("Bg02").gameObject.GetComponent<UITexture>(); 
         setGameBG (BG);

        this.lblIntro = transform.Find("LblIntro").GetComponent<UILabel>();
        this.lblTips = transform.Find("tip").GetComponent<UILabel>();
        // The found UISlider is kept as a UIProgressBar, and only value is used.
        this.slide = transform.Find("Pb").GetComponent<UISlider>();
        this.lblPercentage = transform.Find("Pb/Label").GetComponent<UILabel>();
        this.slide.value = 0f;
        this.version = transform.Find("VersionLabel").GetComponent<UILabel>();
        setGameInfo ();
    }

    protected override void OnShowView()
    {
        this.HideProgressBar();
        this.ShowMessageTips();

        this.RegisterMessages(this, m_CmdList);
        // Version text is read from the bin_ver.json TextAsset on each show, with surrounding
        // whitespace trimmed.
        version.text = GetVersionStr();
    }

    void setGameInfo()
    {
        UILabel disstr = this.gameObject.FindCom("BanShuLabel").GetComponent<UILabel>();
        CONFIG_LoadingVersion.LoadingVersion s_LoadingVersion = LoadingVersionHelper.GetVersionInfoCfg();
        disstr.text = s_LoadingVersion.text;
    }

    string GetVersionStr()
    {
        TextAsset verTa = AssetManager.Instance.LoadRes(versionFilePath, typeof(TextAsset), false) as TextAsset;
        return verTa.text.Trim();
    }

    protected override void OnViewFirstStartFinish()
    {
        // The tips are handed over before the extraction check starts.
        gameManager.SetProcessTips(m_ExtractTips);
        gameManager.CheckExtractResource();
    }


    protected override void OnHideView(System.Action callbackAction)
    {
        // Unregisters the list registered in OnShowView, so a hidden view receives no startup
        // messages.
        this.RemoveMessages(this, m_CmdList);
    }

    /// <summary>
    /// 初始化下载类型的进度条
    /// </summary>
    /// <param name="max"></param>
    /// <param name="desc"></param>
    public void InitDownloadProgressBar(long max, string desc, string otherDesc = "", bool downloadFile = false, System.Action action = null)
    {
        this.updateAction = action;
        this.total = max;
        this.lblIntro.text = desc;
        this.desc = desc;
        this.otherDesc = otherDesc;
        this.blnDownload = downloadFile;
        if (blnDownload)
        {
            this.lblIntro.gameObject.SetActive(true);
            // The unit is chosen from the total. One MiB or more uses MB with two decimals; less
            // uses KB with none. Example: max 5,242,880 gives "5.00" MB, and max 500,000 gives
            // "488" KB.
            sizeUnit = 1024 * 1024;
            sizeUnitName = "MB";
            sizeUnitFormat = "0.00";
            if (max < sizeUnit)
            {
                sizeUnit = 1024;
                sizeUnitName = "KB";
                sizeUnitFormat = "0";
            }


            totalSize = ((double)max / sizeUnit).ToString(sizeUnitFormat);
        }
        else
        {
            // A non-download bar hides the intro label. The tips label stays visible.
            this.lblIntro.gameObject.SetActive(false);
        }
        this.slide.gameObject.SetActive(true);
        this.lblPercentage.gameObject.SetActive(true);
        this.lblPercentage.text = "0%";
        this.slide.value = 0f;
        this.lblTips.gameObject.SetActive(true);
    }

    long sizeUnit = 0;
    string sizeUnitName = string.Empty;
    string sizeUnitFormat = string.Empty;

    /// <summary>
    /// 初始化普通类型的进度条
    /// </summary>
    /// <param name="max"></param>
    /// <param name="desc"></param>
    public void InitCommonProgressBar(long max, string desc, System.Action action)
    {
        this.updateAction = action;
        this.total = max;
        this.lblIntro.text = desc;
        this.blnDownload = false;
        this.desc = desc;
        this.lblIntro.gameObject.SetActive(true);
        this.slide.gameObject.SetActive(true);
        this.lblPercentage.gameObject.SetActive(true);
        this.lblPercentage.text = "0%";
        this.slide.value = 0f;
        // A common bar shows the intro label and hides the tips label.
        this.lblTips.gameObject.SetActive(false);
    }

    protected override void OnUpdate()
    {
        if(updateAction != null)
        {
            updateAction();
        }
    }
    /// <summary>
    /// 跳出提示消息
    /// </summary>
    public void ShowMessageTips()
    {
        this.lblTips.gameObject.SetActive(true);
    }

    /// <summary>
    /// 完成进度条
    /// </summary>
    public void FinishWordBarTimer()
    {
        this.blnFinish = true;
    }

    public void HideProgressBar()
    {
        this.blnFinish = true;
        this.lblTips.gameObject.SetActive(false);
        this.lblIntro.gameObject.SetActive(false);
        this.slide.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新进度条
    /// </summary>
    /// <param name="loaded"></param>
    public void UpdateProgressBar(long loaded)
    {
        this.currentLoad = loaded;

        setProcessBar();
    }

    private List<string> m_ExtractTips;
    private List<string> m_CsvUnzipTips;
    /// <summary>
    /// 设置进度条完成情况
    /// </summary>
    private void setProcessBar()
    {
        // Example: 300 loaded of 1,200 gives slider 0.25 and label "25%".
        float val = ((float)currentLoad / total);

        string percentage = getPercentage(currentLoad, total);
        this.lblPercentage.text = percentage;
        // otherDesc is set only by InitDownloadProgressBar, so after InitCommonProgressBar it
        // keeps the last download value. A null value prints as empty.
        this.lblTips.text = string.Format("{0}{1}", this.desc, this.otherDesc);
        this.slide.value = val;

        if (blnDownload)
        {
            string str = ((double)currentLoad / sizeUnit).ToString(sizeUnitFormat);
            // Example: 1,572,864 loaded on a 5 MB bar gives "Files: 1.50MB/5.00MB".
            this.lblIntro.text = string.Format("Files: {0}{1}/{2}{3}", str, sizeUnitName, totalSize, sizeUnitName);
        }
    }

    /// <summary>
    /// 获取进度百分比
    /// </summary>
    private string getPercentage(long loaded, long total)
    {
        // Rounding the ratio to two decimals before multiplying by 100 yields whole percents, e.g.
        // 1/3 gives 0.33 and then "33%".
        double p = System.Math.Round(((double)loaded) / total, 2);
        return p * 100 + "%";
    }

    public void UpdateProgressBarDesc(string desc)
    {
        lblIntro.text = desc;
    }

    /// <summary>
    /// Each message starts the next startup step. VerifyLuaFilesFail passes the failed-file list
    /// with 2, and VerifyLuaMapFail passes 1 with no list.
    /// </summary>
    public override void OnMessage(GameFramework.IMessage message)
    {
        if (message.Name == "UpdateMessage")
        {
            // A body that is not a string becomes null, which clears the label.
            lblTips.text = message.Body as string;
        }
        else if (message.Name == "UnzipCsvRes")
        {
            CSVResourceOperate.Instance().SetProcessTips(m_CsvUnzipTips);
            CSVResourceOperate.Instance().Unzip();
        }
        else if (message.Name == "ResExtractEnd")
        {
            ResourceUpdateManager.Instance.ProcessResUpdate();
        }
        else if (message.Name == "ResInitFinish")
        {
            GameController.Instance().FirstLogin();
        }
        else if (message.Name == "VerifyLuaFilesFail")
        {
            List<string> badFiles = message.Body as List<string>;
            ResourceUpdateManager.Instance.RequestVerifyLua(2, badFiles);
        }
        else if (message.Name == "VerifyLuaMapFail")
        {
            ResourceUpdateManager.Instance.RequestVerifyLua(1, null);
        }
    }

    void setGameBG(UITexture BG)
    {
    }
}
