/// <summary>
/// Enums for fix equipment: the outcome of an upgrade, advance, awaken or star-level-down action,
/// the cost currency, and the normal or exp kind.
/// </summary>
public enum FixEquipActionType
{
    UPGRADE_SUCCESS,
    UPGRADE_TO_MAX_SUCCESS,
    ADVANCE_SUCCESS,
    AWAKEN_SUCCESS,
    STAR_LV_DOWN_SUCCESS
}

public enum FixEquipCostType
{
    COIN,
    GOLD
}

public enum FixEquipType
{
    Normal,
    Exp
}
