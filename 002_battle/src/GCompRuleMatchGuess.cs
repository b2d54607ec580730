/// <summary>
/// Match-guess rule page: a fixed title, with its text taken from the general config's guess rule.
/// </summary>
public class GCompRuleMatchGuess : IGCompRule
{
  public string Title { get{return "MatchGuess";} }
  public string Text {
    get{
      return ICfgHelper<GCompGeneralCfgHelper,GCompGeneralCfg>.instance.GetGeneralCfg().RuleGuess;
    }
  }

}
