using ProtoBuf;
using ProtoBuf.Meta;
namespace GambleService
{
		/// <summary>
		/// Request codes start at 1, so an unset field in proto2 defaults to GAMBLE rather than to
		/// a missing value.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"EGambleRequestType")]
		public enum EGambleRequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"GAMBLE", Value=1)]
			GAMBLE = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GAMBLE_GET", Value=2)]
			GAMBLE_GET = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GAMBLE_DATA", Value=3)]
			GAMBLE_DATA = 3,
		}
	
		/// <summary>
		/// Both client and server read these numbers; changing them swaps success and failure on
		/// the other side.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"EGambleResultType")]
		public enum EGambleResultType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
			SUCCESS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
			FAIL = 2,
		}
	
		/// <summary>
		/// Draw tiers are stored as numbers; inserting a tier must take a new value, not shift
		/// existing ones.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"EGambleType")]
		public enum EGambleType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"PRIMARY", Value=1)]
			PRIMARY = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"MIDDLE", Value=2)]
			MIDDLE = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ADVANCED", Value=3)]
			ADVANCED = 3,
		}
	
		/// <summary>
		/// Values are codes, not counts: SIX is sent as 2 and TEN as 3, so never use the value as
		/// the number of draws.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"ELotteryType")]
		public enum ELotteryType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"ONE", Value=1)]
			ONE = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SIX", Value=2)]
			SIX = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"TEN", Value=3)]
			TEN = 3,
		}
}
