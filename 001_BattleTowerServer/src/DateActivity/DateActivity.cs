/*
 * Request and result codes for a date activity exchange; protobuf-net sends each member as its
 * Value number.
 */
namespace DateActivity
{
	/// <summary>
	/// No member has value 0, so an unset field of this type names no member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DateActivityRequestType")]
	public enum DateActivityRequestType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"GET_ACTIVITYInfo", Value=1)]
		GET_ACTIVITYInfo = 1
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DateActivityResultType")]
	public enum DateActivityResultType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
		SUCCESS = 0,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
		FAIL = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REPEATENICK", Value=2)]
		REPEATENICK = 2
	}
	
}
