/*
 * Defines the numeric codes the gamble feature exchanges: request kinds, a success or fail result,
 * gamble tiers and lottery draw kinds. Each ProtoEnum Value equals its C# value, so the number in
 * code and on the wire is the same. None of these enums has a member at 0, so default values and
 * unset fields read as unnamed numbers.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GambleService
{
		[global::ProtoBuf.ProtoContract(Name=@"EGambleRequestType")]
		public enum EGambleRequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"GAMBLE", Value=1)]
			GAMBLE = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GAMBLE_GET", Value=2)]
			GAMBLE_GET = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GAMBLE_DATA", Value=3)]
			GAMBLE_DATA = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"EGAMBLE_REQUEST_CACHE", Value=4)]
			EGAMBLE_REQUEST_CACHE = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"ROGUE_GAMBLE_REQUEST_RECEIVE", Value=5)]
			ROGUE_GAMBLE_REQUEST_RECEIVE = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"ROGUE_GAMBLE_REQUEST_START", Value=6)]
			ROGUE_GAMBLE_REQUEST_START = 6,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"EGambleResultType")]
		public enum EGambleResultType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
			SUCCESS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
			FAIL = 2,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"EGambleType")]
		public enum EGambleType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"PRIMARY", Value=1)]
			PRIMARY = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"MIDDLE", Value=2)]
			MIDDLE = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ADVANCED", Value=3)]
			ADVANCED = 3,
			/// <summary>
			/// The value jumps from 3 to 9. Casting any number from 4 to 8 gives an unnamed
			/// EGambleType.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"ROGUE_GAMBLE_TYPE_NORMAL", Value=9)]
			ROGUE_GAMBLE_TYPE_NORMAL = 9,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"ELotteryType")]
		public enum ELotteryType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"ONE", Value=1)]
			ONE = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SIX", Value=2)]
			SIX = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"TEN", Value=3)]
			TEN = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"ELOTTERY_TYPE_MANY", Value=4)]
			ELOTTERY_TYPE_MANY = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"ELT_COMMON", Value=5)]
			ELT_COMMON = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"ELT_FULLLEADING", Value=6)]
			ELT_FULLLEADING = 6,
			[global::ProtoBuf.ProtoEnum(Name=@"ELT_MIDDLEL", Value=7)]
			ELT_MIDDLEL = 7,
			[global::ProtoBuf.ProtoEnum(Name=@"ROGUE_LOTTERY_TYPE_CARD", Value=9)]
			ROGUE_LOTTERY_TYPE_CARD = 9,
			/// <summary>
			/// lotteryTypeMulti and lotteryTypeMultiTen are aliases with no ProtoEnum attribute,
			/// equal to SIX (2) and TEN (3). They can't sit as case labels beside those members in
			/// one switch, and formatting the value may print either name.
			/// </summary>
			lotteryTypeMulti = SIX,
			lotteryTypeMultiTen = TEN,
		}
}
