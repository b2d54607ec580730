/// <summary>
/// Item attribute kinds as the item tables hold them.
/// </summary>
public class ItemAttrHelper
{
    /// <summary>
    /// MagicCfg.magicType: EMT_foreignAssis is a whole magic weapon (MagicType.FIGHTTING, not a
    /// piece), the kind a role can carry into another's battle.
    /// </summary>
    public enum EMagicType
    {
        EMT_foreignAssis = MagicType.FIGHTTING,
    }
}
