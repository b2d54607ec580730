/*
 * Enumerates the values MsgDataSyn.synType can take, numbered without gaps from 1 to 110. Each
 * ProtoEnum attribute pairs a member with its schema name and number, and protobuf-net puts only
 * the number on the wire, as a varint. Because no member is 0, a MsgDataSyn whose synType was
 * never set reads as default(eSynType), which is none of these members. Check synTypeSpecified
 * before switching on it.
 */
namespace DataSyn
{
  /// <summary>
  /// The kind of data one MsgDataSyn carries; each data holder listens to its own kind.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"eSynType")]
  public enum eSynType
  {
    /// <summary>
    /// Only the numbers are written, so a member's value must not change and a retired number must
    /// not be reused. Otherwise a peer built from the old schema decodes the same bytes as a
    /// different kind. The C# names are kept identical to the Name strings.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ADD_COMBINATION_SKILLS", Value=1)]
    ADD_COMBINATION_SKILLS = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ASSISTANCE", Value=2)]
    ASSISTANCE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"COMBINATION_SKILLS", Value=3)]
    COMBINATION_SKILLS = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"COMM_ADD_ONE_USER_PRIVILEGE", Value=4)]
    COMM_ADD_ONE_USER_PRIVILEGE = 4,
    /// <summary>
    /// Values 1 to 105 follow the ordinal, case-sensitive order of the names. That is why
    /// upper-case COMM_ADD_ONE_USER_PRIVILEGE comes before mixed-case Comm_USER_FIGHT_INFO and
    /// CommonCopyDistReward.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Comm_USER_FIGHT_INFO", Value=5)]
    Comm_USER_FIGHT_INFO = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"CommonCopyDistReward", Value=6)]
    CommonCopyDistReward = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"CopyDamageRecord", Value=7)]
    CopyDamageRecord = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"CopyDistDropAndApply", Value=8)]
    CopyDistDropAndApply = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"DST_PraiseData", Value=9)]
    DST_PraiseData = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"DST_PrecisionMarket", Value=10)]
    DST_PrecisionMarket = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"EVIL_BAO_HAS_ARRIV", Value=11)]
    EVIL_BAO_HAS_ARRIV = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"EmbattlePosData", Value=12)]
    EmbattlePosData = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"EquipData", Value=13)]
    EquipData = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"FASHION", Value=14)]
    FASHION = 14,
    /// <summary>
    /// FRIEND_ADDLIST_SYN through FRIEND_SHENDU_RANK_SYN take 15 to 22. FriendMonthCardInfos
    /// follows at 23 only because its lower-case letters sort after that upper-case run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_ADDLIST_SYN", Value=15)]
    FRIEND_ADDLIST_SYN = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_BELOVED_SYN", Value=16)]
    FRIEND_BELOVED_SYN = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_FANSLIST_SYN", Value=17)]
    FRIEND_FANSLIST_SYN = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_FOLLOWING_RANK_SYN", Value=18)]
    FRIEND_FOLLOWING_RANK_SYN = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_FOLLOWLIST_SYN", Value=19)]
    FRIEND_FOLLOWLIST_SYN = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_RANK_SYN", Value=20)]
    FRIEND_RANK_SYN = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_SHENDU_CNT_SYN", Value=21)]
    FRIEND_SHENDU_CNT_SYN = 21,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_SHENDU_RANK_SYN", Value=22)]
    FRIEND_SHENDU_RANK_SYN = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendMonthCardInfos", Value=23)]
    FriendMonthCardInfos = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupCommonCopyLevel", Value=24)]
    GroupCommonCopyLevel = 24,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupCommonCopyMap", Value=25)]
    GroupCommonCopyMap = 25,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupSecretBase", Value=26)]
    GroupSecretBase = 26,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupSecretBaseInfo", Value=27)]
    GroupSecretBaseInfo = 27,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupSecretDefendRecord", Value=28)]
    GroupSecretDefendRecord = 28,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupSecretTeam", Value=29)]
    GroupSecretTeam = 29,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupSecretTeamInfo", Value=30)]
    GroupSecretTeamInfo = 30,
    [global::ProtoBuf.ProtoEnum(Name=@"HeroFetters", Value=31)]
    HeroFetters = 31,
    [global::ProtoBuf.ProtoEnum(Name=@"Herosdata", Value=32)]
    Herosdata = 32,
    [global::ProtoBuf.ProtoEnum(Name=@"InlayData", Value=33)]
    InlayData = 33,
    [global::ProtoBuf.ProtoEnum(Name=@"ItemBagData", Value=34)]
    ItemBagData = 34,
    [global::ProtoBuf.ProtoEnum(Name=@"ItemSkillData", Value=35)]
    ItemSkillData = 35,
    /// <summary>
    /// The K_ACTIVITY_ members run from 36 to 50. A range test such as value &gt;= 36 &amp;&amp;
    /// value &lt;= 50 catches exactly these fifteen today, but any member added later takes a
    /// number after 110 and falls outside it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_COUNT_TYPE", Value=36)]
    K_ACTIVITY_COUNT_TYPE = 36,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_DAILY_DISCOUNT", Value=37)]
    K_ACTIVITY_DAILY_DISCOUNT = 37,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_DAILY_RECHARGE", Value=38)]
    K_ACTIVITY_DAILY_RECHARGE = 38,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_DAILY_TYPE", Value=39)]
    K_ACTIVITY_DAILY_TYPE = 39,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_DATE_TYPE", Value=40)]
    K_ACTIVITY_DATE_TYPE = 40,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_EXCHANGE_TYPE", Value=41)]
    K_ACTIVITY_EXCHANGE_TYPE = 41,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_GENERAL", Value=42)]
    K_ACTIVITY_GENERAL = 42,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_GROWTH_FUND", Value=43)]
    K_ACTIVITY_GROWTH_FUND = 43,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_RANK_TYPE", Value=44)]
    K_ACTIVITY_RANK_TYPE = 44,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_RATE_TYPE", Value=45)]
    K_ACTIVITY_RATE_TYPE = 45,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_RED_ENVELOPE", Value=46)]
    K_ACTIVITY_RED_ENVELOPE = 46,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_RETRIEVE_REWARD", Value=47)]
    K_ACTIVITY_RETRIEVE_REWARD = 47,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_TIMECARD_TYPE", Value=48)]
    K_ACTIVITY_TIMECARD_TYPE = 48,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_TIMECOUNT_TYPE", Value=49)]
    K_ACTIVITY_TIMECOUNT_TYPE = 49,
    [global::ProtoBuf.ProtoEnum(Name=@"K_ACTIVITY_VITALITY_TYPE", Value=50)]
    K_ACTIVITY_VITALITY_TYPE = 50,
    [global::ProtoBuf.ProtoEnum(Name=@"K_MODIFY_DATA_TYPE", Value=51)]
    K_MODIFY_DATA_TYPE = 51,
    [global::ProtoBuf.ProtoEnum(Name=@"MagicData", Value=52)]
    MagicData = 52,
    [global::ProtoBuf.ProtoEnum(Name=@"MagicEquipFetters", Value=53)]
    MagicEquipFetters = 53,
    [global::ProtoBuf.ProtoEnum(Name=@"QuestionList", Value=54)]
    QuestionList = 54,
    [global::ProtoBuf.ProtoEnum(Name=@"REPEAT_COMBINATION_SKILLS", Value=55)]
    REPEAT_COMBINATION_SKILLS = 55,
    [global::ProtoBuf.ProtoEnum(Name=@"RandomBoss", Value=56)]
    RandomBoss = 56,
    [global::ProtoBuf.ProtoEnum(Name=@"RoleAttrData", Value=57)]
    RoleAttrData = 57,
    [global::ProtoBuf.ProtoEnum(Name=@"RoleBaseData", Value=58)]
    RoleBaseData = 58,
    [global::ProtoBuf.ProtoEnum(Name=@"RoleData", Value=59)]
    RoleData = 59,
    [global::ProtoBuf.ProtoEnum(Name=@"RoleGameData", Value=60)]
    RoleGameData = 60,
    [global::ProtoBuf.ProtoEnum(Name=@"RoleMajorData", Value=61)]
    RoleMajorData = 61,
    [global::ProtoBuf.ProtoEnum(Name=@"SPIRITS_ATTACH", Value=62)]
    SPIRITS_ATTACH = 62,
    [global::ProtoBuf.ProtoEnum(Name=@"STORE_DATASYN", Value=63)]
    STORE_DATASYN = 63,
    [global::ProtoBuf.ProtoEnum(Name=@"SYNC_NEW_PALYER_ACTIVITY", Value=64)]
    SYNC_NEW_PALYER_ACTIVITY = 64,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_FIX_EXP_EQUIP", Value=65)]
    SYN_FIX_EXP_EQUIP = 65,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_FIX_NORM_EQUIP", Value=66)]
    SYN_FIX_NORM_EQUIP = 66,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_FORTUNE_CAT", Value=67)]
    SYN_FORTUNE_CAT = 67,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GCOMP_MATCH_BATTLE_DATA", Value=68)]
    SYN_GCOMP_MATCH_BATTLE_DATA = 68,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GCOMP_MEMBER_SCORE_BATTLE_DATA", Value=69)]
    SYN_GCOMP_MEMBER_SCORE_BATTLE_DATA = 69,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_APPLICANT", Value=70)]
    SYN_GROUP_APPLICANT = 70,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_BASE_INFO", Value=71)]
    SYN_GROUP_BASE_INFO = 71,
    /// <summary>
    /// The SYN_GROUP_COMPETITION_ run spans 72 to 83. Name length costs nothing on the wire, where
    /// each of these values is still a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_AUDITION_INFO", Value=72)]
    SYN_GROUP_COMPETITION_AUDITION_INFO = 72,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_BASE_INFO", Value=73)]
    SYN_GROUP_COMPETITION_BASE_INFO = 73,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_DETAIL_INFO", Value=74)]
    SYN_GROUP_COMPETITION_DETAIL_INFO = 74,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_FIGHTING_RECORD", Value=75)]
    SYN_GROUP_COMPETITION_FIGHTING_RECORD = 75,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_GUESS_CAN_SELECT_ITEM_LIST", Value=76)]
    SYN_GROUP_COMPETITION_GUESS_CAN_SELECT_ITEM_LIST = 76,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_GUESS_INFO", Value=77)]
    SYN_GROUP_COMPETITION_GUESS_INFO = 77,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_GUESS_SELECT_ITEM_LIST", Value=78)]
    SYN_GROUP_COMPETITION_GUESS_SELECT_ITEM_LIST = 78,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_MATCH_INFO", Value=79)]
    SYN_GROUP_COMPETITION_MATCH_INFO = 79,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_MIX_RANK_DATA", Value=80)]
    SYN_GROUP_COMPETITION_MIX_RANK_DATA = 80,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_ONLINE_MEMBER_LIST", Value=81)]
    SYN_GROUP_COMPETITION_ONLINE_MEMBER_LIST = 81,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_PREPARE_HALL_VISIT_RES", Value=82)]
    SYN_GROUP_COMPETITION_PREPARE_HALL_VISIT_RES = 82,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_COMPETITION_TEAM_BATTLE_INFO", Value=83)]
    SYN_GROUP_COMPETITION_TEAM_BATTLE_INFO = 83,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_LOGS", Value=84)]
    SYN_GROUP_LOGS = 84,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_GROUP_MEMBER_LIST", Value=85)]
    SYN_GROUP_MEMBER_LIST = 85,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_PLAYER_SIMPLE_GROUP_INFO", Value=86)]
    SYN_PLAYER_SIMPLE_GROUP_INFO = 86,
    [global::ProtoBuf.ProtoEnum(Name=@"SYN_USER_FIGHTING_GROWTH", Value=87)]
    SYN_USER_FIGHTING_GROWTH = 87,
    [global::ProtoBuf.ProtoEnum(Name=@"SaloonPlayerHolder", Value=88)]
    SaloonPlayerHolder = 88,
    [global::ProtoBuf.ProtoEnum(Name=@"SaloonPosition", Value=89)]
    SaloonPosition = 89,
    [global::ProtoBuf.ProtoEnum(Name=@"SettingSyn", Value=90)]
    SettingSyn = 90,
    [global::ProtoBuf.ProtoEnum(Name=@"SkillTreeData", Value=91)]
    SkillTreeData = 91,
    [global::ProtoBuf.ProtoEnum(Name=@"TB_TEAM_ITEM", Value=92)]
    TB_TEAM_ITEM = 92,
    /// <summary>
    /// TYPE_SYNDATA_COPY_LEVEL at 93 and eSyT_CopyLevel at 104 are separate members with separate
    /// numbers, so a handler for one never receives messages tagged with the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_SYNDATA_COPY_LEVEL", Value=93)]
    TYPE_SYNDATA_COPY_LEVEL = 93,
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_SYNDATA_MAP_RECORD", Value=94)]
    TYPE_SYNDATA_MAP_RECORD = 94,
    /// <summary>
    /// Referenced as eSynType.Task, this member does not clash with System.Threading.Tasks.Task in
    /// files that import that namespace.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Task", Value=95)]
    Task = 95,
    [global::ProtoBuf.ProtoEnum(Name=@"USER_TEAM_BATTLE_DATA", Value=96)]
    USER_TEAM_BATTLE_DATA = 96,
    [global::ProtoBuf.ProtoEnum(Name=@"UserCommonCopyMapRecord", Value=97)]
    UserCommonCopyMapRecord = 97,
    [global::ProtoBuf.ProtoEnum(Name=@"UserGameData", Value=98)]
    UserGameData = 98,
    [global::ProtoBuf.ProtoEnum(Name=@"UserRoleBase", Value=99)]
    UserRoleBase = 99,
    [global::ProtoBuf.ProtoEnum(Name=@"UserTmpGameData", Value=100)]
    UserTmpGameData = 100,
    [global::ProtoBuf.ProtoEnum(Name=@"activityChargeRank", Value=101)]
    activityChargeRank = 101,
    /// <summary>
    /// eSyT_ChargeInfo through eSyT_CopyMap begin with a lower-case letter and so close the sorted
    /// run at 105. Their spelling must keep matching the schema names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eSyT_ChargeInfo", Value=102)]
    eSyT_ChargeInfo = 102,
    [global::ProtoBuf.ProtoEnum(Name=@"eSyT_CommonSoulConfig", Value=103)]
    eSyT_CommonSoulConfig = 103,
    [global::ProtoBuf.ProtoEnum(Name=@"eSyT_CopyLevel", Value=104)]
    eSyT_CopyLevel = 104,
    [global::ProtoBuf.ProtoEnum(Name=@"eSyT_CopyMap", Value=105)]
    eSyT_CopyMap = 105,
    /// <summary>
    /// From here on the members are out of name order: MagicSecretData would sort next to
    /// MagicData, yet it takes 106. New kinds get the next unused number at the end, because
    /// inserting one at its sorted place would renumber every member after it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MagicSecretData", Value=106)]
    MagicSecretData = 106,
    [global::ProtoBuf.ProtoEnum(Name=@"MagicSecretChapter", Value=107)]
    MagicSecretChapter = 107,
    [global::ProtoBuf.ProtoEnum(Name=@"WorldBossData", Value=108)]
    WorldBossData = 108,
    [global::ProtoBuf.ProtoEnum(Name=@"WorldBossUserData", Value=109)]
    WorldBossUserData = 109,
    /// <summary>
    /// Each value up to 127 encodes as one varint byte, so 110 is written as the single byte 0x6E;
    /// a member numbered 128 or above would need two bytes. The next free number is 111.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"VipData", Value=110)]
    VipData = 110,
  }
}
