/*
 * Holds the protobuf-net enums shared by battle code: unit kinds, battle position or mode kinds,
 * camps and a request kind, plus a plain struct for one hero's slot in a line-up. Several enums
 * give one number more than one name. Such aliases carry no ProtoEnum attribute and reuse the
 * number of the member they are set to. Because an alias is the same value, two aliases of one
 * number cannot both be case labels in one switch, and turning such a value into text yields one
 * of its names without saying which.
 */
using ProtoBuf;

namespace BattleCommon
{
	/// <summary>
	/// The enum starts at 0 with MAINPLAYER, so a default ePlayerType is MAINPLAYER.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ePlayerType")]
	public enum ePlayerType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"MAINPLAYER", Value=0)]
		MAINPLAYER = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"HIRE", Value=1)]
		HIRE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MONSTER", Value=2)]
		MONSTER = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MONSTER_TINY_BOSS", Value=3)]
		MONSTER_TINY_BOSS = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MONSTER_LARGE_BOSS", Value=4)]
		MONSTER_LARGE_BOSS = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"INVISIBLE_NPC", Value=5)]
		INVISIBLE_NPC = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"SUMMON_NORMAL", Value=6)]
		SUMMON_NORMAL = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"SUMMON_ANIMAL", Value=7)]
		SUMMON_ANIMAL = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"HIRE_ASSIST", Value=8)]
		HIRE_ASSIST = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"AI_MONSTER", Value=9)]
		AI_MONSTER = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"AI_MY", Value=10)]
		AI_MY = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"ALLIANCE", Value=11)]
		ALLIANCE = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"ASSIST", Value=12)]
		ASSIST = 12,
		/// <summary>
		/// BOSS is an alias of ePlayerType_Boss, so it is 45, not 13. No member holds 13, and the
		/// same goes for 18, 21, 23, 36 and 54, where the aliases below sit. A number such as 13
		/// cast to this type keeps its number and prints as digits.
		/// </summary>
		BOSS = ePlayerType_Boss,
		[global::ProtoBuf.ProtoEnum(Name=@"Cat", Value=14)]
		Cat = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"CommonSummon", Value=15)]
		CommonSummon = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"Dummy", Value=16)]
		Dummy = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"ELITE", Value=17)]
		ELITE = 17,
		/// <summary>
		/// ENEMY is also 45, the same value as BOSS and eType_Boss, so a test for ENEMY is true for
		/// a boss as well.
		/// </summary>
		ENEMY = ePlayerType_Boss,
		[global::ProtoBuf.ProtoEnum(Name=@"E_TYPE_CAMERA", Value=19)]
		E_TYPE_CAMERA = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"E_TYPE_COMMANDER", Value=20)]
		E_TYPE_COMMANDER = 20,
		/// <summary>
		/// E_TYPE_HERO and Hero further down are both 47, the value of ePlayerType_Hero, and
		/// compare equal to it.
		/// </summary>
		E_TYPE_HERO = ePlayerType_Hero,
		[global::ProtoBuf.ProtoEnum(Name=@"E_TYPE_NPC", Value=22)]
		E_TYPE_NPC = 22,
		Hero = ePlayerType_Hero,
		[global::ProtoBuf.ProtoEnum(Name=@"LEAD_ROLE", Value=24)]
		LEAD_ROLE = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"MainHero", Value=25)]
		MainHero = 25,
		/// <summary>
		/// Monster (26) is a separate value from MONSTER (2) and from ePlayerType_Monster (49),
		/// because C# member names that differ only in case are distinct members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Monster", Value=26)]
		Monster = 26,
		[global::ProtoBuf.ProtoEnum(Name=@"MonsterBoss", Value=27)]
		MonsterBoss = 27,
		[global::ProtoBuf.ProtoEnum(Name=@"MonsterBox", Value=28)]
		MonsterBox = 28,
		[global::ProtoBuf.ProtoEnum(Name=@"NPC", Value=29)]
		NPC = 29,
		[global::ProtoBuf.ProtoEnum(Name=@"PET", Value=30)]
		PET = 30,
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER", Value=31)]
		PLAYER = 31,
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYERTYPE_MONSTERALIAS", Value=32)]
		PLAYERTYPE_MONSTERALIAS = 32,
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_BATTLE_NEW_GUIDE", Value=33)]
		PLAYER_BATTLE_NEW_GUIDE = 33,
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_MAIN", Value=34)]
		PLAYER_MAIN = 34,
		[global::ProtoBuf.ProtoEnum(Name=@"Path", Value=35)]
		Path = 35,
		/// <summary>
		/// Player equals ePlayerType_Me, 48, and is a different value from PLAYER (31) and
		/// ePlayerType_Player (51).
		/// </summary>
		Player = ePlayerType_Me,
		[global::ProtoBuf.ProtoEnum(Name=@"RUN_SUMMON", Value=37)]
		RUN_SUMMON = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"RandomHero", Value=38)]
		RandomHero = 38,
		[global::ProtoBuf.ProtoEnum(Name=@"Robot", Value=39)]
		Robot = 39,
		[global::ProtoBuf.ProtoEnum(Name=@"SUMMON_MODEL_CERTAIN", Value=40)]
		SUMMON_MODEL_CERTAIN = 40,
		[global::ProtoBuf.ProtoEnum(Name=@"SUMMON_MODEL_CERTAIN_FIXEDDIREC", Value=41)]
		SUMMON_MODEL_CERTAIN_FIXEDDIREC = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"SUMMON_MODEL_RANDOM", Value=42)]
		SUMMON_MODEL_RANDOM = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerPartner", Value=43)]
		ePlayerPartner = 43,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Assist", Value=44)]
		ePlayerType_Assist = 44,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Boss", Value=45)]
		ePlayerType_Boss = 45,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Elite", Value=46)]
		ePlayerType_Elite = 46,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Hero", Value=47)]
		ePlayerType_Hero = 47,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Me", Value=48)]
		ePlayerType_Me = 48,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Monster", Value=49)]
		ePlayerType_Monster = 49,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Npc", Value=50)]
		ePlayerType_Npc = 50,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Player", Value=51)]
		ePlayerType_Player = 51,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Runner", Value=52)]
		ePlayerType_Runner = 52,
		[global::ProtoBuf.ProtoEnum(Name=@"ePlayerType_Summon", Value=53)]
		ePlayerType_Summon = 53,
		/// <summary>
		/// This is a third name for 45, after BOSS and ENEMY.
		/// </summary>
		eType_Boss = ePlayerType_Boss,
		[global::ProtoBuf.ProtoEnum(Name=@"eUserPlayer", Value=55)]
		eUserPlayer = 55,
		[global::ProtoBuf.ProtoEnum(Name=@"eUserFellow", Value=56)]
		eUserFellow = 56,
		[global::ProtoBuf.ProtoEnum(Name=@"eUserMonster", Value=57)]
		eUserMonster = 57,
		[global::ProtoBuf.ProtoEnum(Name=@"eZhuqueMonster", Value=58)]
		eZhuqueMonster = 58,
		[global::ProtoBuf.ProtoEnum(Name=@"eQinglongMonster", Value=59)]
		eQinglongMonster = 59,
	}

	
	/// <summary>
	/// Lists battle position or mode kinds from 1 to 49 with no gaps, so 0, the default of an unset
	/// field, is not named. From Honour to Extension20 the members use the short ProtoEnum form,
	/// which is the same attribute reached through the using directive.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"eBattlePositionType")]
	public enum eBattlePositionType
	{	
		[global::ProtoBuf.ProtoEnum(Name=@"GroupSecretPos", Value=1)]
		GroupSecretPos  = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PeakArenaPos", Value=2)]
		PeakArenaPos = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ArenaPos", Value=3)]
		ArenaPos = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"GroupFightPos", Value=4)]
        GroupFightPos = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=5)]
		Normal = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"EliteCopy", Value=6)]
		EliteCopy = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"Jbzd", Value=7)]
		Jbzd = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"Lxsg", Value=8)]
		Lxsg = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"Schj", Value=9)]
		Schj = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"MagicSecret", Value=10)]
		MagicSecret = 10,
        [global::ProtoBuf.ProtoEnum(Name=@"Tower", Value=11)]
        Tower = 11,
        [global::ProtoBuf.ProtoEnum(Name=@"TowerBattle", Value=12)]
        TowerBattle = 12,
        [global::ProtoBuf.ProtoEnum(Name=@"TeamBattle", Value=13)]
        TeamBattle = 13,
        [global::ProtoBuf.ProtoEnum(Name=@"GroupCopy", Value=14)]
        GroupCopy = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"WorldBoss", Value=15)]
		WorldBoss = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"GroupCompetition", Value=16)]
		GroupCompetition = 16,
		[ProtoEnum(Name = @"Honour", Value = 17)]
		Honour = 17,
		/// <summary>
		/// The number in an Extension name is not its value. Each is its suffix plus 16, so
		/// Extension02 is 18 and Extension20 is 36, and HonourPeak takes 19 between Extension02 and
		/// Extension04.
		/// </summary>
		[ProtoEnum(Name = @"Extension02", Value = 18)]
		Extension02 = 18,
		[ProtoEnum(Name = @"HonourPeak", Value = 19)]
		HonourPeak = 19,
		[ProtoEnum(Name = @"Extension04", Value = 20)]
		Extension04 = 20,
		[ProtoEnum(Name = @"Extension05", Value = 21)]
		Extension05 = 21,
		[ProtoEnum(Name = @"Extension06", Value = 22)]
		Extension06 = 22,
		[ProtoEnum(Name = @"Extension07", Value = 23)]
		Extension07 = 23,
		[ProtoEnum(Name = @"Extension08", Value = 24)]
		Extension08 = 24,
		[ProtoEnum(Name = @"Extension09", Value = 25)]
		Extension09 = 25,
		[ProtoEnum(Name = @"Extension10", Value = 26)]
		Extension10 = 26,
		[ProtoEnum(Name = @"Extension11", Value = 27)]
		Extension11 = 27,
		[ProtoEnum(Name = @"Extension12", Value = 28)]
		Extension12 = 28,
		[ProtoEnum(Name = @"Extension13", Value = 29)]
		Extension13 = 29,
		[ProtoEnum(Name = @"Extension14", Value = 30)]
		Extension14 = 30,
		[ProtoEnum(Name = @"Extension15", Value = 31)]
		Extension15 = 31,
		[ProtoEnum(Name = @"Extension16", Value = 32)]
		Extension16 = 32,
		[ProtoEnum(Name = @"Extension17", Value = 33)]
		Extension17 = 33,
		[ProtoEnum(Name = @"Extension18", Value = 34)]
		Extension18 = 34,
		[ProtoEnum(Name = @"Extension19", Value = 35)]
		Extension19 = 35,
		[ProtoEnum(Name = @"Extension20", Value = 36)]
		Extension20 = 36,
		[global::ProtoBuf.ProtoEnum(Name=@"BPT_CHALLENGECOPY", Value=37)]
		BPT_CHALLENGECOPY = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"BPT_GROUPSTAGE", Value=38)]
		BPT_GROUPSTAGE = 38,
		[global::ProtoBuf.ProtoEnum(Name=@"PLAY_BATTLE_MAIN", Value=39)]
		PLAY_BATTLE_MAIN = 39,
		[global::ProtoBuf.ProtoEnum(Name=@"POSITION_WORLD_BOSS", Value=40)]
		POSITION_WORLD_BOSS = 40,
		[global::ProtoBuf.ProtoEnum(Name=@"POS_TYPE_BATTLE_TOWER", Value=41)]
		POS_TYPE_BATTLE_TOWER = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"POS_TYPE_GROUPCOPY", Value=42)]
		POS_TYPE_GROUPCOPY = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"PosType_Default", Value=43)]
		PosType_Default = 43,
		[global::ProtoBuf.ProtoEnum(Name=@"copy", Value=44)]
		copy = 44,
		[global::ProtoBuf.ProtoEnum(Name=@"eBattle_MagicSecret", Value=45)]
		eBattle_MagicSecret = 45,
		[global::ProtoBuf.ProtoEnum(Name=@"ePositionType_Tower", Value=46)]
		ePositionType_Tower = 46,
		[global::ProtoBuf.ProtoEnum(Name=@"fortune", Value=47)]
		fortune = 47,
		[global::ProtoBuf.ProtoEnum(Name=@"trial", Value=48)]
		trial = 48,
		[global::ProtoBuf.ProtoEnum(Name=@"viewpoint", Value=49)]
		viewpoint = 49,
    }

	/// <summary>
	/// Pairs a hero id string with a slot number and, unlike the enums around it, carries no
	/// ProtoContract attribute. As a struct it is copied on assignment, so changing a copy leaves
	/// the original as it was. A default instance has a null id and pos 0, and nothing here checks
	/// the range of pos.
	/// </summary>
	public struct HeroEmbattleInfo
	{
		/// <summary>
		///  上阵英雄ID
		/// </summary>
		public string id;
		
		/// <summary>
		/// 上阵位置
		/// </summary>
		public int pos;		
	}

	/// <summary>
	/// Only Me (0), Enemy (1) and Other (2) carry attributes, and every other member is an alias of
	/// one of them. An unset camp field is 0 and so reads as Me.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ePlayerCamp")]
	public enum ePlayerCamp
	{
		[global::ProtoBuf.ProtoEnum(Name=@"Me", Value=0)]
		Me    = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Enemy", Value=1)]
		Enemy = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Other", Value=2)]
		Other = 2,
		/// <summary>
		/// Aliases of Enemy include AI, MONSTER, NPC, RIGHT and SECOND, so any of them compares
		/// equal to the others and to 1.
		/// </summary>
		AI = Enemy,
		Attack = Me,
		BEATTACKED = Enemy,
		BPC_RED = Enemy,
		COMPUTER_GROUP = Enemy,
		ENEMY = Enemy,
		ENEMY_TEAM = Enemy,
		E_Left = Me,
		FIRST = Me,
		INVERT = Enemy,
		LEFT = Me,
		LEFTCAMP = Me,
		MONSTER = Enemy,
		MY = Me,
		Monster = Enemy,
		/// <summary>
		/// NONE is 2, the same as Other, not 0. An unset camp field is therefore Me, not NONE.
		/// </summary>
		NONE = Other,
		NPC = Enemy,
		OTHERS = Other,
		OUR = Me,
		OUT_TEAM = Me,
		OWNED = Me,
		Our = Me,
		OurSide = Me,
		PLAYER = Me,
		PLAYERCAMP_LEFT = Me,
		PLAYER_01 = Me,
		/// <summary>
		/// PLAYER_02 and PLAYER_CAMP_1 are 1 (Enemy), while PLAYER_01 and PLAYER_CAMP_0 are 0 (Me).
		/// </summary>
		PLAYER_02 = Enemy,
		PLAYER_CAMP_0 = Me,
		PLAYER_CAMP_1 = Enemy,
		PLAYER_GROUP = Me,
		PLAYER_MONSTER = Enemy,
		PLAYER_ROLE = Me,
		Player = Me,
		RIGHT = Enemy,
		SECOND = Enemy,
		SELF = Me,
		eCampLeft = Me,
		eEnemy = Enemy,
		ePCamp_Player = Me,
		ePlayerCamp_A = Me,
		ePlayerCamp_B = Enemy,
		ePlayerCamp_Friend = Me,
		ePlayerCamp_Player = Me,
		ePlayerCamp_Player1 = Me,
		eSelf = Me,
	}

	/// <summary>
	/// A two-value request kind: Updata is 1 and SavePositionType is 2. Other namespaces in this
	/// program declare their own enum named RequestType, so code that uses more than one must name
	/// the namespace to tell them apart.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "RequestType")]
	public enum RequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Updata", Value = 1)]
			Updata = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"SavePositionType", Value=2)]
			SavePositionType = 2,
		}

}
