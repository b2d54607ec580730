/// <summary>
/// Declares the game's shared enumerations: named integer codes for tasks, UI views, attributes,
/// buffs, equipment, cities, activity types and similar sets, with no methods or state. Every
/// member has an explicit value, so each name keeps its number wherever code casts between an enum
/// and an int or stores the number. Several sets leave gaps or list values out of numeric order.
/// Some start at 1, so the default 0 has no name. Others use -1 for None, so None differs from the
/// default.
/// </summary>
public enum TaskFinishType
{
	/// <summary>
	/// TaskFinishType has no member at zero, so default(TaskFinishType), as held by an unassigned
	/// field, is an unnamed value equal to 0.
	/// </summary>
	One_Time = 1,
	Many_Time = 2,
}

public enum TaskState
{
	/// <summary>
	/// Numbers run 0 to 2 in listed order, and the zero member Undone is the default for an
	/// unassigned TaskState.
	/// </summary>
	Undone = 0,
	CanAward = 1,
	Awarded = 2,
}

public enum TaskType
{
	/// <summary>
	/// Values run 1 to 17 without gaps and with no zero member; casting 0, for example, gives an
	/// unnamed TaskType.
	/// </summary>
	FS_Lanch = 1,
	FS_Dinner = 2,
	FS_Supper = 3,
	Dup_Normal = 4,
	Dup_Elite = 5,
	Gold_Point = 6,
	Hero_SkillUpgrade = 7,
	Altar = 8,
	Hero_Strength = 9,
	DailyType10 = 10,
	DailyType11 = 11,
	DailyType12 = 12,
	DailyType13 = 13,
	DailyPower = 14,
	DailyWJZH = 15,
	DailyConst = 16,
	DailyJBZD = 17,
}

public enum TeamBattleInvitType
{
	/// <summary>
	/// None at 0 is the default, and the three invite sources follow at 1 to 3.
	/// </summary>
	None = 0,
	FirendInvite = 1,
	GroupMemberInvite = 2,
	WorldInvite = 3,
}

public enum TeamBattleTeamChange
{
	/// <summary>
	/// A single member at 0, which is therefore also the default.
	/// </summary>
	TeamMemberChange = 0,
}

public enum TestEnum
{
	/// <summary>
	/// eT1 and eT2 are both 0 but belong to separate enum types, so converting between them needs
	/// an explicit cast through the number.
	/// </summary>
	eT1 = 0,
}

public enum TestEnum2
{
	eT2 = 0,
}

public enum TipsType
{
	/// <summary>
	/// NONE at 0 is the default; the nine kinds take 1 to 9 with no gaps.
	/// </summary>
	NONE = 0,
	Monster = 1,
	Currency = 2,
	ItemBase = 3,
	Equip = 4,
	Magic = 5,
	Hero = 6,
	Piece = 7,
	SoulStone = 8,
	Fashion = 9,
}

public enum UIArmyViewType
{
	/// <summary>
	/// Common at 0 is the default view type; the other three follow at 1 to 3.
	/// </summary>
	Common = 0,
	Arena = 1,
	GroupSecret = 2,
	MagicSecret = 3,
}

public enum UICareerType
{
	Force = 0,
	Normal = 1,
	/// <summary>
	/// None here is 2, not 0, so an unassigned UICareerType reads as Force rather than None.
	/// </summary>
	None = 2,
}

public enum ViewID
{
	/// <summary>
	/// Invaild at 0 is the default; from StartUp at 1 the numbers climb by one through
	/// LuaRewardInfo at 377.
	/// </summary>
	Invaild = 0,
	StartUp = 1,
	MainMenu = 2,
	BattleNormalView = 3,
	BattleBossView = 4,
	BattlePause = 5,
	MainCopyView = 6,
	EmbattleView = 7,
	CopyLevelDetailsView = 8,
	CopySweepView = 9,
	BattleResultView = 10,
	HurtInfoView = 11,
	BattleTowerMainView = 12,
	UIPVEEntry = 13,
	CareerArena = 14,
	UIPVPEntry = 15,
	BattleTowerEnemyDetailView = 16,
	UI_DailyActivityGet = 17,
	UIDailyView = 18,
	UIPVETrial = 19,
	UIPVETrial2 = 20,
	UIPVETrialTipView = 21,
	UIPVECelesTialIntro = 22,
	UIPVETrialIntro = 23,
	UiWuJinZhanHuoBattleResult = 24,
	UIUnendingWar = 25,
	UIUnendingWarTips = 26,
	UIGulid = 27,
	UIMemberMgr = 28,
	UIOtherGulid = 29,
	UIGulidActivity = 30,
	UIGulidContribute = 31,
	UIGulidEmail = 32,
	UIGulidIconList = 33,
	UIGulidLog = 34,
	UIGulidUpdataDes = 35,
	UIGulidUpdataSet = 36,
	UIApplyList = 37,
	UIButtonShow = 38,
	UIMemberButton2 = 39,
	UIMemberButtonShow = 40,
	UIStoreView = 41,
	UIStoreDetailView = 42,
	UIStoreTipsView = 43,
	UICommodityCell = 44,
	UIAutoSellView = 45,
	UIAutoSellCommodity = 46,
	UIOtherRoleInfo = 47,
	Email = 48,
	EmailContent = 49,
	Friend = 50,
	FriendPopUp = 51,
	Ranking = 52,
	RankingDetailInfo = 53,
	UILoginBackGound = 54,
	UILoginAndRegist = 55,
	UILoadGame = 56,
	Worship = 57,
	WorshipIntro = 58,
	MonsterTipsView = 59,
	UIGainHeroScene = 60,
	MapGiftView = 61,
	GuidanceView = 62,
	MainView = 63,
	UIRoleSkillIconTip = 64,
	UIHeroExpConsume = 65,
	Fashion = 66,
	FashionItemTip = 67,
	UIMagicTips = 68,
	UIMagicWeapon = 69,
	UIMagicWeaponAdvance = 70,
	UIMagicWeaponForge = 71,
	UIMagicWeaponSmelt = 72,
	RoleLevelUpgrade = 73,
	UIHeroCampTips = 74,
	RoleAdvanceMateBack = 75,
	RoleAdvance = 76,
	EquipCompose = 77,
	EquipInfo = 78,
	Career = 79,
	Role = 80,
	RoleList = 81,
	UIEquipAttach = 82,
	UIEquipAttachChooseRole = 83,
	UIUpdate = 84,
	UIInlay = 85,
	UIInlayDes = 86,
	UIItemGain = 87,
	UIUpgareStar = 88,
	CreateRole = 89,
	Task = 90,
	Vip = 91,
	VipUpgrade = 92,
	UITowerView = 93,
	UITowerFightPanel = 94,
	UITowerGiftPanel = 95,
	UIIntroducePanel = 96,
	UITowerUnknowGift = 97,
	UIGuideForce = 98,
	UIGuideMM = 99,
	UIGuideBubble = 100,
	UISecretFightPanel = 101,
	FindMotionPanel = 102,
	UIResourceTypePanel = 103,
	UISecretDefRecordPanel = 104,
	UISecretDefGiftPanel = 105,
	UISecretGuildPanel = 106,
	UISecretGuildChatPanel = 107,
	UISecretIntroducePanel = 108,
	UISecretPanel = 109,
	UIItemCompose = 110,
	UIMainTopBar = 111,
	UIItemBag = 112,
	UIGamble = 113,
	UIGamblePreview = 114,
	UIItemInfo = 115,
	UISellItem = 116,
	UIChat = 117,
	UIChatRoleInfo = 118,
	UIOpenLevelUnlock = 119,
	UIMainPmd = 120,
	UISign = 121,
	UISignGainItem = 122,
	UISignTips_Instruction = 123,
	UISignTips_Item = 124,
	UISignTips_Currency = 125,
	UISignTips_Hero = 126,
	GoldPoint = 127,
	ContinuousGoldPoint = 128,
	UIPlotPopupSay = 129,
	UIPlotSkip = 130,
	UI_loading = 131,
	UIArenaRecord = 132,
	UISecretDefendPanel = 133,
	UIGetReward = 134,
	FloatTips = 135,
	MsgTips = 136,
	UIWaiting = 137,
	NewUIWaiting = 138,
	UIChooseHeadBoxWin = 139,
	UIChooseHeadWin = 140,
	UIClientSettingWin = 141,
	UIExchangeCodeWin = 142,
	UIRenameWin = 143,
	UISystemSettingWin = 144,
	UIMsgBox = 145,
	UIArenaEnemyInfo = 146,
	UIPeakArenaRecord = 147,
	UIArenaRules = 148,
	UIItemTips = 149,
	UIGambleMask = 150,
	UIGambleReward = 151,
	UIRewardInfo = 152,
	ArenaRankTipView = 153,
	ArenaScoreView = 154,
	UINotice = 155,
	UIDailyGif = 156,
	MapAnimationView = 157,
	BattleTowerMainIntoView = 158,
	BattleTowerStrategyView = 159,
	BattleTowerChestView = 160,
	BattleTowerChestDescView = 161,
	BattleTowerFriendView = 162,
	BattleTowerTipView = 163,
	FixLayerView = 164,
	FrshAct = 165,
	AssistantView = 166,
	UISelectServer = 167,
	FrshActFinalReward = 168,
	UIDynamicText = 169,
	UIPlayEffectView = 170,
	HeroPreview = 171,
	GroupMainView = 172,
	GuildCreation = 173,
	GuildIconSelect = 174,
	GuildDonateView = 175,
	GuildSettingView = 176,
	GuildModifyName = 177,
	GuildModifyIcon = 178,
	GuildLog = 179,
	GroupCoutView = 180,
	GroupRankView = 181,
	FastUpgrade = 182,
	BuyGoods = 183,
	GroupSkillView = 184,
	New_UI_MagicWeapon = 185,
	UI_MagicStrengthenView = 186,
	UI_MagicWeaponAutoSTView = 187,
	UI_MagicAdancedSuccess = 188,
	GroupCopyMainView = 189,
	GroupCopyRewardDistLogView = 190,
	GroupCopyMapView = 191,
	FashionRenew = 192,
	FashionDetial = 193,
	ArenaHistoryRankReward = 194,
	ActivityMain = 195,
	HeroStoryView = 196,
	FirstCharge = 197,
	ActivityTimeCardRuleView = 198,
	VersionRewardView = 199,
	FightUpTipView = 200,
	HeroFettersView = 201,
	UI_UpdateDialog = 202,
	UIBattleMask = 203,
	UI_OnlineGift = 204,
	UI_GroupSecretMain = 205,
	UI_UseTreasureBox = 206,
	UIFixEquip = 207,
	UIFixConsumeListView = 208,
	UIFixGrowUpView = 209,
	UIFixGrowUpPopupView = 210,
	UIFixAdvancePopupView = 211,
	UIFixAwakenPopupView = 212,
	UI_GroupSecretRecord = 213,
	UI_GroupSecretRes = 214,
	UI_GroupSecretRule = 215,
	UI_GroupSecretTeam = 216,
	FunctionUnlockTip = 217,
	TaosistView = 218,
	UI_Feedback = 219,
	UI_GroupSecretInvite = 220,
	UI_GroupSecretInviteDetails = 221,
	UI_Win_Fortune = 222,
	NewEmbattleView = 223,
	PeakResult_Win = 224,
	PeakResult_Lose = 225,
	UIPeakArena = 226,
	UIPeakArenaEnemyInfo = 227,
	UIPeakArenaEnemys = 228,
	UI_SimpleTeamPanel = 229,
	Part_GroupSecretReward = 230,
	UI_MagicFamDekaron = 231,
	UI_MagicRank = 232,
	UI_PlayerMessage = 233,
	UI_MagicSweepReward = 234,
	UI_MagicReward = 235,
	UI_MagicChest = 236,
	UI_BuffExchange = 237,
	UI_MagicPassChapter = 238,
	UI_MagicFamWin = 239,
	UI_GroupSecretAcceptInvite = 240,
	UI_Battle_PeakArena = 241,
	UI_GFight_BidView = 242,
	UI_GFight_MainView = 243,
	UI_GFight_FightInfoView = 244,
	UI_Gfight_LineupView = 245,
	UI_Gfight_ColligateRankView = 246,
	UI_Gfight_RuleView = 247,
	UI_Gfight_PrepareView = 248,
	UI_Gfight_PressureView = 249,
	UI_Gfight_PressureRateView = 250,
	UI_Gfight_PressureRuleView = 251,
	UI_SimpleTeamPanel_GroupFight = 252,
	UIMsgBoxIgnore = 253,
	UI_Introduce = 254,
	UI_FAQ = 255,
	UI_Gfight_RewardView = 256,
	UI_Common_Tips = 257,
	GroupCopyDropView = 258,
	GroupCopyDetailsView = 259,
	GroupCopyHarmRank = 260,
	GroupCopyGoResetButton = 261,
	GroupCopyDonateView = 262,
	GroupCopyBattleExit = 263,
	GroupCopyFindItemView = 264,
	GroupCopyApplyItem = 265,
	ServerDamageRank = 266,
	GroupCopyRule = 267,
	UI_HeroAttr = 268,
	UI_FetterActive = 269,
	GroupCopyRewardDistView = 270,
	GroupCopyPriceApplyView = 271,
	UI_OpenRedPacket = 272,
	UI_TeamBattleMainView = 273,
	UI_TeamBattleTeamView = 274,
	UI_TeamBattleExchangeView = 275,
	UI_TeamBattleExchangeItemView = 276,
	UI_TeamBattleInviteFirendView = 277,
	UI_TeamBattlePlayerView = 278,
	UI_TeamBattleCreateView = 279,
	UI_TeamBattleJoinView = 280,
	UI_TeamBattleRuleView = 281,
	UIItemGainWithIcon = 282,
	UI_AdvancedSuccess = 283,
	UI_Battle_TeamBattle = 284,
	UI_Chat_Setting = 285,
	UI_Chat_EmoOrItem = 286,
	WakenPieceExchangeView = 287,
	FragmentBuy = 288,
	StoreWatchView = 289,
	UI_BattleTip = 290,
	UI_RleaseSkillTips = 291,
	UI_TeamBattleWinView = 292,
	UI_FortuneCat = 293,
	UI_GroupSecretEntry = 294,
	UI_GroupSecretEnermy = 295,
	UI_LimitHero = 296,
	UI_LimitHeroChest = 297,
	UI_MagicFamPlus = 298,
	UI_CopyChapterReward = 299,
	UI_CopyChapterRewardSimple = 300,
	UI_CopyBoxReward = 301,
	UI_Plot_BattleSay = 302,
	UI_MainViewNew = 303,
	GuidePictureView = 304,
	FightUpMain = 305,
	FightUpAdward = 306,
	FightUpMethod = 307,
	FightUpProgressPart = 308,
	FightUpAdvancePart = 309,
	FightUpPrivilgePart = 310,
	FightUpChannelPart = 311,
	UI_Plot_AssistEnter = 312,
	UI_OnlineGiftNotice = 313,
	RBEntryView = 314,
	RBCrusadeView = 315,
	RBMainView = 316,
	RBRecommendView = 317,
	RBRuleView = 318,
	RBFightEndView = 319,
	GCompAudition = 320,
	GCompBattle = 321,
	GCompMatchGuess = 322,
	GCompMatchGuessCreate = 323,
	GCompCreateTeam = 324,
	GCompGroupRank = 325,
	GCompPersonalRank = 326,
	GCompMain = 327,
	GCompReward = 328,
	GCompRule = 329,
	GCompGroupMatching = 330,
	GCompLivePlayback = 331,
	GCompPrepareView = 332,
	GCompPersonalMatching = 333,
	GCompBattleResult = 334,
	UI_CopyRewardBox = 335,
	PrecisionMarketMainView = 336,
	UI_GuildMemberView = 337,
	GCompTeamResult = 338,
	GCompStartBattleView = 339,
	UI_MagicNew = 340,
	UI_MagicInheritSelect = 341,
	UI_MagicHandbook = 342,
	UI_MagicFetter = 343,
	GCompGroupInfo = 344,
	GCompPMD = 345,
	UI_BattleUnits = 346,
	UI_SpriteAttach = 347,
	UI_SpriteAttachUpgrade = 348,
	PeakArenaBattlefield = 349,
	PeakArenaBattlefieldDetail = 350,
	PeakArenaScoreReward = 351,
	UI_GiveMonthCard = 352,
	UI_Battle_WorldBoss = 353,
	WB_MainView = 354,
	WB_FightEndView = 355,
	WB_BattleView = 356,
	WB_RuleView = 357,
	WB_RewardRuleView = 358,
	WB_InspireView = 359,
	WB_ReAliveView = 360,
	UI_CountDown = 361,
	UI_LoadVersion = 362,
	UI_MagicBattleReplace = 363,
	UI_CommonSoul = 364,
	Peak_EmbattleView = 365,
	UI_GCompJoinView = 366,
	UI_GCompTeamView = 367,
	UI_GCompeInviteFirendView = 368,
	UI_ShenGongBao = 369,
	UIMainNotice = 370,
	UI_RechargerankReward = 371,
	UI_CardsEvaluationView = 372,
	LuaMsgBox = 373,
	UIFixMsgBox = 374,
	GangClifford = 375,
	GangCliffordChoice = 376,
	LuaRewardInfo = 377,
	/// <summary>
	/// The sequence jumps here from 377 to 386, so 378 to 385 have no name; a number in that range
	/// cast to ViewID prints as the bare number.
	/// </summary>
	UI_YaoYiYao = 386,
	UIRewardLuaView = 387,
	/// <summary>
	/// UI_PAYTYPE2 is 396 although it sits before 389; only the numbers count, not the source
	/// order. 388, 394 and 395 remain unnamed.
	/// </summary>
	UI_PAYTYPE2 = 396,
	UI_PAYTYPE = 389,
	UI_IOSPAYMENTVIEW = 390,
	UI_BG_WZFS = 391,
	UI_BG_WYFS = 392,
	UI_BG_MHSJ = 393,
	/// <summary>
	/// UI_ChongZhi at 397 is the highest ViewID value.
	/// </summary>
	UI_ChongZhi = 397,
}

public enum VipGiftStatus
{
	/// <summary>
	/// Three states numbered 0 to 2, with CanNotGain as the default.
	/// </summary>
	CanNotGain = 0,
	CanGain = 1,
	Gained = 2,
}

public enum WBEvtEnum
{
	/// <summary>
	/// Two event codes at 0 and 1; HideWall is the default.
	/// </summary>
	HideWall = 0,
	ShowIcon = 1,
}

public enum WBFightEndType
{
	/// <summary>
	/// None at 0 is the default; each of the five outcomes has its own code from 1 to 5.
	/// </summary>
	None = 0,
	BeKilled = 1,
	BattleTimeUp = 2,
	ActivityOver = 3,
	OtherKillBoss = 4,
	KillBoss = 5,
}

public enum WBState
{
	/// <summary>
	/// The six states are numbered 0 to 5 in the listed order, with NewBoss as the default.
	/// </summary>
	NewBoss = 0,
	PreStart = 1,
	FightStart = 2,
	FightEnd = 3,
	SendAward = 4,
	Finish = 5,
}

public enum eActivityIcon
{
	/// <summary>
	/// Nine icon codes from 0 to 8 with no gaps; loginReward is the default.
	/// </summary>
	loginReward = 0,
	recharge = 1,
	activity = 2,
	sign = 3,
	sevenDays = 4,
	limitHero = 5,
	store = 6,
	task = 7,
	shengongbao = 8,
}

public enum eActivityType
{
	/// <summary>
	/// A_PlayerLv at 0 is the default here, while none is the last member at 15, so an unassigned
	/// eActivityType does not read as none.
	/// </summary>
	A_PlayerLv = 0,
	A_NormalCopyLv = 1,
	A_EliteCopyLv = 2,
	A_HeroGrade = 3,
	A_HeroStar = 4,
	A_HeroNum = 5,
	A_ArenaRank = 6,
	A_MagicLv = 7,
	A_CollectionLevel = 8,
	A_CollectionType = 9,
	A_Tower = 10,
	A_Final = 11,
	A_ArenaChallengeTime = 12,
	A_CollectionMagic = 13,
	A_OpenBox = 14,
	none = 15,
}

public enum eAttrIdDef
{
	/// <summary>
	/// NULL at 0 is the default; attribute codes are mostly multiples of ten, and no two names
	/// share a number.
	/// </summary>
	NULL = 0,
	/// <summary>
	/// Base and current values sit on adjacent numbers: LIFE 110 with CURRENT_LIFE 111, and ENERGY
	/// 120 with CURRENT_ENERGY 121.
	/// </summary>
	LIFE = 110,
	CURRENT_LIFE = 111,
	ENERGY = 120,
	CURRENT_ENERGY = 121,
	ATTACK = 130,
	PHYSIQUE_DEF = 140,
	SPIRIT_DEF = 150,
	ATTACK_VAMPIRE = 160,
	CRITICAL = 170,
	CRITICAL_HURT = 180,
	TOUGHNESS = 190,
	LIFE_RECEIVE = 200,
	/// <summary>
	/// DODGE 201 and HIT 202 take the slots right after LIFE_RECEIVE 200 instead of the next
	/// multiple of ten.
	/// </summary>
	DODGE = 201,
	HIT = 202,
	ENERGY_RECEIVE = 210,
	STRUCK_ENERGY_RECEIVE = 220,
	ATTACK_ENERGY_RECEIVE = 230,
	ENERGY_TRANS = 240,
	ATTACK_DISTANCE = 250,
	ATTACK_SPEED = 260,
	ATTACK_FREQUENCE = 270,
	MOVE_SPEED = 280,
	ATTACK_HURT_ADD = 290,
	CUT_HURT = 300,
	CUT_CRIT_HURT = 310,
	RESIST = 320,
	ADD_CURE = 330,
	CUT_CURE = 340,
	REACTION_TIME = 350,
	HARD_STRAIGHT = 360,
	DAMAGE_REFLECT = 370,
	ARMOR_PENTRATION = 380,
	/// <summary>
	/// Growth attributes take 451 to 454, and percent attributes take 500 to 503.
	/// </summary>
	LIFE_GROWUP = 451,
	ATTACK_GROWUP = 452,
	PHYSICQUE_DEF_GROUUP = 453,
	SPIRIT_DEF_GROWUP = 454,
	ATTACK_PERCENT = 500,
	PHYSICQUE_DEF_PERCENT = 501,
	SPIRIT_DEF_PERCENT = 502,
	LIFE_PERCENT = 503,
	/// <summary>
	/// The 460 to 464 block is listed after 503, and UPGRADE_EXP at 670 fills the gap between
	/// PLAYER_TEMPLATE_ID 660 and PLAYER_ATTACK_ID 680, so listing order does not follow value
	/// order.
	/// </summary>
	ENCHANTEXP = 460,
	SKILL_LEVEL = 461,
	ATTACK_TYPE = 462,
	MAGIC_LEVEL = 463,
	ROLE_INLAY = 464,
	UPGRADE_EXP = 670,
	PLAYER_GOLD = 510,
	PLAYER_POWER = 520,
	PLAYER_BUY_COIN_TIMES = 530,
	PLAYER_CAREER = 540,
	PLAYER_COIN = 550,
	PLAYER_EXP = 560,
	PLAEYR_FIGHTING = 570,
	PLAYER_FREE_CHAT = 580,
	PLAYER_HEAD_IMAGE = 590,
	PLAYER_LAST_CHANGE_INFO_TIME = 600,
	PLAYER_LEVEL = 610,
	PLAYER_MODEL_ID = 620,
	PLAYER_NICK = 630,
	PLAYER_ROOKIE_FLAG = 640,
	PLAYER_SEX = 650,
	PLAYER_TEMPLATE_ID = 660,
	PLAYER_ATTACK_ID = 680,
	PLAYER_USER_ID = 690,
	START_LEVEL = 700,
	PLAYER_VIP = 710,
	PLAYER_RECHARGE = 720,
	PLAYER_BUY_HERO_SKILL_TIMES = 730,
	PLAYER_HERO_SKILL_POINT = 740,
	PLAYER_POTENTIAL = 750,
	PLAYER_HEAD_BOX = 760,
	PLAYER_HERO_SKILL_TIME = 770,
	PLAYER_UNENDING_WAR_COIN = 780,
	PLAYER_TOWER_COIN = 790,
	/// <summary>
	/// PLAYER_PEAK_ARENA_COIN is 840, listed after 790 and ahead of PLAYER_GUILD_COIN at 800; none
	/// of the guild entries that follow reuses 840.
	/// </summary>
	PLAYER_PEAK_ARENA_COIN = 840,
	PLAYER_GUILD_COIN = 800,
	PLAYER_GUILDID = 810,
	PLAYER_GUILDNAME = 820,
	PLAYER_FUNCTION_FLAG = 830,
	PLAYER_ARENA_COIN = 850,
	/// <summary>
	/// Hero attributes start at 1010 and skip 1030, going from HERO_LEVEL 1020 to HERO_QUALITY_ID
	/// 1040.
	/// </summary>
	HERO_TEMPLATE_ID = 1010,
	HERO_LEVEL = 1020,
	HERO_QUALITY_ID = 1040,
	HERO_EXP = 1050,
	HERO_FIGHTING = 1060,
}

public enum eBattleOrder
{
	/// <summary>
	/// Orders are numbered 1 to 9 with no zero member, so default(eBattleOrder) has no name.
	/// </summary>
	EnergyFull = 1,
	MagicFull = 2,
	PlaySkill = 3,
	SwitchCamera = 4,
	AssistHeroIn = 5,
	AssistHeroOut = 6,
	None_Skip = 7,
	ShowBattleCalcView = 8,
	AssistEnterAnimation = 9,
}

public enum eBattleResult
{
	/// <summary>
	/// Win is 0 and therefore the default result.
	/// </summary>
	Win = 0,
	Lose = 1,
	TimesUp = 2,
}

public enum eBuffOverlappingType
{
	/// <summary>
	/// Five values from 0 to 4, with NONE as the default.
	/// </summary>
	NONE = 0,
	INDEPENDENT = 1,
	ADDING = 2,
	REPLACE = 3,
	MAX = 4,
}

public enum eBuffType
{
	/// <summary>
	/// DEFAULT at 0 is the default. The codes leave 11, 24, 29 and 34 unused, then jump from 36 to
	/// 51 and from 52 to 60.
	/// </summary>
	DEFAULT = 0,
	DIZZY = 1,
	PUZZLE = 2,
	FLOAT = 3,
	REDUCE_HP = 4,
	SILENCE = 5,
	REDUCE_SP = 6,
	LOW_DOWN_PROPERTY = 7,
	LAUGHED = 8,
	IMMUNE_PHYSICAL_ATTACK = 9,
	IMMUNE_MAGIC_ATTACK = 10,
	SHIELD_ATTACK = 12,
	REVERSE_ATTACK = 13,
	REDUCE_ATTACK = 14,
	EXTERN_ATTACK = 15,
	RECOVER_HP = 16,
	RECOVER_SP = 17,
	INCREASE_ABILITY = 18,
	TRANSFORM = 19,
	RIVIVAL = 20,
	PURE = 21,
	IMMUNE = 22,
	SOLID = 23,
	INTERRUPT = 25,
	HARDSTRAIGHT = 26,
	INVINCIBLE = 27,
	SCALE = 28,
	PER_RECOVER_HP = 30,
	PER_CUT_HURT = 31,
	PER_REDUCE_PDEFENCE = 32,
	PER_REDUCE_MDEFENCE = 33,
	INVISIBLE = 35,
	VISIBLE = 36,
	VampireHpValue = 51,
	VampireDamagePercent = 52,
	CRITICAL = 60,
	VampireGold = 61,
	FLAG = 62,
	LETHARGY = 63,
	CullingBlade = 64,
}

public enum eCDTime
{
	Format = 0,
	Short = 1,
}

public enum eCareerType
{
	/// <summary>
	/// None at 0 is the default career; the five careers follow at 1 to 5.
	/// </summary>
	None = 0,
	Warrior = 1,
	SwordsMan = 2,
	Magican = 3,
	Priest = 4,
	SpellDivesion = 5,
}

public enum eChargeEntranceType
{
	/// <summary>
	/// Five entrance codes from 1 to 5 with no zero member.
	/// </summary>
	Charge = 1,
	FirstCharge = 2,
	GoldPoint = 3,
	Privilege = 4,
	Tips = 5,
}

public enum eCityType
{
	/// <summary>
	/// NONE at 0 is the default; the city codes begin at 101 and skip 104 and 105.
	/// </summary>
	NONE = 0,
	Guild = 101,
	SecretArea = 102,
	Shop = 103,
	Gamble = 106,
	Activity = 107,
	Arena = 108,
	CareerWarrior = 109,
	CareerSwordsMan = 110,
	CareerMagic = 111,
	CareerPriest = 112,
	SecretStore = 113,
	BlackmarkStore = 114,
	GuildBoss = 115,
	MainHero = 116,
	PET = 117,
}

public enum eCommodity
{
	/// <summary>
	/// All at 0 is the default filter; the categories follow at 1 to 15 without gaps.
	/// </summary>
	All = 0,
	RoleEquip = 1,
	Magic = 2,
	Fashion = 3,
	HeroEquip = 4,
	Piece = 5,
	Scroll = 6,
	Soul = 7,
	Gem = 8,
	EnhanceMate = 9,
	ForgeMate = 10,
	ExpMate = 11,
	EnchantMate = 12,
	PowerMate = 13,
	CopySweepMate = 14,
	SUPERGOODS = 15,
}

public enum eCondition
{
	None = 0,
	WarCopy = 1,
}

public enum eConsumeType
{
	/// <summary>
	/// None is -1, so it differs from the default value 0, which has no name here; 10 is also
	/// unnamed, between EquipStrengthConsume at 9 and ExpConsume at 11.
	/// </summary>
	None = -1,
	/// <summary>
	/// Codes 9 and 11 to 15 use the same numbers as eCommodity's EnhanceMate and ExpMate through
	/// SUPERGOODS, so a cast by number maps, for example, ExpConsume at 11 to ExpMate.
	/// </summary>
	EquipStrengthConsume = 9,
	ExpConsume = 11,
	EquipEnchantConsume = 12,
	PowerConsume = 13,
	CopySweepConsume = 14,
	AutoSellConsume = 15,
}

public enum eDirection
{
	/// <summary>
	/// Left and Right are 1 and 2, leaving the default 0 unnamed.
	/// </summary>
	Left = 1,
	Right = 2,
}

public enum eEndPointsMode
{
	/// <summary>
	/// Three modes from 0 to 2, with AUTO as the default.
	/// </summary>
	AUTO = 0,
	AUTOCLOSED = 1,
	EXPLICIT = 2,
}

public enum eEquipSlotIdDef
{
	/// <summary>
	/// Slot1 to Slot6 take 0 to 5 and Magic takes 6, so the seven values run consecutively from
	/// zero.
	/// </summary>
	Slot1 = 0,
	Slot2 = 1,
	Slot3 = 2,
	Slot4 = 3,
	Slot5 = 4,
	Slot6 = 5,
	Magic = 6,
}

public enum eEquipType
{
	/// <summary>
	/// None is -1, so an unassigned eEquipType reads as Weapon at 0, not None.
	/// </summary>
	None = -1,
	Weapon = 0,
	Adeputy = 1,
	Boots = 2,
	Armor = 3,
	Ornaments1 = 4,
	Ornaments2 = 5,
}

public enum eFriendListType
{
	/// <summary>
	/// Five list kinds numbered 1 to 5 with no zero member.
	/// </summary>
	Friend = 1,
	Request = 2,
	Search = 3,
	Black = 4,
	Recommend = 5,
}

public enum eGCompMainIcon
{
	UpdateComponent = 0,
}

public enum eGambleAction
{
	Relaxation = 0,
	FishingSmall = 1,
	FishingLarge = 2,
}

public enum eGemDef
{
	/// <summary>
	/// Gem categories 1 to 3 with no zero member.
	/// </summary>
	ATTACK = 1,
	DEF = 2,
	OTHER = 3,
}

public enum eHeroCamp
{
	/// <summary>
	/// Four camps numbered 1 to 4; the default 0 has no name.
	/// </summary>
	Kun_Lun = 1,
	Peng_Lai = 2,
	Jin_Ao = 3,
	Shang_Gu_Shen = 4,
}

public enum eHeroQuality
{
	/// <summary>
	/// Fourteen grades numbered 0 to 13 in the listed order, so numeric comparisons follow that
	/// order; white at 0 is the default.
	/// </summary>
	white = 0,
	Green = 1,
	Green_One = 2,
	Blue = 3,
	Blue_One = 4,
	Blue_Two = 5,
	Purple = 6,
	Purple_One = 7,
	Purple_Two = 8,
	Purple_Three = 9,
	Purple_Four = 10,
	Gold = 11,
	Gold_One = 12,
	Gold_Tow = 13,
}

public enum eItemMagicType
{
	Piece = 1,
	Magic = 2,
}

public enum eLogType
{
	FirstRunLog = 0,
	RegLog = 1,
}

/// <summary>
/// Declared internal, unlike the public enums around it, so it is visible only within its own
/// assembly; NONE is -1 and ALL at 0 is the default.
/// </summary>
internal enum eMagicQuality
{
	NONE = -1,
	ALL = 0,
	C_QUALITY = 1,
	B_QUALITY = 2,
	A_QUALITY = 3,
	S_QUALITY = 4,
}

public enum eMagicSelectType
{
	LIST = 0,
	FRAGMENT = 1,
	DECOMPOSE = 2,
}

public enum eMainHeroScreen
{
	LeftScreen = 0,
	MiddleScreen = 1,
	RightScreen = 2,
}

public enum eMainHeroState
{
	IDLE = 0,
	WALK = 1,
}

public enum eMainPos
{
	/// <summary>
	/// Sixteen position and rotation codes from 1 to 16 with no zero member.
	/// </summary>
	lCameraPos = 1,
	mCameraPos = 2,
	rCameraPos = 3,
	lCameraRot = 4,
	mCameraRot = 5,
	rCameraRot = 6,
	lHeroPos = 7,
	mHeroPos = 8,
	rHeroPos = 9,
	lHeroRot = 10,
	mHeroRot = 11,
	rHeroRot = 12,
	SecretPos = 13,
	SecretRot = 14,
	BlackmarkPos = 15,
	BlackmarkRot = 16,
}

public enum eMargin
{
	Left = 0,
	Right = 1,
}

public enum eMaterialAdd
{
	Additive = 0,
	Blend = 1,
}

public enum eMsgBoxType
{
	/// <summary>
	/// Only 0, 2, 4, 5 and 6 are named; 1 and 3 have no member, and MB_OK at 0 is the default.
	/// </summary>
	MB_OK = 0,
	MB_YESNO = 2,
	MB_YES = 4,
	MB_NO = 5,
	MB_ERROR = 6,
}

public enum eNotification
{
	/// <summary>
	/// None at 0 is the default; notification codes run 1 to 11 without gaps.
	/// </summary>
	None = 0,
	Update_Bag = 1,
	Update_RoleList = 2,
	Trigger_Store = 3,
	Main_Scene_Switch = 4,
	BackToMainCity = 5,
	SlideMenuDeptyChange = 6,
	Trigger_Guide = 7,
	Hide_Guide = 8,
	Update_Role = 9,
	Guide_Click_Build = 10,
	POWER_CHANGE = 11,
}

public enum eOpenLevelType
{
	/// <summary>
	/// NONE at 0 is the default; the codes skip 16, 28, 29, 59, 62 to 67, and 77.
	/// </summary>
	NONE = 0,
	BAG = 1,
	ROLE = 2,
	HERO = 3,
	NORMAL_COPY = 4,
	RANKING = 5,
	EQUIP_ATTACH = 6,
	TRIAL = 7,
	CELETRIAL = 8,
	TOWER = 9,
	EQUIP_STRENGTHEN = 10,
	EQUIP_INLAY = 11,
	MAGIC_FORGE = 12,
	MAGIC_SMELT = 13,
	CAREER = 14,
	GOLD_POINT = 15,
	FRIEND = 17,
	GAMBLE = 18,
	EMAIL = 19,
	DAILY = 20,
	ARENA = 21,
	SIGN = 22,
	COPY_TYPE_WARFARE = 23,
	WORSHIP = 24,
	PEAK_ARENA = 25,
	TASK = 26,
	GUILD = 27,
	SKILL_OPEN = 30,
	PLAYER_WEAR_EQUIP = 31,
	HERO_WEAR_EQUIP = 32,
	HERO_Inlay = 33,
	MAIN_CITY = 34,
	SECRET_AREA = 35,
	SHOP = 36,
	SECRET_SHOP = 37,
	Blackmark_SHOP = 38,
	AUTO_BATTLE = 39,
	TRIAL2 = 40,
	FASHION = 41,
	SOUL = 42,
	COPY_SWEEP = 43,
	USE_ExpGood = 44,
	ELITE_COPY = 45,
	PAUSE_BATTLE = 46,
	RETRY_BATTLE = 47,
	BATTLETOWER = 48,
	BATTLE_RATE_X1 = 49,
	BATTLE_RATE_X2 = 50,
	BATTLE_RATE_X3 = 51,
	TAOIST = 52,
	FIX_EQUIP = 53,
	FIX_EQUIP_AWAKEN = 54,
	BATTLE_WIN_HURT_DATA = 55,
	TEAM_BATTLE = 56,
	FIX_EXP_LEFT = 57,
	FIX_EXP_RIGHT = 58,
	MAINVIEW_TRIAL = 60,
	GROUP_COMPETITION = 61,
	NEWMAGIC_ADVANCE = 68,
	NEWMAGIC_SMELT = 69,
	MAINMSG = 70,
	SPRITE_ATTACH = 71,
	GAME_NOTICE = 72,
	MAGIC_ENTRANCE = 73,
	WORLD_BOSS = 74,
	PEAK_ARENA_RANKING = 75,
	TOWER_SWEEP = 76,
	HONOUR_VALLEY = 78,
}

public enum eOrientationMode
{
	NODE = 0,
	TANGENT = 1,
}

public enum ePlayerType
{
	/// <summary>
	/// None at 0 is the default, with the three player kinds at 1 to 3.
	/// </summary>
	None = 0,
	ePlayerType_Player = 1,
	ePlayerType_Mercenary = 2,
	ePlayerType_Monster = 3,
}
