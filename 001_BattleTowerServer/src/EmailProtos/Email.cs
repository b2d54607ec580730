/*
 * Request and result codes for mail messages. protobuf-net encodes each member by the Value number
 * in its ProtoEnum attribute, so peers must agree on those numbers rather than on the C# names.
 */
namespace EmailProtos
{
	/// <summary>
	/// Values run from 1 to 9 with no gaps, and none is 0, the value of an unset field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailRequestType")]
	public enum EmailRequestType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Email_List", Value=1)]
		Email_List = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Email_Check", Value=2)]
		Email_Check = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Email_GetAttachment", Value=3)]
		Email_GetAttachment = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"EREQUST_GET_EMAILLIST", Value=4)]
		EREQUST_GET_EMAILLIST = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"EREQUST_READ_EMAIL", Value=5)]
		EREQUST_READ_EMAIL = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"EREQ_ATTACH", Value=6)]
		EREQ_ATTACH = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"EREQ_DELETE", Value=7)]
		EREQ_DELETE = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"EREQ_QUERYLIST", Value=8)]
		EREQ_QUERYLIST = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"REFRESH_ALLEMAIL", Value=9)]
		REFRESH_ALLEMAIL = 9,
	}
	
	/// <summary>
	/// Success here is 1 and failure is 2, unlike result enums elsewhere that use 0 for success.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailResultType")]
	public enum EmailResultType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
		FAIL = 2,
	}
	
}
