/*
 * Defines the gift-code request kinds and result codes as protobuf enums, with wire numbers equal
 * to the C# values.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GiftCode
{
		[global::ProtoBuf.ProtoContract(Name=@"RequestType")]
		public enum RequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"USE_CODE", Value=1)]
			USE_CODE = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HAS_RESULT", Value=2)]
			HAS_RESULT = 2,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"ResultType")]
		public enum ResultType
		{
			/// <summary>
			/// FAIL is 1 and SUCCESS is 2 here, the reverse of the other result enums shown.
			/// Numeric results from different services are not interchangeable.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
			FAIL = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=2)]
			SUCCESS = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"WAIT", Value=3)]
			WAIT = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"RESULT_PARAM_CHECK_FAILURE", Value=4)]
			RESULT_PARAM_CHECK_FAILURE = 4,
		}
}
