/*
 * Consumption kinds and privilege bits. Every named ePrivilegeDef value except 0 is a distinct
 * power of two, so several can be combined in one int with bitwise OR and tested with AND.
 */
namespace GlobalDefine
{
    public enum ConsumptionType
    {
        Gold,
        Coin,
    }

    public enum ePrivilegeDef
    {
        /// <summary>
        /// Zero is the empty combination and holds no bit.
        /// </summary>
        NULL_FUNCTION_OPEN = 0,
        POWER_COUNT = 1,
        MONEY_COUNT = 2,
        COPY_COUNT = 4,
        MOPUP_COUNT = 8,
        SPORT_BUY_COUNT = 16,
        SKILL_POINT_COUNT = 32,
        COPY_COIN_MULRIPLE = 64,
        UNION_WORSHIP_COUNT = 128,
        EXPEDITION_COUNT = 256,
        EXPEDITION_COIN_PERCENT = 512,
        GOLD_MOPUP_OPEN = 1024,
        BUY_SKILL_POINT_OPEN = 2048,
        PEAK_SPORT_RESET_CD_OPEN = 4096,
        ONEKEY_MOPUP_TEN_OPEN = 8192,
        ONEKEY_ADD_SPIRIT_OPEN = 16384,
        EVER_SPECIAL_STORE1_OPEN = 32768,
        EVER_SPECIAL_STORE_2OPEN = 65536,
        LUXURY_WORSHIP_OPEN = 131072,
        THIRD_CHESTS_OPEN = 262144,
        HERO_SKILL_POINT_COUNT = 524288,
        ONEKEY_ENHANCE_OPEN = 1048576,
        ARENA_RESET_CD_OPEN = 2097152,
        ARENA_RESET_TIMES_OPEN = 4194304,
    }
}
