/*
 * Handles the account login and registration screen: showing and closing it, and turning the
 * confirm, quick-register and SDK buttons into login requests. Handlers that consult
 * CSharpFunctionToLua forward to a Lua function of the same name and return when one exists.
 * Logins go through NetMsg_Login.SendMsgLoginPlatform, using the login server host and port from
 * LoginServerAddressInfo after ParseIpAndPort.
 */
using UnityEngine;
using GameFramework;

public class LoginAndRegistLogic{
    //注册界面管理器
    private static UILoginAndRegistView view;
    //显示界面
    public static void show()
    {
        if (CSharpFunctionToLua.Check("LoginAndRegistLogic", "show")) { CSharpFunctionToLua.CallLuaFunction("LoginAndRegistLogic", "show", new object[] { }); return; }
        view = UILoginAndRegistView.Show();
        // Passes true here, whereas LoadGameLogic.show passes false to the same background call.
        UILoginBackGoundView.setTipsFalse(true);
        view.ShowInfo();
    }

    /// <summary>
    /// 关闭参考 登录账号输入界面
    /// </summary>
    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("LoginAndRegistLogic", "CloseShow")) { CSharpFunctionToLua.CallLuaFunction("LoginAndRegistLogic", "CloseShow", new object[] { }); return; }
        if (view)
        {
            UIManager.Instance.CloseView(view.ID);
        }
        view = null;
    }

    public static void OnButtonBackClose(GameObject source)
    {
        CloseShow();
    }

    /// <summary>
    /// 帐号密码匹配成功，走登录win流程。
    /// </summary>
    /// <param name="obj"></param>
    public static void confirmOnClick(GameObject obj)
    {
        if (CSharpFunctionToLua.Check("LoginAndRegistLogic", "confirmOnClick")) { CSharpFunctionToLua.CallLuaFunction("LoginAndRegistLogic", "confirmOnClick", new object[] { obj }); return; }
        string name = view.m_name.GetComponent<UIInput>().value;
        string passwd = view.m_passwd.GetComponent<UIInput>().value;
        // The typed name is stored as the current account before the empty check.
        UILoginAndRegistView.currentAccount = name;
        // Only exactly empty fields are rejected; whitespace-only input is sent.
        if (string.Empty.Equals(name) || string.Empty.Equals(passwd)) //判断是否为空
        {
            UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("205").Text, "!@#$%^&*()", eMsgBoxType.MB_OK);
            return;
        }
        // Resolves the login server address if that has not been done; ParseIpAndPort returns at
        // once when a host is already stored.
        LoginServerAddressInfo.GetInstance().ParseIpAndPort();


        NetMsg_Login.SendMsgLoginPlatform(name, passwd, LoginServerAddressInfo.GetInstance().Host, LoginServerAddressInfo.GetInstance().Port, string.Empty);
    }

    public static void quickRegistOnClick(GameObject obj)
    {
        if (CSharpFunctionToLua.Check("LoginAndRegistLogic", "quickRegistOnClick")) { CSharpFunctionToLua.CallLuaFunction("LoginAndRegistLogic", "quickRegistOnClick", new object[] { obj }); return; }
        LoginServerAddressInfo adress = LoginServerAddressInfo.GetInstance();
        adress.ParseIpAndPort();
        // Quick registration sends empty credentials to the login platform.
        NetMsg_Login.SendMsgLoginPlatform(string.Empty, string.Empty, adress.Host, adress.Port, string.Empty);

        // Clears the zone number and name stored under the keys formed by appending an underscore.
        PlayerPrefs.SetString(UILoginAndRegistView.zoneNum + "_", string.Empty);
        PlayerPrefs.SetString(UILoginAndRegistView.zoneName + "_", string.Empty);

    }


    //读取服务器端返回信息ACCOUNT_ID 如果返回值为FALSE。再次
    public static void ReconnectLoginServer(string accountId, string pwd, string host, int port)
    {
        NetMsg_Login.SendMsgLoginPlatform(accountId, pwd, host, port, string.Empty);
    }

    public static string getUerIdKey()
    {
        return UILoginAndRegistView.userIdKey;
    }


    public static void ShowQQLogin(GameObject obj)
    {
    }

    public static void ShowWeiXinLogin(GameObject obj)
    {
    }

    //自己不需要登录 SDK有登录界面；
    public static void ShowSDKLogin(GameObject obj)
    {
        // The SDK shows its own login UI, so no local screen is opened here.
        SDKMgr.GetInstance().LoginSDK();
        Debug.Log("showsdklogin");
    }
}
