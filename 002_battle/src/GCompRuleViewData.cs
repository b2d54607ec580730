/*
 * Holds the rule type and the redraw callback for the rule popup; Fire needs Register to have been
 * called first. Title and Text each build a new rule object from the stored type on every read.
 */
using System;

public class GCompRuleViewData
{
  private ViewDataMonitor monitor;
  private GCompRuleViewType ruleType;

  public GCompRuleViewType RuleType{
    set{
      ruleType = value;
    }
  }

  IGCompRule Rule
  {
    get
    {
      return GCompRuleSelect.GetRule(ruleType);
    }
  }

  public void Register(Action UpdateFunc)
  {
    monitor = new ViewDataMonitor();
    monitor.regAction(UpdateFunc);
  }

  public  void Fire()
  {
    monitor.fireUpdate();
  }
  public string Title{
    get{
      return Rule.Title;
    }
  }
  public string Text{
    get{
      return Rule.Text;
    }
  }
}
