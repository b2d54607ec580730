/*
 * Defines hero operation kinds and the result codes sent back for them, as protobuf enums whose
 * wire numbers equal the C# values. Neither enum has a member at 0, so a default or unset field
 * reads as an unnamed number. The result enum mixes names for unmet requirements with names such
 * as ADD_HERO and UPDATE_HERO, so callers should match the exact code, not just success against
 * failure.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace HeroService
{
		[global::ProtoBuf.ProtoContract(Name=@"eHeroResultType")]
		public enum eHeroResultType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
			SUCCESS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"LOW_VIP", Value=2)]
			LOW_VIP = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_COIN", Value=3)]
			NOT_ENOUGH_COIN = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"LOW_LEVEL", Value=4)]
			LOW_LEVEL = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_SOULSTONE", Value=5)]
			NOT_ENOUGH_SOULSTONE = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_GOLD", Value=6)]
			NOT_ENOUGH_GOLD = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"LOW_EXP", Value=7)]
			LOW_EXP = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ALL_HERO", Value=8)]
			ALL_HERO = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ADD_HERO", Value=9)]
			ADD_HERO = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"UPDATE_HERO", Value=10)]
			UPDATE_HERO = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HERO_NOT_EXIST", Value=11)]
			HERO_NOT_EXIST = 11,
			
			[global::ProtoBuf.ProtoEnum(Name=@"DATA_ERROR", Value=12)]
			DATA_ERROR = 12,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HERO_EXP_FULL", Value=13)]
			HERO_EXP_FULL = 13,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EXP_ITEM_NOT_EXIST", Value=14)]
			EXP_ITEM_NOT_EXIST = 14,
			[global::ProtoBuf.ProtoEnum(Name=@"GainEnd", Value=15)]
			GainEnd = 15,
			/// <summary>
			/// Values jump from 15 to 19, so 16 to 18 have no member.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"eLvEnough", Value=19)]
			eLvEnough = 19,
			[global::ProtoBuf.ProtoEnum(Name=@"eMaxLevel", Value=20)]
			eMaxLevel = 20,
			/// <summary>
			/// eMaxLevel (20) and eMaxLevelLimit (21) are distinct codes, as are LOW_LEVEL (4) and
			/// eLvEnough (19). Match on the exact value rather than grouping by similar names.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"eMaxLevelLimit", Value=21)]
			eMaxLevelLimit = 21,
			[global::ProtoBuf.ProtoEnum(Name=@"eNotInBag", Value=22)]
			eNotInBag = 22,
			[global::ProtoBuf.ProtoEnum(Name=@"eOtherMax", Value=23)]
			eOtherMax = 23,
			[global::ProtoBuf.ProtoEnum(Name=@"eOtherNeedMoney", Value=24)]
			eOtherNeedMoney = 24,
			[global::ProtoBuf.ProtoEnum(Name=@"eStarMaxlimit", Value=25)]
			eStarMaxlimit = 25,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"eHeroType")]
		public enum eHeroType
		{
			/// <summary>
			/// eHeroType runs without gaps from 1 to 11.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"UPGRADE_QUALITY", Value=1)]
			UPGRADE_QUALITY = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EQUIP_STRENGTH", Value=2)]
			EQUIP_STRENGTH = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"USE_EQUIPMENT", Value=3)]
			USE_EQUIPMENT = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SUMMON_HERO", Value=4)]
			SUMMON_HERO = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EVOLUTION_HERO", Value=5)]
			EVOLUTION_HERO = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ONEKEY_STRENGTH", Value=6)]
			ONEKEY_STRENGTH = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"USE_EXP", Value=7)]
			USE_EXP = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"BUY_SKILL_POINT", Value=8)]
			BUY_SKILL_POINT = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HERO_LEVEL_UP", Value=9)]
			HERO_LEVEL_UP = 9,
			
			/// <summary>
			/// USE_EXP (7) and USE_EXP_MAX (10) are separate request values, so a switch on this
			/// enum needs a case for each.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"USE_EXP_MAX", Value=10)]
			USE_EXP_MAX = 10,
			[global::ProtoBuf.ProtoEnum(Name=@"GET_EXP", Value=11)]
			GET_EXP = 11,
		}
}
