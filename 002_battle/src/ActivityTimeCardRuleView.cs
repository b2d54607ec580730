/*
 * Shows a popup with the time card rules and can scroll it to the section for one card tier. Show
 * opens the view through the UI manager and returns the instance, so the caller can call
 * ScrollRuleView on it right away. The activation callback runs InitUIView, which wires the close
 * button. Each time the view is shown, UpdateView refills the title and body from the single type
 * config row. OnBindViewElements finds the labels and the scroll view by their child paths, so it
 * must already have run.
 */
using UnityEngine;
using GameFramework;

public class ActivityTimeCardRuleView:UIBaseView
{
    UIButton btnClose;
    UIScrollView scrollGO;
    UILabel ruleTitle;
    UILabel ruleContent;

    /// <summary>
    /// Returns the instance looked up by its ID right after the show request. The close button is
    /// wired only by the activation callback, through InitUIView.
    /// </summary>
    public static ActivityTimeCardRuleView Show()
    {
        UIActiveEvent onActiveEvent=  delegate(View activeView){
            if (activeView)
            {
                ActivityTimeCardRuleView view = activeView as ActivityTimeCardRuleView;
                view.InitUIView();
            }
        };
        UIManager.Instance.ShowView<ActivityTimeCardRuleView>(ViewID.ActivityTimeCardRuleView, onActiveEvent);
        return uiManager.GetView(ViewID.ActivityTimeCardRuleView) as ActivityTimeCardRuleView;
    }

    public void UpdateView()
    {
        ActivityTimeCardTyepCfg cardTimeCfg = ICfgHelper<ActivityTimeCardCfgHelper, ActivityTimeCardTyepCfg>.instance.GetOnlyOneCfg();
        this.ruleTitle.text = cardTimeCfg.RuleTitle;
        // The body joins three texts: the base rule, the Normal tier rights and the Extr tier
        // rights, with a blank line between each.
        string fullText = string.Format("{0}\n\n{1}\n\n{2}", cardTimeCfg.BaseRule, cardTimeCfg.NormalRight,cardTimeCfg.ExtrRight);
        this.ruleContent.text = fullText;
    }
    /// <summary>
    /// The target comes from the type config. Normal uses NorOffsetY and Extr uses ExtrOffsetY.
    /// None keeps the zero vector, which returns the list to its origin.
    /// </summary>
    public void ScrollRuleView(MonthCardType cardType=MonthCardType.None)
    {
        ActivityTimeCardTyepCfg cardTimeCfg = ICfgHelper<ActivityTimeCardCfgHelper, ActivityTimeCardTyepCfg>.instance.GetOnlyOneCfg();
        Vector3 toPos = Vector3.zero;
        if (cardType == MonthCardType.Normal)
        {
            toPos = new Vector3(0, cardTimeCfg.NorOffsetY, 0);
        }
        else if(cardType ==MonthCardType.Extr)
        {
            toPos = new Vector3(0, cardTimeCfg.ExtrOffsetY, 0);
        }
        // MoveRelative takes a delta, so subtracting the current position lands on the absolute
        // target. For example, at y=120 with an offset of 300 the panel moves by 180.
        // RestrictWithinBounds then clamps the result, so an offset past the end of the content
        // stops at the edge.
        this.scrollGO.MoveRelative(toPos - this.scrollGO.transform.localPosition);
        this.scrollGO.RestrictWithinBounds(true);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void InitUIView()
    {
        base.InitUIView();

        // The view closes itself by its own ID through the shared UI manager.
        btnClose.SetClickEvent(delegate()
        {
            uiManager.CloseView(this.ID);
        });

    }
    protected override void OnUpdate()
    {
        base.OnUpdate();
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        UpdateView();
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // Widgets are found by child path in the view's prefab. The rule body label sits inside
        // the scroll view, which is what ScrollRuleView moves.
        btnClose = gameObject.FindCom("ButtonClose").GetComponent<UIButton>();
        scrollGO = gameObject.FindCom("ScrollView").GetComponent<UIScrollView>();
        ruleTitle = gameObject.FindCom("Background1/Label").GetComponent<UILabel>();
        ruleContent = gameObject.FindCom("ScrollView/showLabel").GetComponent<UILabel>();
    }
}
