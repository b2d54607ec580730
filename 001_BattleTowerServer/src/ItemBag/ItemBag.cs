using ProtoBuf;
using ProtoBuf.Meta;
namespace ItemBag
{
		/// <summary>
		/// Consumption category codes are fixed; add new ones after 14 rather than reordering.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"ConsumeTypeDef")]
		public enum ConsumeTypeDef
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_RoleEquip", Value=1)]
			Consume_RoleEquip = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_Magic", Value=2)]
			Consume_Magic = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_Fashion", Value=3)]
			Consume_Fashion = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_HeroEquip", Value=4)]
			Consume_HeroEquip = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_Magic_Piece", Value=5)]
			Consume_Magic_Piece = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_EquipScroll", Value=6)]
			Consume_EquipScroll = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_SoulStone", Value=7)]
			Consume_SoulStone = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_Gem", Value=8)]
			Consume_Gem = 8,
			
			/// <summary>
			/// The misspelled wire name must stay as is to keep name-based matching with the peer.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_EquipEhanceMat", Value=9)]
			Consume_EquipEhanceMat = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_MagicForgeMat", Value=10)]
			Consume_MagicForgeMat = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_ExpItem", Value=11)]
			Consume_ExpItem = 11,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_AttachSoul", Value=12)]
			Consume_AttachSoul = 12,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_PowerItem", Value=13)]
			Consume_PowerItem = 13,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume_ScanTicket", Value=14)]
			Consume_ScanTicket = 14,
		}
	
		/// <summary>
		/// Attribute keys identify which item value a message carries; renumbering mixes up levels
		/// and experience.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"EItemAttributeType")]
		public enum EItemAttributeType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Exp", Value=1)]
			Magic_Exp = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Level", Value=2)]
			Magic_Level = 2,
			MagicLevel = Magic_Level,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_State", Value=3)]
			Magic_State = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Equip_Level", Value=4)]
			Equip_Level = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Equip_AttachExp", Value=5)]
			Equip_AttachExp = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Equip_AttachLevel", Value=6)]
			Equip_AttachLevel = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Total_Exp", Value=7)]
			Magic_Total_Exp = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Aptitude", Value=8)]
			Magic_Aptitude = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_AdvanceLevel", Value=9)]
			Magic_AdvanceLevel = 9,
		}
	
		/// <summary>
		/// ItemBag_Index is 0, the proto default, so a message with no event field decodes as the
		/// index event.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"EItemBagEventType")]
		public enum EItemBagEventType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_Index", Value=0)]
			ItemBag_Index = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_Compose", Value=1)]
			ItemBag_Compose = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_Buy", Value=2)]
			ItemBag_Buy = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_Sell", Value=3)]
			ItemBag_Sell = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_Drop", Value=4)]
			ItemBag_Drop = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_Sync", Value=5)]
			ItemBag_Sync = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"UseItem", Value=6)]
			UseItem = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_MagicWeapon_Decompose", Value=7)]
			ItemBag_MagicWeapon_Decompose = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ItemBag_MagicForgeMat_Buy", Value=8)]
			ItemBag_MagicForgeMat_Buy = 8,
		}
	
		/// <summary>
		/// None is -1 so it can't clash with real item kinds; as a negative enum, protobuf encodes
		/// it as a ten-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"EItemTypeDef")]
		public enum EItemTypeDef
		{
			/// <summary>
			/// Keep -1 for no type; 0 is left unused, so an unset field holds a value that is not
			/// declared here.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"None", Value=-1)]
			None = -1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"RoleEquip", Value=1)]
			RoleEquip = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HeroEquip", Value=2)]
			HeroEquip = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Fashion", Value=3)]
			Fashion = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Piece", Value=4)]
			Piece = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic", Value=5)]
			Magic = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Piece", Value=6)]
			Magic_Piece = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Gem", Value=7)]
			Gem = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Consume", Value=8)]
			Consume = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SoulStone", Value=9)]
			SoulStone = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HeroItem", Value=10)]
			HeroItem = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SpecialItem", Value=11)]
			SpecialItem = 11,
		}
}
