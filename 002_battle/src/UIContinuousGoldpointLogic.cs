/*
 * Lazily created singleton that opens and closes the continuous gold-point result view. Each
 * public method first asks CSharpFunctionToLua whether a Lua implementation is registered for it;
 * if so, it forwards the call and returns without touching the C# view.
 */
using GameFramework;
using UnityEngine;
using Privilege;

public class UIContinuousGoldpointLogic {
    private static UIContinuousGoldpointLogic m_Instance;

    private UIContinuousGoldpointView view;

    public static UIContinuousGoldpointLogic instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIContinuousGoldpointLogic();
            }
            return m_Instance;
        }
    }

    //显示金手指界面
    //mTagcfgBuyCoin:metadata
    public void Show(MainService.TagCfgBuyCoin mTagcfgBuyCoin)
    {
        if(CSharpFunctionToLua.Check("UIContinuousGoldpointLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIContinuousGoldpointLogic", "Show", mTagcfgBuyCoin);
            return;
        }
		
        view = UIContinuousGoldpointView.Show(mTagcfgBuyCoin);
        // InitView must follow Show, since it writes the button delegates onto the returned view
        // before AddDelegate binds them.
        InitView();
    }



    private void InitView()
    {
        view.CloseContinuouseUseUI = (GameObject go) =>
        {
            Hide(); 
        };

        // Confirm notifies the server with EMST_CONTINUOUS_COIN_CLOSE_VIEW before hiding; the
        // close handler only hides.
        view.ConfirmBtnClick = (GameObject go) =>
        {
			NetMsg_Main.sendMainMsg(MainService.EMainServiceType.EMST_CONTINUOUS_COIN_CLOSE_VIEW);
            this.Hide();
        };

        view.AddDelegate();
    }
    public void Hide()
    {
        if(CSharpFunctionToLua.Check("UIContinuousGoldpointLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIContinuousGoldpointLogic", "Hide");
            return;
        }
		
        UIManager.Instance.CloseView(view, null);
    }

}
