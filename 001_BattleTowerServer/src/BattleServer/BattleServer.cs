/*
 * Declares the protobuf-net request and result kinds for the battle server exchange. Both are
 * numbered from 1, so an unset field of either type holds 0, which is unnamed.
 */
using ProtoBuf;

namespace BattleServer
{
	[global::ProtoBuf.ProtoContract(Name=@"EBattleServerRequestType")]
	public enum EBattleServerRequestType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"GetBattleInfo", Value=1)]
		GetBattleInfo = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"TYPE_NORMAL", Value=2)]
		TYPE_NORMAL = 2,
	}

	[global::ProtoBuf.ProtoContract(Name=@"EBattleServerResultType")]
	public enum EBattleServerResultType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"Success", Value=1)]
		Success = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Fail", Value=2)]
		Fail = 2,
	}
}
