/*
 * Lazily created singleton that opens and closes the worship intro view. Show and Hide first ask
 * CSharpFunctionToLua for a Lua override, and if one exists they call it and return. Otherwise
 * Show opens the view and wires its close button to Hide.
 */
using GameFramework;
using UnityEngine;
using NSGameData;

public class UIWorshipIntroLogic
{
  
    private static UIWorshipIntroLogic m_Instance;
    public static UIWorshipIntroLogic instance { get { if (m_Instance == null) { m_Instance = new UIWorshipIntroLogic(); } return m_Instance; } }

    UIWorshipIntroView view;
    public void Show()
    {   
        if(CSharpFunctionToLua.Check("UIWorshipIntroLogic","Show"))
        {
           CSharpFunctionToLua.CallLuaFunction("UIWorshipIntroLogic","Show",new object[]{});
           return;
        }
        view = UIWorshipIntroView.Show();
        InitView();
    }

    void InitView()
    {
        view.OnClickClose = go => { Hide(); };
        view.AddDelegate();
    }

    public void Hide()
    {  
        if(CSharpFunctionToLua.Check("UIWorshipIntroLogic","Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIWorshipIntroLogic","Hide",new object[]{});
           return;
        }
        // Unity's overloaded bool check: it returns early when Show never ran or the view object
        // was destroyed.
        if (!view)
            return;

        UIManager.Instance.CloseView(view);
    }
    
}
