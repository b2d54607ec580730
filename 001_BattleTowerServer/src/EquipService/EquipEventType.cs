/*
 * Equipment event codes numbered 1 to 7 for protobuf-net, with no member at 0.
 */
namespace EquipService {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipEventType")]
	public enum EquipEventType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Sync", Value=1)]
		Equip_Sync = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Compose", Value=2)]
		Equip_Compose = 2,
			
		/// <summary>
		/// Number 3 here is Wear_Equip, while Equip.EEquipEventType gives 3 to Equip_Inlay.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Wear_Equip", Value=3)]
		Wear_Equip = 3,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Advance", Value=4)]
		Advance = 4,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Equip_Attach", Value=5)]
		Equip_Attach = 5,
			
		[global::ProtoBuf.ProtoEnum(Name=@"Equip_OnekeyAttach", Value=6)]
		Equip_OnekeyAttach = 6,
			
		[global::ProtoBuf.ProtoEnum(Name=@"OneKeyWearEquip", Value=7)]
		OneKeyWearEquip = 7
	}
	
}
