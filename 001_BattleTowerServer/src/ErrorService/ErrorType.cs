/*
 * Shared error codes for protobuf-net messages. 0 is success and every failure is a negative
 * number, running without gaps from -1 to -19.
 */
namespace ErrorService {
	
	/// <summary>
	/// A caller can test for success by comparing against 0, because each named failure is below 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ErrorType")]
	public enum ErrorType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
		SUCCESS = 0,
			
		/// <summary>
		/// Protobuf writes a negative int32 as a ten-byte varint, so these codes take more bytes on
		/// the wire than small positive values.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=-1)]
		FAIL = -1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_VIP", Value=-2)]
		NOT_ENOUGH_VIP = -2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_COIN", Value=-3)]
		NOT_ENOUGH_COIN = -3,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_LEVEL", Value=-4)]
		NOT_ENOUGH_LEVEL = -4,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_GOLD", Value=-5)]
		NOT_ENOUGH_GOLD = -5,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ROLE", Value=-6)]
		NOT_ROLE = -6,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_EQUIP", Value=-7)]
		NOT_EQUIP = -7,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NONE_NEXT_QUALITY", Value=-8)]
		NONE_NEXT_QUALITY = -8,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_EQUIP_ADVANCE", Value=-9)]
		NOT_EQUIP_ADVANCE = -9,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_MATE", Value=-10)]
		NOT_ENOUGH_MATE = -10,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_SKILL", Value=-11)]
		NOT_SKILL = -11,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_SKILL_LEVEL", Value=-12)]
		NOT_ENOUGH_SKILL_LEVEL = -12,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_OPEN_SKILL", Value=-13)]
		NOT_OPEN_SKILL = -13,
			
		[global::ProtoBuf.ProtoEnum(Name=@"IS_MAX_SKILL_LEVEL", Value=-14)]
		IS_MAX_SKILL_LEVEL = -14,
			
		[global::ProtoBuf.ProtoEnum(Name=@"SKILL_LEVEL_EQUAL_ROLE_LEVEL", Value=-15)]
		SKILL_LEVEL_EQUAL_ROLE_LEVEL = -15,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CONFIG_ERROR", Value=-16)]
		CONFIG_ERROR = -16,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_SKILL_POINT", Value=-17)]
		NOT_ENOUGH_SKILL_POINT = -17,
			
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_CONFORM_CONDITIONS", Value=-18)]
		NOT_CONFORM_CONDITIONS = -18,
			
		/// <summary>
		/// FUNCTION_NOT_OPEN at -19 is the lowest value, and each number from 0 down to -19 names
		/// exactly one member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"FUNCTION_NOT_OPEN", Value=-19)]
		FUNCTION_NOT_OPEN = -19
	}
	
}
