/*
 * Controller for choosing a target magic to inherit into. The instance from SingletonPool holds
 * the view data. Show clears the data, stores the source magic ID and opens
 * MagicInheritSelectView, binding the data to the view's UpdateView. Each public entry first asks
 * CSharpFunctionToLua whether a Lua handler exists for this class and method name. If one does,
 * the arguments go there and the C# body is skipped.
 */
using UnityEngine;

public class MagicInheritSelectLogic
{
    MagicHandbookSelectViewData m_ViewData = new MagicHandbookSelectViewData();
    public static MagicInheritSelectLogic Instance()
    {
        return SingletonPool.Get<MagicInheritSelectLogic>();
    }

    public static void Show(string magicID)
    {
        if (CSharpFunctionToLua.Check("MagicInheritSelectLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicInheritSelectLogic", "Show", magicID);
            return;
        }
        // The data is cleared before the source is set, so a target chosen during an earlier
        // opening is dropped.
        Instance().ClearViewData();
        Instance().SetViewData(magicID);
        // InitViewEvent can run twice, once directly from Show and once on activation. Each run
        // registers the view again and fires an update.
        MagicInheritSelectView.Show(Instance().InitViewEvent);
    }

    void InitViewEvent(MagicInheritSelectView view)
    {
        if (view)
        {
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    void SetViewData(string magicID)
    {
        m_ViewData.SetSourceMagicID(magicID);
    }

    public void SetTargetMagic(string id)
    {
        if (CSharpFunctionToLua.Check("MagicInheritSelectLogic", "SetTargetMagic"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicInheritSelectLogic", "SetTargetMagic", id);
            return;
        }
        m_ViewData.SetTargetMagicID(id);
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("MagicInheritSelectLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicInheritSelectLogic", "UpdateView");
            return;
        }
        m_ViewData.Fire();
    }

    public void ClearViewData()
    {
        if (CSharpFunctionToLua.Check("MagicInheritSelectLogic", "ClearViewData"))
        {
            CSharpFunctionToLua.CallLuaFunction("MagicInheritSelectLogic", "ClearViewData");
            return;
        }
        m_ViewData.ClearData();
    }
}
