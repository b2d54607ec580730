/*
 * Result codes for GM requests, with 1 for success and 2 for failure.
 */
namespace GMService {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"eGMResultType")]
	public enum eGMResultType
	{
	
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
		FAIL = 2,
	}
	
}
