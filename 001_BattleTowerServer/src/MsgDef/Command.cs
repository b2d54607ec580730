/*
 * Declares the protobuf-net enum of command ids as fixed numbers. Most members run from 1 to 156
 * in declaration order, but several are placed out of numeric order (118, 149, 158, 95 and 300).
 * Code must therefore look members up by value, never by position. Each ProtoEnum attribute
 * repeats the member's name and number, and protobuf-net writes the Value on the wire. The
 * attribute and the C# value must stay equal, and a number must not change once peers use it.
 */
namespace MsgDef
{
  /// <summary>
  /// The command id that heads every request and reply (RequestHeader.command, ResponseHeader.command).
  /// Each id is unique; the sender and the listener of one exchange use the same member. The ids that the game's
  /// code names by number stand as it names them: 118 gamble, 132 player offline, 149 task, 165 red point sync;
  /// 157 is the fetter push (MagicEquipFetterService).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"Command")]
  public enum Command
  {
    /// <summary>
    /// default(Command) is 0, which no member is given, so a header whose command was never set
    /// matches none of them; ids 1 to 9 follow declaration order, and each value of 127 or less is
    /// one varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_CHARGE_RANK", Value=1)]
    ACTIVITY_CHARGE_RANK = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_RED_ENVELOPE", Value=2)]
    ACTIVITY_RED_ENVELOPE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_SYN_COMMON", Value=3)]
    ACTIVITY_SYN_COMMON = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Activity_Comm", Value=4)]
    Activity_Comm = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Activity_RedPoint_Id", Value=5)]
    Activity_RedPoint_Id = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"BACK_TO_ROOT_COMMAND_GC_PREPARE", Value=6)]
    BACK_TO_ROOT_COMMAND_GC_PREPARE = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR", Value=7)]
    BACK_TO_ROOT_COMMAND_GROUP_BASE_MGR = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN", Value=8)]
    BACK_TO_ROOT_COMMAND_GROUP_COPY_ADMIN = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE", Value=9)]
    BACK_TO_ROOT_COMMAND_GROUP_COPY_BATTLE = 9,
    /// <summary>
    /// Declared after 9 but numbered 118, so the count restarts at 10 on the next member; a new id
    /// must be checked against every value, not just its neighbours.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE", Value=118)]
    BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE = 118,
    /// <summary>
    /// From here to MysteryShopBuy the values climb by one from 10 to 94 in declaration order.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_COMMON_REQ_CMD", Value=10)]
    BATTLE_COMMON_REQ_CMD = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_SVR_REQ", Value=11)]
    BATTLE_SVR_REQ = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleTower", Value=12)]
    BattleTower = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"CGET_COMMON_DATA_REQ", Value=13)]
    CGET_COMMON_DATA_REQ = 13,
    /// <summary>
    /// CHARGE_SERVICE_COMMON (14), ChargeService (22) and WEB_CHARGE_SERVICE (143) are three
    /// distinct ids; a listener registered for one does not receive the others.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CHARGE_SERVICE_COMMON", Value=14)]
    CHARGE_SERVICE_COMMON = 14,
    [global::ProtoBuf.ProtoEnum(Name=@"CMD_EFFECT_COPY", Value=15)]
    CMD_EFFECT_COPY = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"COMMONSOUL_REQ", Value=16)]
    COMMONSOUL_REQ = 16,
    /// <summary>
    /// COPY (17) and Copy (26) differ only in letter case, so any case-insensitive parse of the
    /// name is ambiguous between two different numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"COPY", Value=17)]
    COPY = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_COMMAND_REDPOINT", Value=18)]
    CS_COMMAND_REDPOINT = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_MAGICSECRET_REQ", Value=19)]
    CS_MAGICSECRET_REQ = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"CS_REQUEST_LIMIT_HERO", Value=20)]
    CS_REQUEST_LIMIT_HERO = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"ChargeNotify", Value=21)]
    ChargeNotify = 21,
    [global::ProtoBuf.ProtoEnum(Name=@"ChargeService", Value=22)]
    ChargeService = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatMessage", Value=23)]
    ChatMessage = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatPrivateChatting", Value=24)]
    ChatPrivateChatting = 24,
    [global::ProtoBuf.ProtoEnum(Name=@"CheckLevelSucceed", Value=25)]
    CheckLevelSucceed = 25,
    /// <summary>
    /// This is the mixed-case twin of COPY; it is 26, not 17.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Copy", Value=26)]
    Copy = 26,
    [global::ProtoBuf.ProtoEnum(Name=@"Copy_Request_Cmd", Value=27)]
    Copy_Request_Cmd = 27,
    [global::ProtoBuf.ProtoEnum(Name=@"Copy_Result_REQ", Value=28)]
    Copy_Result_REQ = 28,
    /// <summary>
    /// EN_MSG_NEW_REDPOINT (29), Activity_RedPoint_Id (5), CS_COMMAND_REDPOINT (18) and
    /// REQUEST_RED_POINT_LIST (108) are four separate ids.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EN_MSG_NEW_REDPOINT", Value=29)]
    EN_MSG_NEW_REDPOINT = 29,
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP", Value=30)]
    EQUIP = 30,
    [global::ProtoBuf.ProtoEnum(Name=@"EVIL_BAO_HAS_ARRIVAL", Value=31)]
    EVIL_BAO_HAS_ARRIVAL = 31,
    [global::ProtoBuf.ProtoEnum(Name=@"EmailMessage", Value=32)]
    EmailMessage = 32,
    [global::ProtoBuf.ProtoEnum(Name=@"FASHION", Value=33)]
    FASHION = 33,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_CMD_TOGATE", Value=34)]
    FRIEND_CMD_TOGATE = 34,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_LOGIC", Value=35)]
    FRIEND_LOGIC = 35,
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_MAIN", Value=36)]
    FRIEND_MAIN = 36,
    /// <summary>
    /// FRIEND_REQUEST (37) and FriendRequest (38) are another pair that differ only in case and
    /// separator yet carry different numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_REQUEST", Value=37)]
    FRIEND_REQUEST = 37,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendRequest", Value=38)]
    FriendRequest = 38,
    /// <summary>
    /// GCOMPETITION_COMMON_GET_DATA_REQ (39) and GROUPCOMPETITION_COMMON_GETDATA (44) are separate
    /// ids despite their similar names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GCOMPETITION_COMMON_GET_DATA_REQ", Value=39)]
    GCOMPETITION_COMMON_GET_DATA_REQ = 39,
    /// <summary>
    /// The GC_ members at 40 to 42 and the GROUPCOMPETITION_ and GROUP_COMPETITION members at 44 to
    /// 52 are all distinct values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GC_ALL_GUESS_INFO", Value=40)]
    GC_ALL_GUESS_INFO = 40,
    [global::ProtoBuf.ProtoEnum(Name=@"GC_GUESS", Value=41)]
    GC_GUESS = 41,
    [global::ProtoBuf.ProtoEnum(Name=@"GC_TEAM", Value=42)]
    GC_TEAM = 42,
    [global::ProtoBuf.ProtoEnum(Name=@"GET_WORSHIP_COMMAND", Value=43)]
    GET_WORSHIP_COMMAND = 43,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUPCOMPETITION_COMMON_GETDATA", Value=44)]
    GROUPCOMPETITION_COMMON_GETDATA = 44,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUPCOMPETITION_TEAM", Value=45)]
    GROUPCOMPETITION_TEAM = 45,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION", Value=46)]
    GROUP_COMPETITION = 46,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION_BATTLE", Value=47)]
    GROUP_COMPETITION_BATTLE = 47,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION_CHANGE_STATE", Value=48)]
    GROUP_COMPETITION_CHANGE_STATE = 48,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION_NOT_SAME_COUNTRY", Value=49)]
    GROUP_COMPETITION_NOT_SAME_COUNTRY = 49,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION_TEAM_MEMBER_CHANGE_STATE", Value=50)]
    GROUP_COMPETITION_TEAM_MEMBER_CHANGE_STATE = 50,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION_TEAM_MEMBER_NOTIFY", Value=51)]
    GROUP_COMPETITION_TEAM_MEMBER_NOTIFY = 51,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_COMPETITION_TEAM_MSG", Value=52)]
    GROUP_COMPETITION_TEAM_MSG = 52,
    /// <summary>
    /// GROUP_MSG through GROUP_SKILL_COMMON take 53 to 58 with no gaps.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_MSG", Value=53)]
    GROUP_MSG = 53,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_SECRET", Value=54)]
    GROUP_SECRET = 54,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_SECRET_COMMON", Value=55)]
    GROUP_SECRET_COMMON = 55,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_SECRET_MATCH", Value=56)]
    GROUP_SECRET_MATCH = 56,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_SECRET_MATCH_COMMON_REQ", Value=57)]
    GROUP_SECRET_MATCH_COMMON_REQ = 57,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_SKILL_COMMON", Value=58)]
    GROUP_SKILL_COMMON = 58,
    [global::ProtoBuf.ProtoEnum(Name=@"GUIDANCE_MSG", Value=59)]
    GUIDANCE_MSG = 59,
    [global::ProtoBuf.ProtoEnum(Name=@"GetChatList", Value=60)]
    GetChatList = 60,
    [global::ProtoBuf.ProtoEnum(Name=@"GetData", Value=61)]
    GetData = 61,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupCopyCmd", Value=62)]
    GroupCopyCmd = 62,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupMemberCmd", Value=63)]
    GroupMemberCmd = 63,
    [global::ProtoBuf.ProtoEnum(Name=@"GroupPersonalCmd", Value=64)]
    GroupPersonalCmd = 64,
    /// <summary>
    /// HEART_BEAT is 65; like every value below 128 it encodes as a single varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"HEART_BEAT", Value=65)]
    HEART_BEAT = 65,
    /// <summary>
    /// HERO_C (66), HERO_SYNC (67), HeroCmd (68) and HeroData (69) are four consecutive but
    /// separate ids.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"HERO_C", Value=66)]
    HERO_C = 66,
    [global::ProtoBuf.ProtoEnum(Name=@"HERO_SYNC", Value=67)]
    HERO_SYNC = 67,
    [global::ProtoBuf.ProtoEnum(Name=@"HeroCmd", Value=68)]
    HeroCmd = 68,
    [global::ProtoBuf.ProtoEnum(Name=@"HeroData", Value=69)]
    HeroData = 69,
    [global::ProtoBuf.ProtoEnum(Name=@"HonourInfo", Value=70)]
    HonourInfo = 70,
    [global::ProtoBuf.ProtoEnum(Name=@"ITEM_COMPOSE", Value=71)]
    ITEM_COMPOSE = 71,
    [global::ProtoBuf.ProtoEnum(Name=@"InlayCmd", Value=72)]
    InlayCmd = 72,
    [global::ProtoBuf.ProtoEnum(Name=@"ItemBagCmd", Value=73)]
    ItemBagCmd = 73,
    /// <summary>
    /// LOGIN_GAME (74), LOGIN_PLATFORM (75), login (150) and relogin (152) are four separate ids.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_GAME", Value=74)]
    LOGIN_GAME = 74,
    [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_PLATFORM", Value=75)]
    LOGIN_PLATFORM = 75,
    [global::ProtoBuf.ProtoEnum(Name=@"MAGIC_WEAPON", Value=76)]
    MAGIC_WEAPON = 76,
    [global::ProtoBuf.ProtoEnum(Name=@"MSCmdOtherRoleAttrRequest", Value=77)]
    MSCmdOtherRoleAttrRequest = 77,
    /// <summary>
    /// The MSG_ members run without gaps from 78 to 88.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ERR_INFO", Value=78)]
    MSG_ERR_INFO = 78,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_FIX_EQUIP_REQ", Value=79)]
    MSG_FIX_EQUIP_REQ = 79,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_FRIEND_DATA", Value=80)]
    MSG_FRIEND_DATA = 80,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_FRSH_ACT_REQUEST", Value=81)]
    MSG_FRSH_ACT_REQUEST = 81,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_GM_LOGIN", Value=82)]
    MSG_GM_LOGIN = 82,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ROLE", Value=83)]
    MSG_ROLE = 83,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_SDK_VERIFY", Value=84)]
    MSG_SDK_VERIFY = 84,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_SUBMIT_QUESTION_REQ", Value=85)]
    MSG_SUBMIT_QUESTION_REQ = 85,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_UPGRADE_FIGHTING_TITLE", Value=86)]
    MSG_UPGRADE_FIGHTING_TITLE = 86,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_USER_FIGHTING_GROWTH_DATA", Value=87)]
    MSG_USER_FIGHTING_GROWTH_DATA = 87,
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_USER_FIGHTING_GROWTH_DATASYN", Value=88)]
    MSG_USER_FIGHTING_GROWTH_DATASYN = 88,
    /// <summary>
    /// The MethodId_ and Method_ members occupy 89 to 93 in order.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MethodId_GetNotice", Value=89)]
    MethodId_GetNotice = 89,
    [global::ProtoBuf.ProtoEnum(Name=@"MethodId_Main", Value=90)]
    MethodId_Main = 90,
    [global::ProtoBuf.ProtoEnum(Name=@"MethodId_MainMsg", Value=91)]
    MethodId_MainMsg = 91,
    [global::ProtoBuf.ProtoEnum(Name=@"MethodId_OneKeyGetReward", Value=92)]
    MethodId_OneKeyGetReward = 92,
    [global::ProtoBuf.ProtoEnum(Name=@"Method_OtherRoleInfo", Value=93)]
    Method_OtherRoleInfo = 93,
    /// <summary>
    /// MysteryShopBuy at 94 ends the unbroken run from 10; the next declared member jumps to 149.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MysteryShopBuy", Value=94)]
    MysteryShopBuy = 94,
    /// <summary>
    /// Declared where 95 would fall, but numbered 149; 95 goes to gift much further down, so the
    /// list order and the numbers diverge here.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"NET_MSG_TASK", Value=149)]
    NET_MSG_TASK = 149,
    /// <summary>
    /// The run resumes at 96 and climbs by one through 117, passing over 118, which
    /// BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE holds.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SETTING_REQUEST", Value=96)]
    PLAYER_SETTING_REQUEST = 96,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SIGN", Value=97)]
    PLAYER_SIGN = 97,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_STORE", Value=98)]
    PLAYER_STORE = 98,
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SYNC", Value=99)]
    PLAYER_SYNC = 99,
    [global::ProtoBuf.ProtoEnum(Name=@"PLOT_PROGRESS_REQUEST", Value=100)]
    PLOT_PROGRESS_REQUEST = 100,
    [global::ProtoBuf.ProtoEnum(Name=@"PVP_BATTLE_ARENA", Value=101)]
    PVP_BATTLE_ARENA = 101,
    [global::ProtoBuf.ProtoEnum(Name=@"PeakArena", Value=102)]
    PeakArena = 102,
    [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_BOSS_SERVER_PUSH_REQ", Value=103)]
    RANDOM_BOSS_SERVER_PUSH_REQ = 103,
    [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_NAME", Value=104)]
    RANDOM_NAME = 104,
    [global::ProtoBuf.ProtoEnum(Name=@"RANK_SERVICE_RESPONSE", Value=105)]
    RANK_SERVICE_RESPONSE = 105,
    [global::ProtoBuf.ProtoEnum(Name=@"RECONNECT", Value=106)]
    RECONNECT = 106,
    /// <summary>
    /// REQUEST_ACTIVITY_INFO is 107, while the REQ_ACTIVITY_ members that follow take 109 to 116;
    /// REQUEST_RED_POINT_LIST sits between them at 108.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"REQUEST_ACTIVITY_INFO", Value=107)]
    REQUEST_ACTIVITY_INFO = 107,
    [global::ProtoBuf.ProtoEnum(Name=@"REQUEST_RED_POINT_LIST", Value=108)]
    REQUEST_RED_POINT_LIST = 108,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_COUNT", Value=109)]
    REQ_ACTIVITY_COUNT = 109,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_DAILY", Value=110)]
    REQ_ACTIVITY_DAILY = 110,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_DAILY_DISCOUNT", Value=111)]
    REQ_ACTIVITY_DAILY_DISCOUNT = 111,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_DAILY_RECHARGE", Value=112)]
    REQ_ACTIVITY_DAILY_RECHARGE = 112,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_DATE", Value=113)]
    REQ_ACTIVITY_DATE = 113,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_RETRIEVE_REWARD", Value=114)]
    REQ_ACTIVITY_RETRIEVE_REWARD = 114,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_TIME_COUNT", Value=115)]
    REQ_ACTIVITY_TIME_COUNT = 115,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ACTIVITY_VITALITY", Value=116)]
    REQ_ACTIVITY_VITALITY = 116,
    /// <summary>
    /// REQ_ARENA (117) and RSP_ARENA (120) are separate numbers, as are REQ_GROWTH_FUND (119) and
    /// RSP_GROWTH_FUND (121); the members of each pair interleave and share no value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_ARENA", Value=117)]
    REQ_ARENA = 117,
    /// <summary>
    /// 119 follows 117 here because 118 is taken earlier in the list.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_GROWTH_FUND", Value=119)]
    REQ_GROWTH_FUND = 119,
    [global::ProtoBuf.ProtoEnum(Name=@"RSP_ARENA", Value=120)]
    RSP_ARENA = 120,
    [global::ProtoBuf.ProtoEnum(Name=@"RSP_GROWTH_FUND", Value=121)]
    RSP_GROWTH_FUND = 121,
    [global::ProtoBuf.ProtoEnum(Name=@"Rank_REQUEST", Value=122)]
    Rank_REQUEST = 122,
    [global::ProtoBuf.ProtoEnum(Name=@"SALOON_SERVICE", Value=123)]
    SALOON_SERVICE = 123,
    [global::ProtoBuf.ProtoEnum(Name=@"SKILL_GENERAL_REQUEST", Value=124)]
    SKILL_GENERAL_REQUEST = 124,
    [global::ProtoBuf.ProtoEnum(Name=@"SMALL_MAP", Value=125)]
    SMALL_MAP = 125,
    [global::ProtoBuf.ProtoEnum(Name=@"STATE_MODIFY_TITLE_C", Value=126)]
    STATE_MODIFY_TITLE_C = 126,
    [global::ProtoBuf.ProtoEnum(Name=@"STORE_COMMAND", Value=127)]
    STORE_COMMAND = 127,
    /// <summary>
    /// SVR_ITEM_BAG (128) is the first value in this run above 127, so from here on each id needs
    /// two varint bytes, 128 being 0x80 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SVR_ITEM_BAG", Value=128)]
    SVR_ITEM_BAG = 128,
    /// <summary>
    /// SYNC (129), PLAYER_SYNC (99), SyncData (137) and SyncClientConfig (136) are four different
    /// ids.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SYNC", Value=129)]
    SYNC = 129,
    [global::ProtoBuf.ProtoEnum(Name=@"SYS_PRAISE", Value=130)]
    SYS_PRAISE = 130,
    [global::ProtoBuf.ProtoEnum(Name=@"SYS_PRIVILEGE", Value=131)]
    SYS_PRIVILEGE = 131,
    /// <summary>
    /// Declared where 132 would fall but numbered 158, which is above every other value except 300;
    /// the run continues at 133 on the next line.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SYS_PVE", Value=158)]
    SYS_PVE = 158,
    /// <summary>
    /// From 133 the values again climb by one in declaration order up to 148.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SYS_TARGET_SELL", Value=133)]
    SYS_TARGET_SELL = 133,
    [global::ProtoBuf.ProtoEnum(Name=@"SpriteAttach", Value=134)]
    SpriteAttach = 134,
    [global::ProtoBuf.ProtoEnum(Name=@"SpriteAttachRequest", Value=135)]
    SpriteAttachRequest = 135,
    [global::ProtoBuf.ProtoEnum(Name=@"SyncClientConfig", Value=136)]
    SyncClientConfig = 136,
    [global::ProtoBuf.ProtoEnum(Name=@"SyncData", Value=137)]
    SyncData = 137,
    /// <summary>
    /// TEAM_BATTLE (138), TEAM_CMD_SERVER (139) and the eComand_ team members (144 to 147) are
    /// separate ids.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TEAM_BATTLE", Value=138)]
    TEAM_BATTLE = 138,
    [global::ProtoBuf.ProtoEnum(Name=@"TEAM_CMD_SERVER", Value=139)]
    TEAM_CMD_SERVER = 139,
    [global::ProtoBuf.ProtoEnum(Name=@"TOWER", Value=140)]
    TOWER = 140,
    [global::ProtoBuf.ProtoEnum(Name=@"Taoist", Value=141)]
    Taoist = 141,
    /// <summary>
    /// USE_GIFT_CODE (142) and gift (95) are unrelated numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"USE_GIFT_CODE", Value=142)]
    USE_GIFT_CODE = 142,
    [global::ProtoBuf.ProtoEnum(Name=@"WEB_CHARGE_SERVICE", Value=143)]
    WEB_CHARGE_SERVICE = 143,
    [global::ProtoBuf.ProtoEnum(Name=@"eComand_JoinTeam", Value=144)]
    eComand_JoinTeam = 144,
    [global::ProtoBuf.ProtoEnum(Name=@"eComand_TeamChange", Value=145)]
    eComand_TeamChange = 145,
    [global::ProtoBuf.ProtoEnum(Name=@"eComand_TeamMember", Value=146)]
    eComand_TeamMember = 146,
    [global::ProtoBuf.ProtoEnum(Name=@"eComand_TeamRequest", Value=147)]
    eComand_TeamRequest = 147,
    /// <summary>
    /// fuggir is 148, the last of the run that began at 133.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"fuggir", Value=148)]
    fuggir = 148,
    /// <summary>
    /// gift carries 95 though it is declared near the end; any table or switch built from this enum
    /// must use the value, since 95 sits far from 94 in the list.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"gift", Value=95)]
    gift = 95,
    /// <summary>
    /// login through taskMessage take 150 to 153, continuing from 149 above.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"login", Value=150)]
    login = 150,
    [global::ProtoBuf.ProtoEnum(Name=@"pushMsg", Value=151)]
    pushMsg = 151,
    [global::ProtoBuf.ProtoEnum(Name=@"relogin", Value=152)]
    relogin = 152,
    [global::ProtoBuf.ProtoEnum(Name=@"taskMessage", Value=153)]
    taskMessage = 153,
    /// <summary>
    /// 300 is the largest id, so a lookup table indexed by command needs 301 slots; on the wire it
    /// takes two varint bytes, 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GUIDE_TRIGGER_REQUEST", Value=300)]
    GUIDE_TRIGGER_REQUEST = 300,
    /// <summary>
    /// TRIAL returns to the main sequence at 154, directly after 153, even though it follows 300 in
    /// the list.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TRIAL", Value=154)]
    TRIAL = 154,
    [global::ProtoBuf.ProtoEnum(Name=@"UNENDING_WAR", Value=155)]
    UNENDING_WAR = 155,
    /// <summary>
    /// WORLD_BOSS at 156 is the last member declared but not the largest value; both 158 and 300
    /// are higher.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"WORLD_BOSS", Value=156)]
    WORLD_BOSS = 156,
  }
}
