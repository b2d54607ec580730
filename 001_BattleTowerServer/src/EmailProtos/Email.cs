namespace EmailProtos
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailRequestType")]
	public enum EmailRequestType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Email_List", Value=1)]
		Email_List = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Email_Check", Value=2)]
		Email_Check = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Email_GetAttachment", Value=3)]
		Email_GetAttachment = 3
	}
	
	/// <summary>
	/// No member has the value 0. SUCCESS is 1 and FAIL is 2, the reverse of
	/// DateActivityResultType, where FAIL is 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailResultType")]
	public enum EmailResultType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
		FAIL = 2
	}
	
}
