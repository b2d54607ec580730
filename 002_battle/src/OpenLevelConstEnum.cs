/// <summary>
/// Open-level ids as plain numbers (eOpenLevelType values), for the ...ByInt calls of
/// OpenLevelLimitHelper, which read the number back from its text.
/// </summary>
public static class OpenLevelConstEnum
{
    public const int OpenLevel_ArenaRank = (int)eOpenLevelType.RANKING;
    public const int OpenLevel_Mail = (int)eOpenLevelType.EMAIL;
    public const int OpenLevel_Magic = (int)eOpenLevelType.MAGIC_ENTRANCE;
    public const int OpenLevel_Fashion = (int)eOpenLevelType.FASHION;
    public const int OpenLevel_huiyuan = (int)eOpenLevelType.TAOIST;
    public const int OpenLevel_Group = (int)eOpenLevelType.GUILD;
    public const int OpenLevel_Friend = (int)eOpenLevelType.FRIEND;
    public const int OpenLevel_WonderfulActive = (int)eOpenLevelType.SHOP;
    public const int OpenLevel_InlayHeroStone = (int)eOpenLevelType.HERO_Inlay;
    public const int OpenLevel_Arena = (int)eOpenLevelType.ARENA;
    public const int OpenLevel_PVE = (int)eOpenLevelType.MAINVIEW_TRIAL;
    public const int OpenLevel_Equip = (int)eOpenLevelType.FIX_EQUIP;
    public const int OpenLevel_WorldBoss = (int)eOpenLevelType.WORLD_BOSS;
}
