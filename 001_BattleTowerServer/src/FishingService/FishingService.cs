/*
 * Fishing request, result, tier and draw-count codes, each serialized by protobuf-net as its Value
 * number.
 */
namespace FishingService {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFishingRequestType")]
	public enum EFishingRequestType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"FISHING", Value=1)]
		FISHING = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FISHING_DATA", Value=2)]
		FISHING_DATA = 2
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFishingResultType")]
	public enum EFishingResultType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
		FAIL = 2
	}
	
	/// <summary>
	/// Tiers rise from PRIMARY at 1 to DIVINE at 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFishingType")]
	public enum EFishingType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"PRIMARY", Value=1)]
		PRIMARY = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"ADVANCED", Value=2)]
		ADVANCED = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"DIVINE", Value=3)]
		DIVINE = 3
	}
	
	/// <summary>
	/// The stored number is not the count in the name: SIX is sent as 2 and TEN as 3, so code that
	/// needs a draw count must map the member rather than cast it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ELotteryType")]
	public enum ELotteryType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"ONE", Value=1)]
		ONE = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"SIX", Value=2)]
		SIX = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"TEN", Value=3)]
		TEN = 3
	}
	
}
