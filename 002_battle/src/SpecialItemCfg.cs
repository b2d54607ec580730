/// <summary>
/// Item config type that adds no fields to those of BaseItemCfg.
/// </summary>
public class SpecialItemCfg : BaseItemCfg
{


}
