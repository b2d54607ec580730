/// <summary>
/// Global game enumerations kept outside any namespace: plot entry fields, privilege kinds,
/// quality, ranking, SDK, sound, skill, store, task and slot kinds, role attribute codes and a
/// tower result. Enums without explicit numbers count from 0 in declaration order, so reordering
/// them changes their stored values. Several leave 0 unnamed, so their default matches no member.
/// </summary>
public enum ePlotItem
{
    /// <summary>
    /// Values run from DelayTime = 0 to SoundWomanPath = 54 with no gaps. Adding a member anywhere
    /// but the end shifts every later number.
    /// </summary>
    DelayTime,
    ModelDirection,
    ModelId,
    ModelType,
    ModelMark,
    ModelName,
    SayDirection,
    PosID,
    SayText,
    SayTime,
    SoundName,
    ActionName,
    EffectName,
    EffectBind,
    EeffectDisappearTime,
    EffectPostion,
    SkillName,
    MovedesPosId,
    PlayAngle,
    CameraLabel,
    CameraPX,
    CameraRX,
    CameraTweenTime,
    ShowChangeTime,
    ContinueTime,
    HideChangeTime,
    GuideId,
    ModelCamp,
    BattleOrder,
    IsShowSkip,
    CameraAnimationName,
    CameraAnimationTime,
    IsUse3DMode,
    IsInstant,
    RoleModelIsInBattle,
    CameraSize,
    EmptyTime,
    Animation,
    /// <summary>
    /// The S_ group runs from S_Tip = 38 to S_CameraSize = 47. Some repeat names from above with an
    /// S_ prefix but are separate values: ModelType is 3 and S_ModelType is 39.
    /// </summary>
    S_Tip,
    S_ModelType,
    S_ModelId,
    S_ModelMark,
    S_ModelName,
    S_SayDirection,
    S_ActionName,
    S_Use3DMode,
    S_CameraLabel,
    S_CameraSize,
    BattleSayEditor,
    NoneStopGame,
    BattleResult,
    AssistEnterAnimation,
    SoundType,
    SoundManPath,
    SoundWomanPath,
}

/// <summary>
/// This is a different type from GlobalDefine.ePrivilegeDef, with its own numbers. Here members
/// count 0, 1, 2 in order, so POWER_COUNT is 0 here but 1 there, and COPY_COUNT is 2 here but 4
/// there. OR-ing two of these gives another member's value: 1 | 2 is MOPUP_COUNT.
/// </summary>
public enum ePrivilegeDef
{
    POWER_COUNT,
    MONEY_COUNT,
    COPY_COUNT,
    MOPUP_COUNT,
    SPORT_BUY_COUNT,
    SKILL_POINT_COUNT,
    EXPEDITION_COUNT,
    GOLD_MOPUP_OPEN,
    BUY_SKILL_POINT_OPEN,
    PEAK_SPORT_RESET_CD_OPEN,
    ONEKEY_MOPUP_TEN_OPEN,
    ONEKEY_ADD_SPIRIT_OPEN,
    EVER_SPECIAL_STORE1_OPEN,
    EVER_SPECIAL_STORE_2OPEN,
    THIRD_CHESTS_OPEN,
    ARENA_RESET_CD_OPEN,
    ARENA_RESET_TIMES,
    PEAK_ARENA_RESET_TIMES,
    TRIAL1_COPY_RESET_TIMES,
    TRIAL2_COPY_RESET_TIMES,
    WARFARE_COPY_RESET_TIMES,
    PVESC_COPY_RESET_TIMES,
    TOWER_COPY_RESET_TIMES,
    BATTLETOWER_COPY_RESET_TIMES,
    SECRET_COPY_COUNT,
    FASHION_BUY_OPEN,
    RESIGN_OPEN,
}

public enum eQualityType
{
    /// <summary>
    /// Named qualities rise by one from White = 0 to Golden = 4, so a quality read from a number
    /// can be range-checked with 0 &lt;= q &lt;= 4. None is -1, outside that range.
    /// </summary>
    None = -1,
    White = 0,
    Green = 1,
    Blue = 2,
    Purple = 3,
    Golden = 4,
}

public enum eRankState
{
    RISE,
    FLAT,
    DROP,
}

/// <summary>
/// Explicit, non-contiguous codes grouped by hundreds (42-43, 101-105, 201-203, 301, 401-405,
/// 501-502, 601). Numbers between them, such as 0 or 102, name no member, and Enum.IsDefined tells
/// them apart.
/// </summary>
public enum eRankingType
{
    GLORY_ALL = 42,
    GLORY_ALLFRIEND = 43,
    AREN = 101,
    PEAK_ARENA = 105,
    FIGHTING_ALL = 201,
    ATHLETICS_FIGHTING = 202,
    TEAM_FIGHTING_ALL = 203,
    LEVEL_ALL = 301,
    GANGS = 401,
    GANGS_NUMBER = 402,
    GANGS_BUILDING = 403,
    GANGS_RESOURCES = 404,
    GANGS_FIGHTING = 405,
    ENDLESS = 501,
    GLORY = 502,
    POPULARITY_RANK = 601,
}

public enum eReflectionToolTest1
{
    AAA,
    BBB,
    CCC,
}

public enum eRewardType
{
    Task,
    GetSuccess,
}

public enum eRoleType
{
    hero,
    player,
    other,
}

/// <summary>
/// Explicit codes with gaps: nothing is named 4 to 15 or 17, and NONE is 0, the default.
/// </summary>
public enum eSDKType
{
    NONE = 0,
    NSDK = 1,
    NSDK_TEST = 2,
    YIANDSDK = 3,
    EFUNFUN = 16,
    EFUN = 18,
    QUICK = 19,
}

/// <summary>
/// Starts at 1, so default(eSayDirection), which is 0, names neither side.
/// </summary>
public enum eSayDirection
{
    Left = 1,
    Right = 2,
}

/// <summary>
/// None is -1 and women is 0, so an unset eSex field reads as women, not None.
/// </summary>
public enum eSex
{
    None = -1,
    women = 0,
    men = 1,
}

/// <summary>
/// Same member names and order as eType below, so both run None = 0 to Circular = 4. They are still
/// distinct types and need an explicit cast between them.
/// </summary>
public enum eSkillRangeType
{
    None,
    SingleAttack,
    Rectangle,
    Sector,
    Circular,
}

public enum eSkillType
{
    None,
    ShortDistance,
    LongDistance,
}

public enum eSoundType
{
    Bg_Sound,
    Effect_Sound,
    Role_Voice_Single,
    Role_Voice_Mutli,
}

/// <summary>
/// Ids are explicit: 1 to 11, then 15 to 17. No member holds 12 to 14, 18 or 19. End is 20, above
/// every id, and Invalid is 0, the default.
/// </summary>
public enum eSpecialItemId
{
    Invalid = 0,
    Coin = 1,
    Gold = 2,
    Power = 3,
    PlayerExp = 4,
    ArenaCoin = 5,
    BraveCoin = 6,
    GuildCoin = 7,
    UnendingWarCoin = 8,
    PeakArenaCoin = 9,
    FixEquipNormExp = 10,   // fix equipment exp, normal (cost type 0)
    FixEquipAdvExp = 11,    // fix equipment exp, advanced
    WAKEN_PIECE = 15,
    WAKEN_KEY = 16,
    HONOUR_COIN = 17,
    End = 20,
}

public enum eStoreExistType
{
    Always,
    Interval,
}

public enum eStoreType
{
    General,
    Blackmark,
    Secret,
    Sport,
    ArenaStore,
    PeakStore,
    Union,
    Tower,
    Waken,
    Honour,
}

public enum eSweepType
{
    NormalLevel,
    EliteLevel,
    HeroLevel,
}

public enum eTabVip
{
    Recharge,
    Privilege,
}

/// <summary>
/// None is -1 and the rest run 1 to 15 without gaps. The default value 0 is not a member, so a
/// field left unset holds 0 rather than None.
/// </summary>
public enum eTaskFinishDef
{
    None = -1,
    Player_Level = 1,
    Transfer = 2,
    Player_Quality = 3,
    Change_Career = 4,
    Hero_Count = 5,
    Hero_Star = 6,
    Hero_Equip_Quality = 7,
    Recharge = 8,
    Finish_Section = 9,
    Finish_Copy = 10,
    Section_Star = 11,
    Finish_Elite_Copy = 12,
    Hero_Copy = 13,
    Add_Friend = 14,
    Challage_BattleTower = 15,
}

public enum eTaskSkipType
{
    Copy = 1,
}

public enum eTimeBefore
{
    Month,
    Week,
}

public enum eType
{
    None,
    SingleAttack,
    Rectangle,
    Sector,
    Circular,
}

public enum eWrapMode
{
    ONCE,
    LOOP,
}

/// <summary>
/// Slots count 0 to 4, and _EquipMentPosition_Max is 5, the number of slots before it. It can
/// therefore size a per-slot array or end a loop over slots with i &lt; Max.
/// </summary>
public enum enEquiptSlot
{
    _EquipMentPosition_Helmet,
    _EquipMentPosition_Clothes,
    _EquipMentPosition_Weapon,
    _EquipMentPosition_Shoes,
    _EquipMentPosition_Hand,
    _EquipMentPosition_Max,
}

/// <summary>
/// Attribute codes with explicit values. enAttributeNull = 99 sits just below the first code, 100,
/// and enAttributeEnd = 9998 sits above the highest listed code, 3450. Declaration order is not
/// numeric order: AddHurtRatio = 275 follows ReHurt = 280.
/// </summary>
public enum enRoleAttributeDefine
{
    enAttributeNull = 99,
    enRoleAttribute_HP = 100,
    enRoleAttribute_MaxHP = 101,
    enRoleAttribute_HPBagValue = 105,
    enRoleAttribute_PetHPBagValue = 106,
    enRoleAttribute_MPBagValue = 107,
    enRoleAttribute_MP = 120,
    enRoleAttribute_MaxMP = 121,
    enRoleAttribute_PhyDefense = 130,
    enRoleAttribute_MagicDefense = 140,
    enRoleAttribute_PhyAttack = 150,
    enRoleAttribute_MagicAttack = 160,
    enRoleAttribute_Hit = 170,
    enRoleAttribute_Dodge = 180,
    enRoleAttribute_Cruel = 190,
    enRoleAttribute_DeCruel = 200,
    enRoleAttribute_RecoverHP = 210,
    enRoleAttribute_RecoverMP = 220,
    enRoleAttribute_DeMPRatio = 230,
    enRoleAttribute_DodgeRand = 240,
    enRoleAttribute_CruelRand = 250,
    enRoleAttribute_ByCruelRand = 260,
    enRoleAttribute_ReHurtRatio = 270,
    enRoleAttribute_ReHurt = 280,
    enRoleAttribute_AddHurtRatio = 275,
    enRoleAttribute_AddHurt = 285,
    enRoleAttribute_MoveSpeed = 290,
    enRoleAttribute_HorseId = 301,
    enRoleAttribute_CruelHurtRatio = 310,
    enRoleAttribute_ByCruelHurtRatio = 320,
    enRoleAttribute_Exp = 330,
    enRoleAttribute_Strategy = 335,
    enRoleAttribute_Level = 340,
    enRoleAttribute_Camp = 345,
    enRoleAttribute_Carrer = 350,
    enRoleAttribute_Coin = 360,
    enRoleAttribute_BindCoin = 361,
    enRoleAttribute_Gold = 362,
    enRoleAttribute_BindGold = 363,
    enRoleAttribute_Certificate = 364,
    enRoleAttribute_VipLevel = 365,
    enRoleAttribute_VipCD = 367,
    enRoleAttribute_Popularity = 368,
    enRoleAttribute_CoinStorage = 369,
    enRoleAttribute_GoldStorage = 370,
    enRoleAttribute_Honor = 371,
    enRoleAttribute_YellowVipLevel = 372,
    enRoleAttribute_IsYearYellowVip = 373,
    enRoleAttribute_GuildContribution = 374,
    enRoleAttribute_ForageNum = 400,
    enRoleAttribute_Power = 470,
    enRoleAttribute_Nimble = 480,
    enRoleAttribute_Physical = 490,
    enRoleAttribute_Intelligence = 500,
    enRoleAttribute_Spirit = 510,
    enRoleAttribute_Wakan = 550,
    enRoleAttribute_GodWakan = 560,
    /// <summary>
    /// Same value (1431) as enRoleAttribute_BaseWakanAddRatio. A switch cannot list both names as
    /// cases, and turning 1431 back into a name may give either.
    /// </summary>
    enRoleAttribute_WakanAddRatio = 1431,
    enRoleAttribute_Aptitude = 565,
    enRoleAttribute_TrunLifeRatio = 570,
    enRoleAttribute_HPBagReValue = 580,
    enRoleAttribute_MPBagReValue = 590,
    enRoleAttribute_ModifyReEffectRatio = 600,
    enRoleAttribute_PkMode = 610,
    enRoleAttribute_LastPkModeTime = 615,
    enRoleAttribute_Weapon = 620,
    enRoleAttribute_WeaponFashion = 621,
    enRoleAttribute_Clothes = 622,
    enRoleAttribute_Fashion = 625,
    enRoleAttribute_Fashion_IsHide = 626,
    enRoleAttribute_WeaponFashion_IsHide = 627,
    enRoleAttribute_StrengthenLevel = 628,
    enRoleAttribute_BattlePower = 630,
    enRoleAttribute_PetGrow = 640,
    enRoleAttribute_PetModleId = 645,
    enRoleAttribute_PetFidId = 646,
    enRoleAttribute_PetMostOpen = 647,
    enRoleAttribute_Unionid = 650,
    enRoleAttribute_LivenessTitle = 655,
    enRoleAttribute_AddHP = 900,
    enRoleAttribute_AddHPRatio = 901,
    enRoleAttribute_AddMP = 905,
    enRoleAttribute_AddMPRatio = 906,
    enRoleAttribute_AddHPBagValue = 910,
    enRoleAttribute_AddPetHPBagValue = 915,
    enRoleAttribute_AddMPBagValue = 920,
    enRoleAttribute_AddPetExp = 930,
    enRoleAttribute_AddPetExpRatio = 931,
    /// <summary>
    /// Base entries from 1000 up mostly come in pairs whose Ratio code is 10 above the value code,
    /// e.g. BaseHP 1000 and BaseHPRatio 1010.
    /// </summary>
    enRoleAttribute_BaseHP = 1000,
    enRoleAttribute_BaseHPRatio = 1010,
    enRoleAttribute_BaseMP = 1020,
    enRoleAttribute_BaseMPRatio = 1030,
    enRoleAttribute_BasePhyDefense = 1040,
    enRoleAttribute_BasePhyDefenseRatio = 1050,
    enRoleAttribute_BaseMagicDefense = 1060,
    enRoleAttribute_BaseMagicDefenseRatio = 1070,
    enRoleAttribute_BasePhyAttack = 1080,
    enRoleAttribute_BasePhyAttackRatio = 1090,
    enRoleAttribute_BaseMagicAttack = 1100,
    enRoleAttribute_BaseMagicAttackRatio = 1110,
    enRoleAttribute_BaseHit = 1120,
    enRoleAttribute_BaseHitRatio = 1130,
    enRoleAttribute_BaseDodge = 1140,
    enRoleAttribute_BaseDodgeRatio = 1150,
    enRoleAttribute_BaseCruel = 1160,
    enRoleAttribute_BaseCruelRatio = 1170,
    enRoleAttribute_BaseDeCruel = 1180,
    enRoleAttribute_BaseDeCruelRatio = 1190,
    enRoleAttribute_BaseRecoverHP = 1200,
    enRoleAttribute_BaseRecoverHPRatio = 1210,
    enRoleAttribute_BaseRecoverMP = 1220,
    enRoleAttribute_BaseRecoverMPRatio = 1230,
    enRoleAttribute_BaseDeMPRatio = 1240,
    enRoleAttribute_BaseDodgeRand = 1250,
    enRoleAttribute_BaseCruelRand = 1260,
    enRoleAttribute_BaseByCruelRand = 1270,
    enRoleAttribute_BaseReHurtRatio = 1280,
    enRoleAttribute_BaseReHurt = 1290,
    enRoleAttribute_BaseAddHurtRatio = 1294,
    enRoleAttribute_BaseAddHurt = 1297,
    enRoleAttribute_BaseMoveSpeed = 1300,
    enRoleAttribute_BaseMoveSpeedRatio = 1330,
    enRoleAttribute_BaseCruelHurtRatio = 1350,
    enRoleAttribute_BaseByCruelHurtRatio = 1360,
    enRoleAttribute_ExpAddRatio = 1370,
    enRoleAttribute_BasePower = 1380,
    enRoleAttribute_BaseNimble = 1390,
    enRoleAttribute_BasePhysical = 1400,
    enRoleAttribute_BaseIntelligence = 1410,
    enRoleAttribute_BaseSpirit = 1420,
    enRoleAttribute_BaseGodWakan = 1430,
    enRoleAttribute_BaseWakanAddRatio = 1431,
    enRoleAttribute_BaseAptitude = 1435,
    enRoleAttribute_BaseTrunLifeRatio = 1440,
    enRoleAttribute_BaseHPBagReValue = 1450,
    enRoleAttribute_BaseMPBagReValue = 1460,
    enRoleAttribute_BaseModifyReEffectRatio = 1470,
    enRoleAttribute_Item_Succinct1 = 3041,
    enRoleAttribute_Item_Succinct2 = 3042,
    enRoleAttribute_Item_Succinct3 = 3043,
    enRoleAttribute_Item_Succinct4 = 3044,
    enRoleAttribute_Item_Succinct5 = 3045,
    enRoleAttribute_Item_Succinct6 = 3046,
    enEnuipBaptize_Item_Lock = 3050,
    /// <summary>
    /// Hole n has code 3059 + n (Hole4 is 3063), just as Succinct n above has code 3040 + n.
    /// </summary>
    enRoleAttribute_Item_Hole1 = 3060,
    enRoleAttribute_Item_Hole2 = 3061,
    enRoleAttribute_Item_Hole3 = 3062,
    enRoleAttribute_Item_Hole4 = 3063,
    enRoleAttribute_Item_Hole5 = 3064,
    enRoleAttribute_Item_Hole6 = 3065,
    enRoleAttribute_Item_Hole_Bind = 3070,
    enEnuipIntensify = 3077,
    enEnuipSmelting = 3078,
    enEnuipFasionTime = 3079,
    enFollowerID = 3080,
    enItemFunc_Extent = 3450,
    enAttributeEnd = 9998,
    /// <summary>
    /// These two bound a separate range, 10000 to 100000, above enAttributeEnd; no named member
    /// lies inside it.
    /// </summary>
    enAttribute_ReBuild_Begin = 10000,
    enAttribute_ReBuild_End = 100000,
}

/// <summary>
/// SUCESS is 1 and FAIL is 2, so the default 0 is neither outcome.
/// </summary>
public enum towerSucess
{
    SUCESS = 1,
    FAIL = 2,
}
