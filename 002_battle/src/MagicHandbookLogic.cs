/*
 * Controller for the magic handbook screen that keeps the selected magic type in a
 * MagicHandbookViewData and redraws the view by firing it. Show, SetSelectType and UpdateView each
 * hand off to a same-named Lua function when one is registered. Otherwise Show opens the view with
 * two callbacks: InitViewEvent for the first open, which resets the selection to the sword type,
 * and RecoverViewEvent for a return, which keeps the prior selection.
 */
using GameFramework;

public class MagicHandbookLogic
{

    private MagicHandbookViewData m_ViewData = new MagicHandbookViewData();

    public MagicHandbookLogic()
    {
    }

    public static MagicHandbookLogic Instance()
    {
        return SingletonPool.Get<MagicHandbookLogic>();
    }
     
    public static void Show()
    {
        if (CSharpFunctionToLua.Check("MagicHandbookLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicHandbookLogic", "Show");
            return;
        }

        MagicHandbookView.Show(Instance().InitViewEvent, Instance().RecoverViewEvent);
    }

    //回到该界面执行
    private void RecoverViewEvent(MagicHandbookView view)
    {
        if (view)
        {
            view.SetOnShowViewEvent(OnShowViewEvent);
            // The view's redraw callback is registered before Fire, so this Fire reaches the view.
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void InitViewEvent(MagicHandbookView view)
    {
        if (view)
        {            
            SetViewData();
            view.SetOnShowViewEvent(OnShowViewEvent);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    private void OnShowViewEvent()
    {
        m_ViewData.Fire();
    }

    //仅第一次初始化时需执行
    private void SetViewData()
    {
        m_ViewData.SetSelectMagicType(MagicType.SwordType);
    }

    public void SetSelectType(MagicType type)
    {
        if (CSharpFunctionToLua.Check("MagicHandbookLogic", "SetSelectType"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicHandbookLogic", "SetSelectType", type);
            return;
        }

        m_ViewData.SetSelectMagicType(type);
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("MagicHandbookLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicHandbookLogic", "UpdateView");
            return;
        }

        m_ViewData.Fire();
    }
}
