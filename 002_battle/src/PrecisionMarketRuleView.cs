/*
 * Popup that displays a rule text. Show passes the text through ViewData, and InitData casts it
 * back to a string and writes it to the label. Clicking the background collider or the close
 * button closes it.
 */
using System;
using GameFramework;

public class PrecisionMarketRuleView : UIBaseView
{
    UILabel m_RuleDes;
    UnityEngine.GameObject m_CloseBtn;

    public static void Show(Action<PrecisionMarketRuleView> InitEvent, string rule)
    {
        ViewData viewData = new ViewData();
        viewData.data = rule;
        // InitEvent gets whatever ShowView returns; the rule logic's InitEvent skips a null or
        // destroyed view.
        var instance = UIManager.Instance.ShowView<PrecisionMarketRuleView>(ViewID.ActivityMain, viewData);
        InitEvent(instance);
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
        // The cast throws if data holds anything other than a string or null.
        string rule = (string)viewData.data;
        ShowRule(rule);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ColliderEvent = delegate
        {
            uiManager.CloseView(ID);
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_RuleDes = gameObject.FindThenScript<UILabel>("");
        m_CloseBtn = gameObject.FindCom("");
    }

    void ShowRule(string str)
    {
        m_RuleDes.text = str;
    }

    public void SetCloseEvent(Action action)
    {
        UIEventListener.Get(m_CloseBtn).onClick = delegate(UnityEngine.GameObject go)
        {
            UnityEngine.Debug.Log(go.name);
            action();
        };
    }
}
