/// <summary>
/// Main rule page: a fixed title, with its text taken from the general config's Rule field.
/// </summary>
public class GCompRuleMain : IGCompRule
{
  public string Title { get{return "Main";} }
  public string Text {
    get{
      return ICfgHelper<GCompGeneralCfgHelper,GCompGeneralCfg>.instance.GetGeneralCfg().Rule;
    }
  }
}
