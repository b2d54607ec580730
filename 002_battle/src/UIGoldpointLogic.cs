/*
 * Lazily created singleton controller for the gold-point purchase view. Show checks the GOLD_POINT
 * open-level rule, opens the view and wires its four buttons. ShowPopup either asks first through
 * a yes/no message box or opens directly. The buy buttons check the purchase-count privilege
 * against the role's BuyCoinTimes before sending a single or continuous buy request, and results
 * arrive through BuyOneSuccess and ContinuousBuySuccess. Each public method and IsShow first defer
 * to a Lua implementation when CSharpFunctionToLua reports one.
 */
using GameFramework;
using UnityEngine;
using Privilege;

public class UIGoldpointLogic {
    public delegate void Callback();

    private static UIGoldpointLogic m_Instance;

    private Callback callback;

    private UIGoldpointView view;

    public static UIGoldpointLogic instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIGoldpointLogic();
            }
            return m_Instance;
        }
    }
    public void Show() 
    {
        if (CSharpFunctionToLua.Check("UIGoldpointLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIGoldpointLogic", "Show");
            return;
        }

        // When CheckOpenIsTips returns false, this stops before opening or rewiring the view.
        if (!checkCanOpen())
            return;
        view = UIGoldpointView.Show();
        InitView();
    }


    private bool checkCanOpen()
    {
        var player = NSGameData.GameData.MainRole;
        return OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.GOLD_POINT);
    }


    public void ShowPopup(Callback _callback = null)
    {
        if (CSharpFunctionToLua.Check("UIGoldpointLogic", "ShowPopup"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIGoldpointLogic", "ShowPopup", _callback);
            return;
        }
        callback = _callback;

        // A non-null callback selects the confirm-first path, and the message box's answer goes to
        // BoxCallback. Without one, BoxCallback is called with MB_YES directly, so the view opens
        // at once.
        if (callback != null)
        {
            string boxText = ChineseCfgHelper.instance.GetString("LESS_COIN_USE_GOLDHAND");
            UIMsgBox.Show(boxText, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text, eMsgBoxType.MB_YESNO, BoxCallback, null);
        }
        else
        {
            BoxCallback(eMsgBoxType.MB_YES);
        }

    }

    private void BoxCallback(eMsgBoxType type)
    {
        // Any answer other than MB_YES leaves the view closed.
        if (type == eMsgBoxType.MB_YES)
        {
            Show();
        }
    }

    private void InitView()
    {

        view.UseGoldHandOnClick = (GameObject go) =>
        {
            int times = 0;
           
            // Single use asks CheckCnt whether another purchase fits the PrivilegeBuyPurseNumber
            // count, given the BuyCoinTimes already used. Only then is EMST_BUY_ONE_COIN sent.
            bool canUse = PrivilegeDataMgr.CheckCnt<LoginPrivilegeNames>(
                        LoginPrivilegeNames.PrivilegeBuyPurseNumber,
                        NSGameData.GameData.MainRole.BuyCoinTimes,
                        out times);
            if (canUse)
            {
                NetMsg_Main.sendMainMsg(MainService.EMainServiceType.EMST_BUY_ONE_COIN);
            }
        };

        view.ContinuousUseBtnOnClick = (GameObject go) =>
        {
            int times = 0;
            int sendTimes = 10;
            // Continuous use asks CheckCanUseTime with a count of 10. EMST_CONTINUOUS_BUY_COIN is
            // sent only if that check passes.
            bool canUse = PrivilegeDataMgr.CheckCanUseTime<LoginPrivilegeNames>(
                        LoginPrivilegeNames.PrivilegeBuyPurseNumber,
                        NSGameData.GameData.MainRole.BuyCoinTimes,
                        sendTimes,
                        out times);
            if (canUse)
            {
                NetMsg_Main.sendMainMsg(MainService.EMainServiceType.EMST_CONTINUOUS_BUY_COIN);
            }
        };
		
        view.SeeVipOnClick = (GameObject go) =>
        {
            VipLogic.Instance.ShowView(eTabVip.Privilege);
        };

        view.CloseGoldHandOnClick = (GameObject go) =>
        {
            Hide();
        };

        view.AddDelegate();
    }

    public void ContinuousBuySuccess(System.Collections.Generic.List<MainService.TagCfgBuyCoin> buyList)
    {
        if (CSharpFunctionToLua.Check("UIGoldpointLogic", "ContinuousBuySuccess"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIGoldpointLogic", "ContinuousBuySuccess", buyList);
            return;
        }
		
        // Results are passed on only while the view is showing, so a reply that arrives after the
        // view closed is dropped.
        if (IsShow)
            view.ContinuousBuySuccess(buyList);
    }

    public void BuyOneSuccess(MainService.TagCfgBuyCoin tagCfgBuyCoin)
    {
        if (CSharpFunctionToLua.Check("UIGoldpointLogic", "BuyOneSuccess"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIGoldpointLogic", "BuyOneSuccess", tagCfgBuyCoin);
            return;
        }
		
        if (IsShow)
            view.BuyOneSuccess(tagCfgBuyCoin);
    }



    public bool IsShow
    {
        get
        {
            if (CSharpFunctionToLua.Check("UIGoldpointLogic", "IsShow"))
            {
                object luaRet = CSharpFunctionToLua.CallLuaFunction("UIGoldpointLogic", "IsShow");
                return (bool)CSharpFunctionToLua.ConvertReturnValue(luaRet, "bool");
            }
			
            // The UnityEngine.Object bool conversion is false for a destroyed view as well as a
            // null one.
            return view && view.IsOnShowing;
        }
    }
    public void Hide()
    {
        if (CSharpFunctionToLua.Check("UIGoldpointLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIGoldpointLogic", "Hide");
            return;
        }
		
        if (view)
        {
            UIManager.Instance.CloseView(view);
        }
    }
}
