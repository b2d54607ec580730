/*
 * Runs the load-game screen. It binds the server labels and buttons, sends their clicks to static
 * LoadGameLogic handlers, and has LoadGameLogic fill the screen each time the view is shown. The
 * server setters update the labels and PlayerPrefs together. Per-account keys are built from the
 * zone keys and the current account kept as statics on UILoginAndRegistView, so that account
 * should be set before the setters run. PlaySound applies the logged-in account's saved music and
 * effect switches.
 */
using System;
using System.Text;
using UnityEngine;
using GameFramework;

public class UILoadGameView : UIBaseView {
    private UILabel serverIdLabel;
    private UILabel serverNameLabel;
    private GameObject selectServerLabel;
    private GameObject loadGameBtn;
    private GameObject loadGame;
    private GameObject logoutBtn;

    /// <summary>
    /// Asks UIManager to open the view, then fetches it back by ViewID. The cast yields null if the
    /// registered view is not a UILoadGameView.
    /// </summary>
    public static UILoadGameView Show() {
        UIManager.Instance.ShowView<UILoadGameView>(ViewID.UILoadGame);
        return uiManager.GetView(ViewID.UILoadGame) as UILoadGameView;
    }

    protected override void InitViewProperty() {
        base.InitViewProperty();
        SetFixedViewProperty();
        SetNormalViewProperty();
        ShowMode = UIViewShowMode.NeedBackgroundView;
    }

    protected override void OnBindViewElements() {
        loadGame = this.gameObject;
        Vector3 loadGamePos = loadGame.transform.localPosition;
        loadGame.transform.localPosition = new Vector3(loadGamePos.x, loadGamePos.y, -500);
        serverIdLabel = loadGame.transform.FindChild("serverIdLabel").GetComponent<UILabel>();
        serverNameLabel = loadGame.transform.FindChild("serverNameLabel").GetComponent<UILabel>();
        selectServerLabel = loadGame.transform.FindChild("Sprite/selectServerLabel").gameObject;
        loadGameBtn = loadGame.transform.FindChild("LoadGameBtn").gameObject;
        logoutBtn = loadGame.transform.FindChild("LoginoutBtn").gameObject;
        // Only the select-server label and the load button are wired here. The logout button gets
        // its handler later, through LogoutBtnClick.
        UIEventListener.Get(selectServerLabel).onClick = LoadGameLogic.selectServerOnClick;
        UIEventListener.Get(loadGameBtn).onClick = LoadGameLogic.loadGameBtnOnClick;
        String accountID = LocalDataMgr.instance.GetString("accountKey_" + 0);
    }

    protected override void OnShowView() {
        InitView();
        base.OnShowView();
    }

    private void InitView() {
        LoadGameLogic.GetInstance().InitView();
    }

    public void SetServerNum(string serverNum) {
        if (!String.IsNullOrEmpty(serverNum)) {
            // The label shows the number with an S prefix, so "12" becomes "S12". A null or empty
            // number clears the label.
            serverIdLabel.text = "S" + serverNum;
        } else {
            serverIdLabel.text = string.Empty;
        }
        // The raw number, without the prefix, is saved under "login_zoneNum_" plus the current
        // account, so each account keeps its own server.
        PlayerPrefs.SetString(UILoginAndRegistView.zoneNum + "_" + UILoginAndRegistView.currentAccount, serverNum);
    }
    public void SetServerName(string serverName) {
        serverNameLabel.text = serverName;
        // The name is saved twice: once under a shared key and once per account, in the same way
        // as the number in SetServerNum.
        PlayerPrefs.SetString("serverName", serverName);
        PlayerPrefs.SetString(UILoginAndRegistView.zoneName + "_" + UILoginAndRegistView.currentAccount, serverName);
    }

    public void LogoutBtnClick(Action action) {
        logoutBtn.GetComponent<UIButton>().SetClickEvent(action);
    }

    public void SetServerListState(bool isVisible = true) {
        isVisible = true;
        serverIdLabel.gameObject.SetVisible(isVisible);
        serverNameLabel.gameObject.SetVisible(isVisible);
        selectServerLabel.SetVisible(isVisible);
    }

    public void PlaySound() {
        //Game Music
        bool isOpenMusic = false;

        //Game Effect
        bool isOpenGameEffect = false;
        // Both switches stay off when there is no account data, so the music stops and effects are
        // disabled.
        tagAccountData accountData = GameController.Instance().AccountData;
        if (accountData != null) {
            // A stored 1 means on, and so does a missing value, because the default is 1. Any
            // other stored value means off.
            isOpenMusic = LocalDataMgr.GetInt(accountData.accountId + "GameMusic", 1) == 1 ? true : false;
            isOpenGameEffect = LocalDataMgr.GetInt(accountData.accountId + "GameEffects", 1) == 1 ? true : false;
        }
        if (isOpenMusic) {
            SoundManager.Instance.m_curBgSoundPath = string.Empty;
            SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
            SoundManager.Instance.ResumeBgSound();
        } else {
            SoundManager.Instance.StopBgSound();
        }

        if (isOpenGameEffect) {
            SoundManager.Instance.EnableEffectSound();
        } else {
            SoundManager.Instance.DisableEffectSound();
        }
    }
}
