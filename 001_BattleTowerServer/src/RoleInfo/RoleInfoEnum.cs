namespace RoleInfoEnum
{
	/// <summary>
	/// What a MsgRoleRequest asks for.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERoleType")]
	public enum ERoleType
	{
	}

	/// <summary>
	/// Outcome of a role request; a reply without one reads as SUCCESS.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERoleResulttType")]
	public enum ERoleResulttType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1
	}
}
