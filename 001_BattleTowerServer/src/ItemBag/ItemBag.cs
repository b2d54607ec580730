/*
 * Defines the item bag's protobuf enums: consumable subtypes, item attribute keys, bag request
 * kinds and item types. Only members with a ProtoEnum attribute bring their own value; the others
 * are aliases set to another member, so several names share one number. A value read back can't
 * tell which alias was meant, and a switch may hold only one label per number. Aliases may refer
 * to members declared later, but must not form a cycle, or the enum will not compile.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace ItemBag
{
		/// <summary>
		/// ConsumeTypeDef runs without gaps from 1 to 14, and 0 has no name.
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
	
		[global::ProtoBuf.ProtoContract(Name=@"EItemAttributeType")]
		public enum EItemAttributeType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Exp", Value=1)]
			Magic_Exp = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Level", Value=2)]
			Magic_Level = 2,
			/// <summary>
			/// MagicLevel is an alias equal to Magic_Level (2). Magic_State after it still takes
			/// its explicit value, 3.
			/// </summary>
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
			[global::ProtoBuf.ProtoEnum(Name=@"ColumnIndex", Value=10)]
			ColumnIndex = 10,
			/// <summary>
			/// Data1, EIAT_LEVEL, EIAT_TEMP, Equip_Type_Lv, LEVEL, MAGIC_NUM, Magic and value2 are
			/// all aliases of Magic_Level. Each equals 2, and they all compare equal to one
			/// another.
			/// </summary>
			Data1 = Magic_Level,
			EIAT_LEVEL = Magic_Level,
			EIAT_TEMP = Magic_Level,
			Equip_Type_Lv = Magic_Level,
			/// <summary>
			/// Explicit values jump from 10 to 20, then to 31 and 32. The numbers in between have
			/// no member.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"Excellent", Value=20)]
			Excellent = 20,
			LEVEL = Magic_Level,
			MAGIC_NUM = Magic_Level,
			Magic = Magic_Level,
			[global::ProtoBuf.ProtoEnum(Name=@"Type", Value=31)]
			Type = 31,
			[global::ProtoBuf.ProtoEnum(Name=@"VISIBLE", Value=32)]
			VISIBLE = 32,
			value2 = Magic_Level,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"EItemBagEventType")]
		public enum EItemBagEventType
		{
			/// <summary>
			/// ItemBag_Index is 0, so it is the default of EItemBagEventType. Numbers 9 and 10 have
			/// no member before eBuy (11).
			/// </summary>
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
			[global::ProtoBuf.ProtoEnum(Name=@"eBuy", Value=11)]
			eBuy = 11,
			[global::ProtoBuf.ProtoEnum(Name=@"eBuyShopItem", Value=12)]
			eBuyShopItem = 12,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"EItemTypeDef")]
		public enum EItemTypeDef
		{
			/// <summary>
			/// None is -1, not 0. default(EItemTypeDef) is 0, which has no name, so a check for "no
			/// type" must compare with None or its alias Invalid.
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
			/// <summary>
			/// CONSUMABLE refers to ITEM_TYPE_CONSUMABLE, declared further down. It, CONSUME,
			/// EIT_CONSUME and eCommon all equal 40.
			/// </summary>
			CONSUMABLE = ITEM_TYPE_CONSUMABLE,
			CONSUME = ITEM_TYPE_CONSUMABLE,
			[global::ProtoBuf.ProtoEnum(Name=@"Card", Value=14)]
			Card = 14,
			/// <summary>
			/// Currency, VIRTUAL and price equal ITEM_TYPE_SPECIAL (48), a different number from
			/// SpecialItem (11).
			/// </summary>
			Currency = ITEM_TYPE_SPECIAL,
			/// <summary>
			/// EIT_Book equals ITEM_TYPE_MAGIC, which equals Magic, so EIT_Book, EIT_MAGIC, EMagic,
			/// E_MAGIC, ITEMTYPE_MAGIC, ITEM_FABAO, MAGIC, eItemTypeMagic and eMagic are all 5.
			/// Magic_Piece (6) and EIT_MAGICPIECE (25) stay distinct.
			/// </summary>
			EIT_Book = ITEM_TYPE_MAGIC,
			EIT_CONSUME = ITEM_TYPE_CONSUMABLE,
			/// <summary>
			/// EIT_EQUIP, EIT_Equip, EQUIP and Equip equal ITEM_TYPE_EQUIP (43), not RoleEquip (1)
			/// or HeroEquip (2).
			/// </summary>
			EIT_EQUIP = ITEM_TYPE_EQUIP,
			[global::ProtoBuf.ProtoEnum(Name=@"EIT_ESSENTIAL", Value=19)]
			EIT_ESSENTIAL = 19,
			EIT_Equip = ITEM_TYPE_EQUIP,
			/// <summary>
			/// EIT_FuseMaterial, EIT_STONE, EItemType_INLAYMENT and eGem equal ITEM_TYPE_STONE
			/// (49). They are separate from Gem (7), Stone (58) and eItem_GEM (66).
			/// </summary>
			EIT_FuseMaterial = ITEM_TYPE_STONE,
			/// <summary>
			/// EIT_HEROPIECE, Fragment, SPRITE_PIECE, eItemTypeSummonScroll and ePiece equal
			/// ITEM_TYPE_PIECE (45), not Piece (4).
			/// </summary>
			EIT_HEROPIECE = ITEM_TYPE_PIECE,
			[global::ProtoBuf.ProtoEnum(Name=@"EIT_INVALID", Value=23)]
			EIT_INVALID = 23,
			EIT_MAGIC = ITEM_TYPE_MAGIC,
			[global::ProtoBuf.ProtoEnum(Name=@"EIT_MAGICPIECE", Value=25)]
			EIT_MAGICPIECE = 25,
			EIT_STONE = ITEM_TYPE_STONE,
			EItemType_INLAYMENT = ITEM_TYPE_STONE,
			EMagic = ITEM_TYPE_MAGIC,
			EQUIP = ITEM_TYPE_EQUIP,
			E_MAGIC = ITEM_TYPE_MAGIC,
			Equip = ITEM_TYPE_EQUIP,
			[global::ProtoBuf.ProtoEnum(Name=@"Error", Value=32)]
			Error = 32,
			Fragment = ITEM_TYPE_PIECE,
			[global::ProtoBuf.ProtoEnum(Name=@"Hero", Value=34)]
			Hero = 34,
			/// <summary>
			/// HolyStone, SOUL, eItemTypeHeroSoul and eMagicStone equal ITEM_TYPE_SOUL_STONE, which
			/// is SoulStone (9). SOUL_STONE is a separate member with value 56.
			/// </summary>
			HolyStone = ITEM_TYPE_SOUL_STONE,
			/// <summary>
			/// INVAILD equals EIT_INVALID (23), while Invalid equals None (-1), so the two invalid
			/// markers are different numbers.
			/// </summary>
			INVAILD = EIT_INVALID,
			ITEMTYPE_MAGIC = ITEM_TYPE_MAGIC,
			ITEM_FABAO = ITEM_TYPE_MAGIC,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_HERODEBRIS", Value=39)]
			ITEM_HERODEBRIS = 39,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_CONSUMABLE", Value=40)]
			ITEM_TYPE_CONSUMABLE = 40,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_DESCRIPTION", Value=41)]
			ITEM_TYPE_DESCRIPTION = 41,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_ELITEDUP", Value=42)]
			ITEM_TYPE_ELITEDUP = 42,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_EQUIP", Value=43)]
			ITEM_TYPE_EQUIP = 43,
			/// <summary>
			/// ITEM_TYPE_MAGIC and ITEM_TYPE_SOUL_STONE point back to Magic (5) and SoulStone (9)
			/// instead of continuing the 40s series. That series therefore has no 44 or 47.
			/// </summary>
			ITEM_TYPE_MAGIC = Magic,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_PIECE", Value=45)]
			ITEM_TYPE_PIECE = 45,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_SKILLUNLOCK", Value=46)]
			ITEM_TYPE_SKILLUNLOCK = 46,
			ITEM_TYPE_SOUL_STONE = SoulStone,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_SPECIAL", Value=48)]
			ITEM_TYPE_SPECIAL = 48,
			[global::ProtoBuf.ProtoEnum(Name=@"ITEM_TYPE_STONE", Value=49)]
			ITEM_TYPE_STONE = 49,
			Invalid = None,
			MAGIC = ITEM_TYPE_MAGIC,
			[global::ProtoBuf.ProtoEnum(Name=@"Material", Value=52)]
			Material = 52,
			[global::ProtoBuf.ProtoEnum(Name=@"Role", Value=53)]
			Role = 53,
			SOUL = ITEM_TYPE_SOUL_STONE,
			[global::ProtoBuf.ProtoEnum(Name=@"SOUL_GRIND", Value=55)]
			SOUL_GRIND = 55,
			[global::ProtoBuf.ProtoEnum(Name=@"SOUL_STONE", Value=56)]
			SOUL_STONE = 56,
			SPRITE_PIECE = ITEM_TYPE_PIECE,
			[global::ProtoBuf.ProtoEnum(Name=@"Stone", Value=58)]
			Stone = 58,
			[global::ProtoBuf.ProtoEnum(Name=@"TreasureBox", Value=59)]
			TreasureBox = 59,
			VIRTUAL = ITEM_TYPE_SPECIAL,
			eCommon = ITEM_TYPE_CONSUMABLE,
			eGem = ITEM_TYPE_STONE,
			eItemTypeHeroSoul = ITEM_TYPE_SOUL_STONE,
			eItemTypeMagic = ITEM_TYPE_MAGIC,
			eItemTypeSummonScroll = ITEM_TYPE_PIECE,
			[global::ProtoBuf.ProtoEnum(Name=@"eItem_GEM", Value=66)]
			eItem_GEM = 66,
			[global::ProtoBuf.ProtoEnum(Name=@"eItem_STUFF", Value=67)]
			eItem_STUFF = 67,
			eMagic = ITEM_TYPE_MAGIC,
			eMagicStone = ITEM_TYPE_SOUL_STONE,
			ePiece = ITEM_TYPE_PIECE,
			price = ITEM_TYPE_SPECIAL,
		}
}
