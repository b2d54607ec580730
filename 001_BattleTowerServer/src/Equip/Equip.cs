/*
 * Equipment event and result codes, which protobuf-net serializes as their Value numbers.
 */
namespace Equip
{

	/// <summary>
	/// Equip_Request holds 0, so it is also what an unset field of this type reads as.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EEquipEventType")]
	public enum EEquipEventType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Request", Value=0)]
		Equip_Request = 0,

		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Sync", Value=1)]
		Equip_Sync = 1,

		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Compose", Value=2)]
		Equip_Compose = 2,

		/// <summary>
		/// Number 3 means Equip_Inlay here but Wear_Equip in EquipService.EquipEventType, so the
		/// two enums cannot be cast into each other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Inlay", Value=3)]
		Equip_Inlay = 3,

		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Enhance", Value=4)]
		Equip_Enhance = 4,

		[global::ProtoBuf.ProtoEnum(Name=@"Equip_OnekeyEnhance", Value=5)]
		Equip_OnekeyEnhance = 5,

		[global::ProtoBuf.ProtoEnum(Name=@"Magic_Inlay", Value=6)]
		Magic_Inlay = 6
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EResultType")]
	public enum EResultType
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
		FAIL = 2
	}
	
}
