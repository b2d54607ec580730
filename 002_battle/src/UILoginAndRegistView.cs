/*
 * Builds the login screen. It binds the inputs and login buttons, fills an account drop-down from
 * up to six saved account slots, and prefills the name and stored password of the first listed
 * account. Every click handler is a static LoginAndRegistLogic method, and only the SDK login
 * button stays active after binding. Picking an account refills the inputs and applies that
 * account's sound switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using GameFramework;

public class UILoginAndRegistView : UIBaseView
{
    public GameObject m_name;
    public GameObject m_passwd;
    public GameObject m_confirmBtn;
    public GameObject m_quickRegist;
    public GameObject m_loginAndRegist;

    public GameObject m_loginQQ;
    public GameObject m_loginWeixin;
    public GameObject m_SdkLogin;
    public GameObject m_xiala;

    public UIPopupList m_MenuMenu;
    public UIPopupList m_ServerIPList;
    /// <summary>
    /// These are shared key strings and the current account name. UILoadGameView joins zoneNum or
    /// zoneName with currentAccount, as in "login_zoneNum_" plus the account.
    /// </summary>
    public static string userIdKey = "login_userId_key";
    public static string tokenKey = "login_token";
    public static string zoneNum = "login_zoneNum";
    public static string zoneName = "login_zoneName";
    public static string currentAccount = String.Empty;
    private UISprite dropIcon;
    public static UILoginAndRegistView Show()
    {
        UIManager.Instance.ShowView<UILoginAndRegistView>(ViewID.UILoginAndRegist);
        return uiManager.GetView(ViewID.UILoginAndRegist) as UILoginAndRegistView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetFixedViewProperty();
        SetNormalViewProperty();
        ShowMode = UIViewShowMode.NeedBackgroundView;
    }

    protected override void OnBindViewElements()
    {
        m_loginAndRegist = gameObject;
        GameObject loginAndRegist = gameObject;
        Vector3 loginAndRegistPos = loginAndRegist.transform.localPosition;
        loginAndRegist.transform.localPosition = new Vector3(loginAndRegistPos.x, loginAndRegistPos.y, -500);
        m_name = loginAndRegist.transform.FindChild("LoginUserNameInput").gameObject;
        m_passwd = loginAndRegist.transform.FindChild("LoginPasswdInput").gameObject;
        m_confirmBtn = loginAndRegist.transform.FindChild("ConfirmBtn").gameObject;
        m_quickRegist = loginAndRegist.transform.FindChild("QuickRegist").gameObject;
        m_loginWeixin = loginAndRegist.transform.FindChild("WeiChatLoad").gameObject;
        m_xiala = loginAndRegist.transform.FindChild("bg_XiaLA").gameObject;
        m_loginQQ = loginAndRegist.transform.FindChild("QQLoad").gameObject;
        m_MenuMenu = loginAndRegist.transform.FindChild("bg_XiaLA/MenuMenu").GetComponent<UIPopupList>();
        m_ServerIPList = loginAndRegist.transform.FindChild("ServerIPList").GetComponent<UIPopupList>();
        m_SdkLogin = loginAndRegist.transform.FindChild("SDKLogin").gameObject;
        dropIcon = loginAndRegist.transform.FindChild("bg_XiaLA/MenuMenu/Sprite").GetComponent<UISprite>();
        // list is the popup's own item list, so each Add fills the drop-down directly.
        List<string> list = m_MenuMenu.items;
        // Slots are read from accountKey_5 down to accountKey_0, and empty ones are skipped. With
        // only slots 0 and 2 saved, an initially empty list becomes [slot 2 account, slot 0
        // account].
        for (int i = 5; i >= 0; i--)
        {
            string account = LocalDataMgr.instance.GetString("accountKey_" + i);
            if (!string.IsNullOrEmpty(account))
            {
                list.Add(account);
            }
        }
        // The first list entry is prefilled together with its password from "passwd_" plus the
        // name. With no entries, the inputs stay blank and no sound settings are applied.
        string acccount = (list == null || list.Count <= 0) ? string.Empty : list[0];
        if (!string.IsNullOrEmpty(acccount))
        {
            string passwd = LocalDataMgr.instance.GetString("passwd_" + acccount);
            m_name.GetComponent<UIInput>().value = acccount;
            m_passwd.GetComponent<UIInput>().value = passwd;
            AdjustPlayBackgroud(acccount);
        }
        UIEventListener.Get(m_confirmBtn).onClick = LoginAndRegistLogic.confirmOnClick;
        UIEventListener.Get(m_quickRegist).onClick = LoginAndRegistLogic.quickRegistOnClick;
        UIEventListener.Get(m_loginQQ).onClick = LoginAndRegistLogic.ShowQQLogin;
        UIEventListener.Get(m_loginWeixin).onClick = LoginAndRegistLogic.ShowWeiXinLogin;

        UIEventListener.Get(m_SdkLogin).onClick = LoginAndRegistLogic.ShowSDKLogin;

        // Handlers were attached to every button above, but only the SDK login button stays
        // visible. The name and password inputs, the drop-down and the other buttons are hidden.
        m_SdkLogin.SetActive(true);
        m_confirmBtn.SetActive(false);
        m_loginQQ.SetActive(false);
        m_loginWeixin.SetActive(false);
        m_quickRegist.SetActive(false);
        m_name.SetActive(false);
        m_passwd.SetActive(false);
        m_xiala.SetActive(false);
        EventDelegate.Add(m_MenuMenu.onChange, select);

        // Flips the arrow vertically while the list is open and horizontally when it closes. The
        // Unity null check skips the flip if the sprite is missing or destroyed.
        m_MenuMenu.clickAction = (isShow) =>
        {
            if (!dropIcon)
                return;

            if (isShow)
                dropIcon.flip = UIBasicSprite.Flip.Vertically;
            else
                dropIcon.flip = UIBasicSprite.Flip.Horizontally;

        };
        m_ServerIPList.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the account's music and effect switches, where a stored 1 or a missing value means on.
    /// It then starts the login music or disables background sound, and enables or disables effect
    /// sound.
    /// </summary>
    private void AdjustPlayBackgroud(string accountID)
    {
        bool isOpenMusic = LocalDataMgr.GetInt(accountID + "GameMusic", 1) == 1 ? true : false;
        if (isOpenMusic)
        {
            SoundManager.Instance.m_curBgSoundPath = string.Empty;
            SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
            SoundManager.Instance.EnableBgSound();
        }
        else
        {
            SoundManager.Instance.DisableBgSound();
        }

        bool isOpenGameEffect = LocalDataMgr.GetInt(accountID + "GameEffects", 1) == 1 ? true : false;
        if (isOpenGameEffect)
        {
            SoundManager.Instance.EnableEffectSound();
        }
        else
        {
            SoundManager.Instance.DisableEffectSound();
        }
    }

    /// <summary>
    /// Returns the account in slot 0. This can differ from the account prefilled at bind time,
    /// which comes from the highest filled slot.
    /// </summary>
    public static string GetAccountID()
    {
        return LocalDataMgr.instance.GetString("accountKey_" + 0);
    }


    private void select()
    {
        // UIPopupList.current is the list that raised onChange, and its value is the chosen
        // account name.
        string account = UIPopupList.current.value;
        m_name.GetComponent<UIInput>().value = account;
        m_passwd.GetComponent<UIInput>().value = LocalDataMgr.instance.GetString("passwd_" + account);
        AdjustPlayBackgroud(account);

    }


    public void ShowInfo()
    {


    }

}
