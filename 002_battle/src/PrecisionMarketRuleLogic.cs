/*
 * Opens the rule popup with configured text and wires its close button.
 */
using System.Text;
using GameFramework;

public class PrecisionMarketRuleLogic
{
    public static PrecisionMarketRuleLogic Instance
    {
        get
        {
            return SingletonPool.Get<PrecisionMarketRuleLogic>();
        }
    }

    public static void Show()
    {
        PrecisionMarketRuleView.Show(Instance.InitEvent, ChineseCfgHelper.instance.GetString(""));
    }

    void InitEvent(PrecisionMarketRuleView view)
    {
        if (view)
        {
            view.SetCloseEvent(ClickCloseBtnEvent);
        }
    }

    /// <summary>
    /// Closes ViewID.ActivityMain, the id under which PrecisionMarketRuleView.Show opens the popup.
    /// </summary>
    void ClickCloseBtnEvent()
    {
        UIManager.Instance.CloseView(ViewID.ActivityMain);
    }
}
