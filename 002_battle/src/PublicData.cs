/// <summary>
/// Fixed int ids for rows of a shared settings table. The ids are separate keys, not a range.
/// PublicDataCfgHelper's ePublicDataType reuses ANGEL_ARRAY_HERO_LEVEL.
/// </summary>
public class PublicData
{
    public const int CHAT_COST_ID = 1;

    public const int CHAT_MAX_COST_TIPS_ID = 2;

    public const int HERO_STRENGTH_RETURN = 6;

    public const int SECRET_REVERT_TIME = 8;

    public const int SECRET_HERO_BATTLE_LEVEL = 11;

    public const int CHANGENAME_CONST_ID = 12;

    public const int NOTICE_POP_LEVEL = 13;

    public const int FAST_UPGRADE_EXP_ID = 16;

    public const int RENAME_CDTIME = 20;

    public const int ONEKEYREWARD_TASK = 21;

    public const int ONEKEYREWARD_DAILY = 22;

    public const int ONEKEYREWARD_ARENASCORE = 23;

    public const int ONEKEYREWARD_EMAIL = 24;

    public const int MAGICSMELT_SHOW = 26;

    public const int ANGEL_ARRAY_HERO_LEVEL = 27;

    public const int Inter_Chat_Item_Id = 33;

    public const int Inter_Chat_Price = 34;
}
