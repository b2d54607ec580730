/// <summary>
/// Item sub-kinds; EST_MagicShield marks a magic weapon of the shield kind.
/// </summary>
public enum e_item_subType
{
    EST_MagicShield = 1,
}
