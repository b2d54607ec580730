/// <summary>
/// Maps a rule view type to a new rule object on each call; a type outside the three handled cases
/// yields null.
/// </summary>
public class GCompRuleSelect
{

  public static IGCompRule GetRule(GCompRuleViewType ruleType)
  {
    IGCompRule rule = null;
    switch (ruleType)
    {
      case GCompRuleViewType.MainRule:
        rule = new GCompRuleMain();
        break;
      case GCompRuleViewType.AuditionRule:
        rule = new GCompRuleAudition();
        break;
      case GCompRuleViewType.MatchGuessRule:
        rule = new GCompRuleMatchGuess();
        break;
    }
    return rule;
  }
}
