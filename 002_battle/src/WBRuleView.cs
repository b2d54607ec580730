/*
 * Rule popup with a scrolling label and a close button. UpdateView looks up the rule text by key;
 * when the key is missing, it logs an error and shows a fixed code text instead.
 */
using System;
using UnityEngine;
using GameFramework;

public class WBRuleView : UIBaseView
{
    private static Action<WBRuleView> initFun;
    public WBRuleView() { }
    private static WBRuleView ruleView = new WBRuleView();
    public static void ShowView(Action<WBRuleView> InitFunc)
    {
        initFun = InitFunc;
		WBRuleView ruleView = UIManager.Instance.ShowView<WBRuleView>(ViewID.WB_RuleView);
		// The setup callback runs right after the view is shown, with the instance UIManager
		// returns.
		initFun(ruleView);
    }

	UILabel m_RuleLabel;
	private UIButton m_BtnClose;

	protected override void OnBindViewElements () {
		base.OnBindViewElements ();
		m_RuleLabel = gameObject.FindThenScript<UILabel> ("offset/Scroll View/Label");
		m_BtnClose = gameObject.FindThenScript<UIButton>("offset/Btn_Close");
	}

	protected override void InitViewProperty () {
		base.InitViewProperty ();
		SetPopupViewProperty ();
	}

	public void UpdateView(string ruleKey)
	{
		string ruleStr = ChineseCfgHelper.instance.GetString(ruleKey);
		// A null lookup result means the key is absent, so code text 1075 is used instead.
		if(ruleStr == null)
		{
			GameDebug.LogError(string.Format("无法找到世界boss规则配置，key为{0}",ruleKey));
			ruleStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1075").Text;
		}
		m_RuleLabel.text = ruleStr;
	}

	/// <summary>
	/// 设置关闭按键
	/// </summary>
	/// <param name="CallBack">Call back.</param>
	public void SetCloseBtnEvt(Action CallBack){
		m_BtnClose.SetClickEvent(CallBack);
	}
}
