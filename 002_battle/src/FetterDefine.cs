/// <summary>
/// Enums for fetters: the configured magic or fix-equip kind, the target, and which pair of things
/// a fetter links.
/// </summary>
public enum FetterMagicEquipCfgType
{
    None,
    Magic,
    FixEquip
}

public enum FetterTarget
{
    MainRole,
    Hero
}

public enum FetterType
{
    HeroAndHero,
    HeroAndMagic,
    HeroAndFixEquip
}
