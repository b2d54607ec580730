/*
 * Singleton that wires up the main screen. On first access it registers MainViewNewCommand and
 * three event handlers, so the button command and flag updates only work once Instance has been
 * read. ShowMainView hands the work to a Lua function when one is registered, and otherwise opens
 * the view itself. The two change flags are set by events and are not cleared here.
 */
using UnityEngine;
using GameFramework;

public class MainViewNewLogic {
    public bool fashionHaveChanged = false;
    public bool magicHaveChanged = false;
    static MainViewNewLogic m_instance = null;
    /// <summary>
    /// Created lazily on first read, so the registrations in the constructor run exactly once.
    /// </summary>
    public static MainViewNewLogic Instance {
        get {
            if(m_instance == null) {
                m_instance = new MainViewNewLogic();
            }
            return m_instance;
        }
    }

    private MainViewNewLogic() {
        // Create only command
        AppFacade.Instance.RegisterCommand("MainViewNewCommand", typeof( MainViewNewCommand));
        //注册事件
        UIEventSystem.UIEventMgr.Register(FashionChangedEvent.FashionChanged.ToString(), FashionChanged);
        UIEventSystem.UIEventMgr.Register(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString(), ChangeMagic);
        UIEventSystem.UIEventMgr.Register(InterLayer.LoadSceneEvent.startToLoad.ToString(), StartToLoadScene);
    }

    //显示mainview
    public void ShowMainView(MainViewNewOpenStateEnum state = MainViewNewOpenStateEnum.Normal) {
        // When Lua has this function, the call goes to Lua and the C# path below is skipped
        // entirely.
        if(CSharpFunctionToLua.Check("MainViewNewLogic", "ShowMainView")) {
            CSharpFunctionToLua.CallLuaFunction("MainViewNewLogic", "ShowMainView", state);
            return;
        }
        UIManager.Instance.ShowView<MainViewNew>(ViewID.UI_MainViewNew, null, null);
        // Any non-Normal state is raised as an event named after the enum value, once the view has
        // been asked to show.
        if(state != MainViewNewOpenStateEnum.Normal) {
            UIEventSystem.UIEventMgr.Raise(state.ToString());
        }
    }

    public void TestCSharpToLuaFunction(string parm1, int parm2) {
        if(CSharpFunctionToLua.Check("MainViewNewLogic", "TestCSharpToLuaFunction")) {
            object retObj = CSharpFunctionToLua.CallLuaFunction("MainViewNewLogic", "TestCSharpToLuaFunction", parm1, parm2);
            // The Lua result is converted to int and then dropped.
            int ret = (int)CSharpFunctionToLua.ConvertReturnValue(retObj, "int");
            return;
        }
        Debug.LogError(parm1+"  "+parm2);
    }

    void FashionChanged(string type, object obj) {
        fashionHaveChanged = true;
    }
    void ChangeMagic(string type, object obj) {
        magicHaveChanged = true;
    }

    void StartToLoadScene(string type, object obj) {
        // Starting any scene load clears the cached main city transform.
        MainCityTransformCache.maincityCache = null;
    }
}
