/*
 * Shows the assist-entry portrait popup for a plot step. If a Lua override for ShowView exists,
 * the call goes there instead. Otherwise the head picture, the name picture and the display
 * seconds are packed for UIAssistEnterView.
 */
using GameFramework;
/// <summary>
/// 助出逻辑,暂时只显示立绘
/// </summary>
internal class AssistEnterLogic
{
    public static AssistEnterLogic Instance
    {
        get
        {
            return SingletonPool.Get<AssistEnterLogic>();
        }
    }

    public void ShowView(PlotCfg cfg)
    {
        if (CSharpFunctionToLua.Check("AssistEnterLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("AssistEnterLogic", "ShowView", cfg);
            return;
        }

        ViewData viewData = new ViewData();
        float continueSecond = 0f;
        // A continueTime that fails to parse leaves 0 seconds.
        float.TryParse(cfg.continueTime, out continueSecond);
        viewData.data = new object[]
        {
            cfg.assistHeadPic,
            cfg.assistNamePic,
            continueSecond
        };
        UIManager.Instance.ShowView<UIAssistEnterView>(ViewID.UI_Plot_AssistEnter, viewData);
    }
}
