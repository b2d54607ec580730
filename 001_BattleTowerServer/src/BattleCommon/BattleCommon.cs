using ProtoBuf;

namespace BattleCommon
{
	/// <summary>
	/// MAINPLAYER is 0 and therefore the default. The two boss kinds are separate members from
	/// MONSTER, and so are the two summon kinds, so a test for any monster or any summon must check
	/// each of them.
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
	}

	
	/// <summary>
	/// Starts at 1. Honour (17) and HonourPeak (19) sit among the ExtensionNN slots. Renaming a
	/// slot keeps its number, but changing a Value changes which mode the server's code refers to.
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
    }

	/// <summary>
	/// Carries no ProtoContract attribute, so it is outside the attribute-driven protobuf-net
	/// contract. As a struct it is copied on assignment; id starts as null and pos as 0.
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
	/// Me is 0, so an unset camp reads as the local side.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ePlayerCamp")]
	public enum ePlayerCamp
	{
		[global::ProtoBuf.ProtoEnum(Name=@"Me", Value=0)]
		Me    = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Enemy", Value=1)]
		Enemy = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Other", Value=2)]
		Other = 2
	}

	/// <summary>
	/// Several namespaces define an enum named RequestType, so refer to this one as
	/// BattleCommon.RequestType. "Updata" is spelled as its contract Name has it.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = "RequestType")]
	public enum RequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Updata", Value = 1)]
			Updata = 1
		}

}
