/*
 * Fashion action codes and fashion slot categories, which protobuf-net serializes as their Value
 * numbers.
 */
namespace FashionService {
	
	/// <summary>
	/// Actions run from 1 to 5 with no member at 0, so an unset field names no action.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionEventType")]
	public enum FashionEventType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"getFashiondata", Value=1)]
		getFashiondata = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"buy", Value=2)]
		buy = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"renew", Value=3)]
		renew = 3,
			
		[global::ProtoBuf.ProtoEnum(Name=@"on", Value=4)]
		on = 4,
			
		[global::ProtoBuf.ProtoEnum(Name=@"off", Value=5)]
		off = 5,
	}
	
	/// <summary>
	/// Categories run from 0 to 7, and Wing at 0 is what an unset category field reads as.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FashionType")]
	public enum FashionType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"Wing", Value=0)]
		Wing = 0,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Pet", Value=1)]
		Pet = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Suit", Value=2)]
		Suit = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Hair", Value=3)]
		Hair = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Ornament", Value=4)]
		Ornament = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"Other", Value=5)]
		Other = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"Part", Value=6)]
		Part = 6,
		/// <summary>
		/// WEAPON, at 7, is the highest category, and its casing has no effect on the number that
		/// is sent.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"WEAPON", Value=7)]
		WEAPON = 7,
	}
	
}
