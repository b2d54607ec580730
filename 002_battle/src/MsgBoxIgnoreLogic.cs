/// <summary>
/// Runs a confirm dialog with an optional ignore choice. ShowView hands the data to a Lua override
/// when CSharpFunctionToLua reports one; otherwise it stores the data and opens MsgBoxIgnoreView,
/// whose buttons InitView wires. Close and cancel only close the view. Sure runs SureAction, then
/// runs IgnoreAction only if it is set and the user ticked the choice, then closes the view.
/// </summary>
public class MsgBoxIgnoreLogic
{
    private MsgBoxIgnoreViewData viewData;

    public static MsgBoxIgnoreLogic Instance
    {
        get
        {
            return SingletonPool.Get<MsgBoxIgnoreLogic>();
        }
    }

    private void InitView(MsgBoxIgnoreView view)
    {
        view.SetCloseEvent(delegate ()
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
        view.SetCancelEvent(delegate ()
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
        view.SetSureEvent(delegate ()
        {
            viewData.SureAction();
            if (null != viewData.IgnoreAction && viewData.UserChoice)
            {
                viewData.IgnoreAction();
            }
            GameFramework.UIManager.Instance.CloseView(view);
        });
        view.SetChoiceEvent(delegate ()
        {
            var userChoice = !viewData.UserChoice;
            viewData.UserChoice = userChoice;
            view.UpdateView();
        });
    }

    public void ShowView(MsgBoxIgnoreViewData aViewData)
    {
        if(CSharpFunctionToLua.Check("MsgBoxIgnoreLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("MsgBoxIgnoreLogic", "ShowView", new object[] { aViewData });
            return;
        }
        // The data is stored before the view opens because the button handlers and the view's
        // UpdateView read this field when they run.
        viewData = aViewData;
        MsgBoxIgnoreView.Show(InitView);
    }

    public MsgBoxIgnoreViewData GetViewData()
    {
        return viewData;
    }
}
