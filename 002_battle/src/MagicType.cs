/// <summary>
/// Mixes two numbering schemes: 101 to 109 for magic kinds, and 1 and 2 for MagicCfg.magicType.
/// </summary>
public enum MagicType
{
    SwordType = 101,
    HatabuType = 102,
    FlagType = 103,
    FrontType = 104,
    MirrorType = 105,
    RulerType = 106,
    OtherType = 109,
    Piece = 1,      //碎片 (MagicCfg.magicType)
    FIGHTTING = 2   //具体法宝 (MagicCfg.magicType)
}
