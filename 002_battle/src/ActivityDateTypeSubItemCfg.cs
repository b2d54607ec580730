/// <summary>
/// Row type with no fields; it is the generic row type of its helper.
/// </summary>
public class ActivityDateTypeSubItemCfg {
    
}
