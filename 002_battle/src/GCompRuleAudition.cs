/// <summary>
/// Audition rule page: a fixed title, with its text read from the general config.
/// </summary>
public class GCompRuleAudition : IGCompRule
{
  public string Title { get{
    return "Audition";
  } }

  public string Text{
    get{
      return ICfgHelper<GCompGeneralCfgHelper,GCompGeneralCfg>.instance.GetGeneralCfg().RuleAudition;
    }
  }
}
