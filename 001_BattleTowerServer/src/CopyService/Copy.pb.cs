using ProtoBuf;

namespace CopyService
{
	/// <summary>
	/// Values run 1 to 11 without gaps. GM_SETLEVEL shares the numbering with the player requests,
	/// so its number cannot be reused.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERequestType")]
	public enum ERequestType
	{
	
		[global::ProtoBuf.ProtoEnum(Name=@"SWEEP_LEVEL_TICKET", Value=1)]
		SWEEP_LEVEL_TICKET = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SWEEP_LEVEL_DIAMOND", Value=2)]
		SWEEP_LEVEL_DIAMOND = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BUY_LEVEL", Value=3)]
		BUY_LEVEL = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_USER_CHECKPOINT_INFO", Value=4)]
		GET_USER_CHECKPOINT_INFO = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE_CLEARING", Value=5)]
		BATTLE_CLEARING = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE_ITEMS_BACK", Value=6)]
		BATTLE_ITEMS_BACK = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"GM_SETLEVEL", Value=7)]
		GM_SETLEVEL = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_GIFT", Value=8)]
		GET_GIFT = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"Map_Animation", Value = 9)]
        Map_Animation = 9,
        
        [global::ProtoBuf.ProtoEnum(Name = @"GET_COPY_BOX", Value = 10)]
        GET_COPY_BOX = 10,
         [global::ProtoBuf.ProtoEnum(Name = @"GET_GOD_BOX", Value = 11)]
         GET_GOD_BOX = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"BUY_COPY", Value=12)]
		BUY_COPY = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"COPY_BATTLE", Value=13)]
		COPY_BATTLE = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"COPY_MORE_SWEEP", Value=14)]
		COPY_MORE_SWEEP = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"COPY_SWEEP", Value=15)]
		COPY_SWEEP = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"DiamondSweep", Value=16)]
		DiamondSweep = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_CraftGodGiftGift", Value=17)]
		ERT_CraftGodGiftGift = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"REQ_GENERAL_STAR_REWARD", Value=18)]
		REQ_GENERAL_STAR_REWARD = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCopyBox", Value=20)]
		ReqCopyBox = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqMapGift", Value=21)]
		ReqMapGift = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"Sweep", Value=22)]
		Sweep = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"Team", Value=23)]
		Team = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"battle_result", Value=24)]
		battle_result = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"eQT_Challenge_PeakArena", Value=25)]
		eQT_Challenge_PeakArena = 25,
	}

	/// <summary>
	/// NONE is 1, so the C# default 0 is not NONE. Several codes signal success (PURCHASE_SUCCESS,
	/// SWEEP_SUCCESS, GET_GIFT_SUCCESS and Success), so a single equality test does not cover them
	/// all.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EResultType")]
	public enum EResultType
	{
	
		[global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=1)]
		NONE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PURCHASE_SUCCESS", Value=2)]
		PURCHASE_SUCCESS = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"LOW_VIP", Value=3)]
		LOW_VIP = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_DIAMOND", Value=4)]
		NOT_ENOUGH_DIAMOND = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_HP", Value=5)]
		NOT_ENOUGH_HP = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_OPEN", Value=6)]
		NOT_OPEN = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_TICKET", Value=7)]
		NOT_ENOUGH_TICKET = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_TIMES", Value=8)]
		NOT_ENOUGH_TIMES = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"INIT_MAP", Value=9)]
		INIT_MAP = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"ITEM_BACK", Value=10)]
		ITEM_BACK = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"BATTLE_CLEAR", Value=11)]
		BATTLE_CLEAR = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"GM_SETSUCCESS", Value=12)]
		GM_SETSUCCESS = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"SWEEP_SUCCESS", Value=13)]
		SWEEP_SUCCESS = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_GIFT_SUCCESS", Value=14)]
		GET_GIFT_SUCCESS = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"Success", Value=15)]
		Success = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"COPY_BATTLE_END", Value=16)]
		COPY_BATTLE_END = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"COPY_BATTLE_SUCCESS", Value=17)]
		COPY_BATTLE_SUCCESS = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"COPY_BUY_SUCCESS", Value=18)]
		COPY_BUY_SUCCESS = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_GainGodGift", Value=19)]
		ERT_GainGodGift = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"OPEN_BOX", Value=20)]
		OPEN_BOX = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCopyBoxSuccess", Value=21)]
		ReqCopyBoxSuccess = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqMapGiftSuccess", Value=22)]
		ReqMapGiftSuccess = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"Sweep", Value=23)]
		Sweep = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"Team", Value=24)]
		Team = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"tagBattleClearingResult", Value=25)]
		tagBattleClearingResult = 25,
	}
	
	/// <summary>
	/// NULL is an ordinary member with value 3, not a null reference.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EBattleStatus")]
	public enum EBattleStatus
	{
	
		[global::ProtoBuf.ProtoEnum(Name=@"WIN", Value=1)]
		WIN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"TIMES_UP", Value=2)]
		TIMES_UP = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"NULL", Value=3)]
		NULL = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=4)]
		FAIL = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"lose", Value=5)]
		lose = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"win", Value=6)]
		win = 6,
	}
	
}
