/*
 * Popup that displays a rule text. Show opens it through UIManager and runs the caller's
 * initializer at once, and recoverEvent reruns that stored initializer when the framework hands
 * back a view. The initializer uses SetCloseBtnDelegate and SetRuleContent.
 */
using UnityEngine;
using GameFramework;
using System;

// 军团副本守护规则显示
public class GroupCopyRuleView : GameFramework.UIBaseView{
    private static GroupCopyRuleView groupCopyRuleView;
    private static Action<GroupCopyRuleView> initViewFunc;

    private UIButton m_CloseBtn = null;
    private UILabel m_RuleLabel = null;

    public static void Show(Action<GroupCopyRuleView> initViewFuncP)
    {
        initViewFunc = initViewFuncP;
        groupCopyRuleView = GameFramework.UIManager.Instance.ShowView<GroupCopyRuleView>(ViewID.GroupCopyRule, recoverEvent);
        initViewFunc(groupCopyRuleView);
    }

    private static void recoverEvent(GameFramework.View view = null)
    {
        if (view)
        {
			groupCopyRuleView = view as GroupCopyRuleView;
			if (initViewFunc != null) {
				initViewFunc (groupCopyRuleView);
			}
        }
    }

    protected override void InitViewProperty() 
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // Elements are found with Transform.Find relative to this object, which returns null for a
        // missing path, so a renamed node fails here at GetComponent.
        m_CloseBtn = transform.Find("offset/Btn_Close").GetComponent<UIButton>();
        m_RuleLabel = transform.Find("offset/Scroll View/Label").GetComponent<UILabel>();
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
    }


    public void SetCloseBtnDelegate(Action callback){
        m_CloseBtn.SetClickEvent(callback);
    }

    public void SetRuleContent(string content)
    {
        m_RuleLabel.text = content;
    }

}
