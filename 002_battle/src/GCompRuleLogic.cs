/*
 * Opens the rule popup for a rule type, or passes the call to Lua when CSharpFunctionToLua.Check
 * reports an override. InitView then gives the view a function returning the shared view data,
 * wires the close button, registers UpdateView and fires it to draw the text.
 */
using UnityEngine; 

public class GCompRuleLogic
{

  private GCompRuleViewData viewData = new GCompRuleViewData();

  public static GCompRuleLogic Instance {
    get{
      return SingletonPool.Get<GCompRuleLogic>();
    }
  }


  public void ShowView(GCompRuleViewType ruleType = GCompRuleViewType.MainRule)
  {
    if (CSharpFunctionToLua.Check(nameof(GCompRuleLogic), nameof(this.ShowView))) {
        CSharpFunctionToLua.CallLuaFunction(nameof(GCompRuleLogic), nameof(this.ShowView), ruleType);
        return;
    }
    viewData.RuleType = ruleType;
    GCompRuleView.ShowView(InitView);
  }

  void InitView(GameFramework.View view)
  {
    if(view == null)
    {
      return;
    }
    var ruleView = view as GCompRuleView;
    ruleView.GetViewDataFunc(() =>
    {
      return viewData;
    });
    ruleView.BtnCloseClick();
    viewData.Register(ruleView.UpdateView);
    viewData.Fire();
  }
}
