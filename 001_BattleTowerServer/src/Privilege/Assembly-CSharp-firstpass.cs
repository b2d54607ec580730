namespace Privilege
{
	/// <summary>
	/// For every enum in these namespaces, the number in Value is what travels on the wire, and
	/// Name is what the contract uses in its schema. Changing either number breaks old clients or
	/// the server, even when the C# member name stays the same.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GeneralPrivilegeNames")]
	public enum GeneralPrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="battleSpeed", Value=1)]
		battleSpeed = 1,
		[global::ProtoBuf.ProtoEnum(Name="isAllowBuyFashion", Value=2)]
		isAllowBuyFashion = 2,
		[global::ProtoBuf.ProtoEnum(Name="isAllowSoulBox", Value=3)]
		isAllowSoulBox = 3,
		[global::ProtoBuf.ProtoEnum(Name="isAllowReplenish", Value=4)]
		isAllowReplenish = 4,
		[global::ProtoBuf.ProtoEnum(Name="isAllowVipHeadIcon", Value=5)]
		isAllowVipHeadIcon = 5,
		[global::ProtoBuf.ProtoEnum(Name="isAllowTowerSweep", Value=6)]
		isAllowTowerSweep = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"FirstRecruitShow", Value=7)]
		FirstRecruitShow = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"SweepAngelFormation", Value=8)]
		SweepAngelFormation = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"btn_fashion", Value=9)]
		btn_fashion = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"speedMaxRate", Value=10)]
		speedMaxRate = 10,
	}
}
namespace Privilege
{
	[global::ProtoBuf.ProtoContract(Name="GroupPrivilegeNames")]
	public enum GroupPrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="donateCount", Value=1)]
		donateCount = 1,
		[global::ProtoBuf.ProtoEnum(Name="mysteryChallengeCount", Value=2)]
		mysteryChallengeCount = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"DonateTimes", Value=3)]
		DonateTimes = 3,
	}
}
namespace Privilege
{
	/// <summary>
	/// These numbers name privileges, not amounts. Any limits or counts tied to them come with the
	/// data that refers to them.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HeroPrivilegeNames")]
	public enum HeroPrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="skillThreshold", Value=1)]
		skillThreshold = 1,
		[global::ProtoBuf.ProtoEnum(Name="isAllowBuySkillPoint", Value=2)]
		isAllowBuySkillPoint = 2,
		[global::ProtoBuf.ProtoEnum(Name="skillTimeDec", Value=3)]
		skillTimeDec = 3,
		[global::ProtoBuf.ProtoEnum(Name="isAllowAttach", Value=4)]
		isAllowAttach = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"AttachAll", Value=5)]
		AttachAll = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"RecoveryCD", Value=6)]
		RecoveryCD = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"RemainTimes", Value=7)]
		RemainTimes = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"SKILL_POINT_MAX", Value=8)]
		SKILL_POINT_MAX = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"SKILL_POINT_NUM", Value=9)]
		SKILL_POINT_NUM = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"SKILL_POINT_SECOND", Value=10)]
		SKILL_POINT_SECOND = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"eOneKey", Value=11)]
		eOneKey = 11,
	}
}
namespace Privilege
{
	[global::ProtoBuf.ProtoContract(Name="LoginPrivilegeNames")]
	public enum LoginPrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="buyPowerCount", Value=1)]
		buyPowerCount = 1,
		[global::ProtoBuf.ProtoEnum(Name="useCoinTransCount", Value=2)]
		useCoinTransCount = 2,
		[global::ProtoBuf.ProtoEnum(Name="getSweepTicketNum", Value=3)]
		getSweepTicketNum = 3,
		[global::ProtoBuf.ProtoEnum(Name="isAllowReport", Value=4)]
		isAllowReport = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"BuyHardProRemainTimes", Value=5)]
		BuyHardProRemainTimes = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"LPN_CHAT_REPORT", Value=6)]
		LPN_CHAT_REPORT = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"PrivilegeBuyPurseNumber", Value=7)]
		PrivilegeBuyPurseNumber = 7,
	}
}
namespace Privilege
{
	[global::ProtoBuf.ProtoContract(Name="PeakArenaPrivilegeNames")]
	public enum PeakArenaPrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="peakMaxCount", Value=1)]
		peakMaxCount = 1,
		[global::ProtoBuf.ProtoEnum(Name="isAllowResetPeak", Value=2)]
		isAllowResetPeak = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BuyArenaCount", Value=3)]
		BuyArenaCount = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ResetArenaCountDown", Value=4)]
		ResetArenaCountDown = 4,
	}
}
namespace Privilege
{
	[global::ProtoBuf.ProtoContract(Name="PvePrivilegeNames")]
	public enum PvePrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="maxResetCount", Value=1)]
		maxResetCount = 1,
		[global::ProtoBuf.ProtoEnum(Name="sweepTimeDec", Value=2)]
		sweepTimeDec = 2,
		[global::ProtoBuf.ProtoEnum(Name="arrayMaxResetCnt", Value=3)]
		arrayMaxResetCnt = 3,
		[global::ProtoBuf.ProtoEnum(Name="warfareRewardAdd", Value=4)]
		warfareRewardAdd = 4,
		[global::ProtoBuf.ProtoEnum(Name="warfareResetCnt", Value=5)]
		warfareResetCnt = 5,
		[global::ProtoBuf.ProtoEnum(Name="treasureTimeDec", Value=6)]
		treasureTimeDec = 6,
		[global::ProtoBuf.ProtoEnum(Name="treasureResetCnt", Value=7)]
		treasureResetCnt = 7,
		[global::ProtoBuf.ProtoEnum(Name="expTimeDec", Value=8)]
		expTimeDec = 8,
		[global::ProtoBuf.ProtoEnum(Name="expResetCnt", Value=9)]
		expResetCnt = 9,
		[global::ProtoBuf.ProtoEnum(Name="survivalTimeDec", Value=10)]
		survivalTimeDec = 10,
		[global::ProtoBuf.ProtoEnum(Name="survivalResetCnt", Value=11)]
		survivalResetCnt = 11,
		[global::ProtoBuf.ProtoEnum(Name="teamBattleTimes", Value=12)]
		teamBattleTimes = 12,
		[global::ProtoBuf.ProtoEnum(Name="worldBossAutoPlay", Value=13)]
		worldBossAutoPlay = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"RESET_DAY_TRIAL", Value=14)]
		RESET_DAY_TRIAL = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"RESET_SCROLL_TRIAL", Value=15)]
		RESET_SCROLL_TRIAL = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"ResetAngleCopyCnt", Value=16)]
		ResetAngleCopyCnt = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"TeamBossResetTimes", Value=17)]
		TeamBossResetTimes = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"VipPastDayCanChallengeAgainCnt", Value=18)]
		VipPastDayCanChallengeAgainCnt = 18,
	}
}
namespace Privilege
{
	[global::ProtoBuf.ProtoContract(Name="StorePrivilegeNames")]
	public enum StorePrivilegeNames
	{
		[global::ProtoBuf.ProtoEnum(Name="isOpenBlackmarketStore", Value=1)]
		isOpenBlackmarketStore = 1,
		[global::ProtoBuf.ProtoEnum(Name="isOpenMysteryStore", Value=2)]
		isOpenMysteryStore = 2,
		[global::ProtoBuf.ProtoEnum(Name="storeFreeRefreshCnt", Value=3)]
		storeFreeRefreshCnt = 3,
		[global::ProtoBuf.ProtoEnum(Name="mysteryStoreFreeRefreshCnt", Value=4)]
		mysteryStoreFreeRefreshCnt = 4,
		[global::ProtoBuf.ProtoEnum(Name="bmstoreFreeRefreshCnt", Value=5)]
		bmstoreFreeRefreshCnt = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"BLACK_MARK_STORE_REFRESH_LIMIT", Value=6)]
		BLACK_MARK_STORE_REFRESH_LIMIT = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"GENERAL_STORE_REFRESH_LIMIT", Value=7)]
		GENERAL_STORE_REFRESH_LIMIT = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"SECRET_STORE_REFRESH_LIMIT", Value=8)]
		SECRET_STORE_REFRESH_LIMIT = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"generalStoreFreeRefreshNum", Value=9)]
		generalStoreFreeRefreshNum = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"pvpStoreFreeRefreshNum", Value=10)]
		pvpStoreFreeRefreshNum = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"secretStoreFreeRefreshNum", Value=11)]
		secretStoreFreeRefreshNum = 11,
	}
}
// The protobuf-net package (2.4.4) declares these ProtoBuf types; this repeat stays out of the build.
#if PROTOBUF_NET_SOURCE
namespace ProtoBuf
{
	/// <summary>
	/// ZigZag maps -1 to 1 and 1 to 2, so small negative numbers stay short. With TwosComplement,
	/// -1 as a varint takes ten bytes.
	/// </summary>
	public enum DataFormat
	{
		Default = 0,
		ZigZag = 1,
		TwosComplement = 2,
		FixedSize = 3,
		Group = 4
	}
}
namespace ProtoBuf
{
	/// <summary>
	/// A message type that implements this keeps the fields it does not know, so they are not lost
	/// when the message is read and written again. GetExtensionObject(false) may return null when
	/// no such fields were seen.
	/// </summary>
	public interface IExtensible
	{
		global::ProtoBuf.IExtension GetExtensionObject(bool createIfMissing);
	}
}
namespace ProtoBuf
{
	/// <summary>
	/// Each BeginAppend must be paired with an EndAppend, and each BeginQuery with an EndQuery, on
	/// the same stream. With commit set to false, the appended bytes are dropped.
	/// </summary>
	public interface IExtension
	{
		global::System.IO.Stream BeginAppend();
		void EndAppend(global::System.IO.Stream stream, bool commit);
		global::System.IO.Stream BeginQuery();
		void EndQuery(global::System.IO.Stream stream);
		int GetLength();
	}
}
namespace ProtoBuf
{
	public enum ImplicitFields
	{
		None = 0,
		AllPublic = 1,
		AllFields = 2
	}
}
namespace ProtoBuf
{
	/// <summary>
	/// This is a bit set, so every new option needs an unused power of two. A value that reuses a
	/// bit would be read as a mix of the older options. For example, Required | OverwriteList is 2
	/// + 16 = 18.
	/// </summary>
	[global::System.Flags]
	public enum MemberSerializationOptions
	{
		None = 0,
		Packed = 1,
		Required = 2,
		AsReference = 4,
		DynamicType = 8,
		OverwriteList = 16,
		/// <summary>
		/// The value 32 is the next free bit after 16, which keeps it combinable with the other
		/// options.
		/// </summary>
		AsReferenceHasValue = 32
	}
}
namespace ProtoBuf
{
	/// <summary>
	/// This names how a message length is written ahead of each message in a stream. The reader
	/// must use the same style as the writer, or it will read the wrong number of bytes.
	/// </summary>
	public enum PrefixStyle
	{
		None = 0,
		/// <summary>
		/// The length is written as a varint, so it takes one byte for lengths under 128.
		/// </summary>
		Base128 = 1,
		Fixed32 = 2,
		/// <summary>
		/// This is the same four bytes as Fixed32 in reverse order. Fixed32 is little-endian, as
		/// protocol buffers is throughout.
		/// </summary>
		Fixed32BigEndian = 3
	}
}
namespace ProtoBuf
{
	/// <summary>
	/// The values up to 18 line up with System.TypeCode, so a TypeCode can be cast straight to this
	/// enum. That is why 2 and 17 are skipped. Unknown takes the slot TypeCode gives to Object.
	/// </summary>
	internal enum ProtoTypeCode
	{
		Empty = 0,
		Unknown = 1,
		Boolean = 3,
		Char = 4,
		SByte = 5,
		Byte = 6,
		Int16 = 7,
		UInt16 = 8,
		Int32 = 9,
		UInt32 = 10,
		Int64 = 11,
		UInt64 = 12,
		Single = 13,
		Double = 14,
		Decimal = 15,
		DateTime = 16,
		String = 18,
		/// <summary>
		/// Types with no System.TypeCode slot start at 100, so they stay clear of any TypeCode
		/// value.
		/// </summary>
		TimeSpan = 100,
		ByteArray = 101,
		Guid = 102,
		Uri = 103,
		Type = 104
	}
}
namespace ProtoBuf
{
	/// <summary>
	/// Ticks is 5 and MinMax is 15, so the code that stands for TimeSpan.MinValue or MaxValue can
	/// never be taken for a real unit of scale.
	/// </summary>
	internal enum TimeSpanScale
	{
		Days = 0,
		Hours = 1,
		Minutes = 2,
		Seconds = 3,
		Milliseconds = 4,
		Ticks = 5,
		MinMax = 15
	}
}
namespace ProtoBuf
{
	public enum WireType
	{
		/// <summary>
		/// This is -1 so that it can never collide with a real wire code, all of which are 0 or
		/// above.
		/// </summary>
		None = -1,
		/// <summary>
		/// These numbers are the protocol buffer wire-type codes carried in the low three bits of
		/// every field key: 0 is varint, 1 is an 8-byte fixed value, 2 is length-prefixed, 3 and 4
		/// open and close a group, and 5 is a 4-byte fixed value. Renumbering any of them breaks
		/// reading of every message.
		/// </summary>
		Variant = 0,
		Fixed64 = 1,
		String = 2,
		StartGroup = 3,
		EndGroup = 4,
		Fixed32 = 5,
		/// <summary>
		/// This value does not fit in three bits, so it can never appear in a field key on the
		/// wire. It can only mark, within the serialization layer, a varint that is zigzag-encoded.
		/// </summary>
		SignedVariant = 8
	}
}
namespace ProtoBuf.Meta
{
	public delegate void LockContentedEventHandler(object sender, global::ProtoBuf.Meta.LockContentedEventArgs args);
}
namespace ProtoBuf.Meta
{
	public delegate void TypeFormatEventHandler(object sender, global::ProtoBuf.Meta.TypeFormatEventArgs args);
}
namespace ProtoBuf.Serializers
{
	/// <summary>
	/// If RequiresOldValue is true, Read is given the existing value to merge into. If ReturnsValue
	/// is false, the caller keeps that value instead of taking the return of Read.
	/// </summary>
	internal interface IProtoSerializer
	{
		global::System.Type ExpectedType { get; }
		void Write(object value, global::ProtoBuf.ProtoWriter dest);
		object Read(object value, global::ProtoBuf.ProtoReader source);
		bool RequiresOldValue { get; }
		bool ReturnsValue { get; }
	}
}
namespace ProtoBuf.Serializers
{
	internal interface IProtoTypeSerializer : global::ProtoBuf.Serializers.IProtoSerializer
	{
		/// <summary>
		/// CreateInstance is only meaningful when CanCreateInstance returns true.
		/// </summary>
		bool HasCallbacks(global::ProtoBuf.Meta.TypeModel.CallbackType callbackType);
		bool CanCreateInstance();
		object CreateInstance(global::ProtoBuf.ProtoReader source);
		void Callback(object value, global::ProtoBuf.Meta.TypeModel.CallbackType callbackType, global::ProtoBuf.SerializationContext context);
	}
}
namespace ProtoBuf.Serializers
{
	internal interface ISerializerProxy
	{
		global::ProtoBuf.Serializers.IProtoSerializer Serializer { get; }
	}
}
#endif
namespace QuestionService
{
	[global::ProtoBuf.ProtoContract(Name="eFeedbackType")]
	public enum eFeedbackType
	{
		[global::ProtoBuf.ProtoEnum(Name="FEEDBACK", Value=1)]
		FEEDBACK = 1,
		[global::ProtoBuf.ProtoEnum(Name="REPORT", Value=2)]
		REPORT = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"FEEDBACK_TYPE_CREATE", Value=3)]
		FEEDBACK_TYPE_CREATE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FEEDBACK_TYPE_REPORT", Value=4)]
		FEEDBACK_TYPE_REPORT = 4,
	}
}
namespace QuestionService
{
	[global::ProtoBuf.ProtoContract(Name="eSubmitResultType")]
	public enum eSubmitResultType
	{
		/// <summary>
		/// In this result code, success is 0. Other services use 1 for success, so result codes
		/// cannot be tested against one shared constant.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
		SUCCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
		FAIL = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SUBMIT_RESULT_FAIL", Value=2)]
		SUBMIT_RESULT_FAIL = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"SUBMIT_RESULT_SUCCESS", Value=3)]
		SUBMIT_RESULT_SUCCESS = 3,
	}
}
namespace RandomBoss
{
	[global::ProtoBuf.ProtoContract(Name="MsgType")]
	public enum MsgType
	{
		[global::ProtoBuf.ProtoEnum(Name="FIND_BOSS", Value=1)]
		FIND_BOSS = 1,
		[global::ProtoBuf.ProtoEnum(Name="GET_BOSS_LIST", Value=2)]
		GET_BOSS_LIST = 2,
		[global::ProtoBuf.ProtoEnum(Name="INVITE_FRIEND_BATTLE", Value=3)]
		INVITE_FRIEND_BATTLE = 3,
		[global::ProtoBuf.ProtoEnum(Name="ACCEPTED_INVITED", Value=4)]
		ACCEPTED_INVITED = 4,
		[global::ProtoBuf.ProtoEnum(Name="APPLY_BATTLE", Value=5)]
		APPLY_BATTLE = 5,
		[global::ProtoBuf.ProtoEnum(Name="END_BATTLE", Value=6)]
		END_BATTLE = 6,
		[global::ProtoBuf.ProtoEnum(Name="GET_BATTLE_INFO", Value=7)]
		GET_BATTLE_INFO = 7,
		[global::ProtoBuf.ProtoEnum(Name="UPDATE_BATTLE_COUNT", Value=8)]
		UPDATE_BATTLE_COUNT = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ACCEPT_BATTLE_MSG_TYPE", Value=9)]
		ACCEPT_BATTLE_MSG_TYPE = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"CROSS_DAY_MSG_TYPE", Value=10)]
		CROSS_DAY_MSG_TYPE = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"CROSS_VIEW_MSG_TYPE", Value=11)]
		CROSS_VIEW_MSG_TYPE = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"EMBATTLE_MSG_TYPE", Value=12)]
		EMBATTLE_MSG_TYPE = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"ENDBATTLE_MSG_TYPE", Value=13)]
		ENDBATTLE_MSG_TYPE = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"ENTRY_SERVICE_MSG_TYPE", Value=14)]
		ENTRY_SERVICE_MSG_TYPE = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"INVITE_BATTLE_MSG_TYPE", Value=15)]
		INVITE_BATTLE_MSG_TYPE = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"PUSH_BATTLE_COUNT_MSG_TYPE", Value=16)]
		PUSH_BATTLE_COUNT_MSG_TYPE = 16,
	}
}
namespace RandomNameService
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="RANDOM_NAME", Value=1)]
		RANDOM_NAME = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_RANDOM_NAME", Value=2)]
		GET_RANDOM_NAME = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BROWSE", Value=3)]
		BROWSE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ClearRedPointInfo", Value=4)]
		ClearRedPointInfo = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"REQ_SET_NEED_TIP", Value=5)]
		REQ_SET_NEED_TIP = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"SetSetuped", Value=6)]
		SetSetuped = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"REQ__BARGAIN__BUY", Value=7)]
		REQ__BARGAIN__BUY = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"REQ__BARGAIN__BUY_CHECK", Value=8)]
		REQ__BARGAIN__BUY_CHECK = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"Fight_Update", Value=9)]
		Fight_Update = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"GM_WB_BuyBuffReq", Value=10)]
		GM_WB_BuyBuffReq = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"GM_WB_FightBeginReq", Value=11)]
		GM_WB_FightBeginReq = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"GM_WB_FightReportReq", Value=12)]
		GM_WB_FightReportReq = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"SetWorldBossAutoFight", Value=13)]
		SetWorldBossAutoFight = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"TYPE_RELIVE", Value=14)]
		TYPE_RELIVE = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"REQ_GAIN", Value=15)]
		REQ_GAIN = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"URank", Value=16)]
		URank = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"eCheckout", Value=17)]
		eCheckout = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"Get", Value=18)]
		Get = 18,
	}
}
namespace RandomNameService
{
	[global::ProtoBuf.ProtoContract(Name="ResultType")]
	public enum ResultType
	{
		/// <summary>
		/// Here success is 1 and 0 is not defined. If a field of this type arrives with 0, it
		/// matches no listed member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
		SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=2)]
		FAIL = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"RESULT_SUCCEED", Value=3)]
		RESULT_SUCCEED = 3,
	}
}
namespace RankService
{
	[global::ProtoBuf.ProtoContract(Name="ERankRequestType")]
	public enum ERankRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="RANK_LIST", Value=1)]
		RANK_LIST = 1,
		[global::ProtoBuf.ProtoEnum(Name="RANK_HERO_INFO", Value=2)]
		RANK_HERO_INFO = 2,
		[global::ProtoBuf.ProtoEnum(Name="RANK_LIST_PART1", Value=3)]
		RANK_LIST_PART1 = 3,
		[global::ProtoBuf.ProtoEnum(Name="RANK_LIST_PART2", Value=4)]
		RANK_LIST_PART2 = 4,
		[global::ProtoBuf.ProtoEnum(Name="RANK_MY_INFO", Value=5)]
		RANK_MY_INFO = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"ContinueList", Value=6)]
		ContinueList = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"OPEN_HERO_INFO_VIEW", Value=7)]
		OPEN_HERO_INFO_VIEW = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"RankUpdate", Value=8)]
		RankUpdate = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"RankingList", Value=9)]
		RankingList = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"SummaryList", Value=10)]
		SummaryList = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"eRequestSelfRankInfo", Value=11)]
		eRequestSelfRankInfo = 11,
	}
}
namespace RankService
{
	[global::ProtoBuf.ProtoContract(Name="ERankResultType")]
	public enum ERankResultType
	{
		/// <summary>
		/// Zero means success here. A field left at the C# default of 0 will therefore read as
		/// success.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
		SUCCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name="NOT_LEVEL", Value=1)]
		NOT_LEVEL = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LimitLevel", Value=2)]
		LimitLevel = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Success", Value=3)]
		Success = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"eResultSucc", Value=4)]
		eResultSucc = 4,
	}
}
namespace ReConnection
{
	[global::ProtoBuf.ProtoContract(Name="ReConnectResultType")]
	public enum ReConnectResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="RETURN_GAME_LOGIN", Value=1)]
		RETURN_GAME_LOGIN = 1,
		[global::ProtoBuf.ProtoEnum(Name="RECONNECT_SUCCESS", Value=2)]
		RECONNECT_SUCCESS = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"CANNOT_CONNECT", Value=3)]
		CANNOT_CONNECT = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"CONNECTION_OK", Value=4)]
		CONNECTION_OK = 4,
	}
}
namespace RedPointService
{
	/// <summary>
	/// Several namespaces declare a RequestType with the same contract name. Each one is told apart
	/// only by its namespace, so a using directive that brings in two of them makes the name
	/// ambiguous.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="RT_ALL", Value=1)]
		RT_ALL = 1,
		[global::ProtoBuf.ProtoEnum(Name="RT_ONE", Value=2)]
		RT_ONE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BROWSE", Value=3)]
		BROWSE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ClearRedPointInfo", Value=4)]
		ClearRedPointInfo = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"REQ_SET_NEED_TIP", Value=5)]
		REQ_SET_NEED_TIP = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"SetSetuped", Value=6)]
		SetSetuped = 6,
	}
}
namespace RoleService
{
	[global::ProtoBuf.ProtoContract(Name="RoleRequestType")]
	public enum RoleRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="CREATE_ROLE", Value=1)]
		CREATE_ROLE = 1,
		[global::ProtoBuf.ProtoEnum(Name="SELECT_CAREER", Value=2)]
		SELECT_CAREER = 2,
		[global::ProtoBuf.ProtoEnum(Name="CHANGE_ROLE", Value=3)]
		CHANGE_ROLE = 3,
		[global::ProtoBuf.ProtoEnum(Name="CAREER_ADVANCE", Value=4)]
		CAREER_ADVANCE = 4
	}
}
namespace RoleService
{
	[global::ProtoBuf.ProtoContract(Name="RoleResultType")]
	public enum RoleResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
		SUCCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
		FAIL = 1,
		[global::ProtoBuf.ProtoEnum(Name="REPEATENICK", Value=2)]
		REPEATENICK = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Success", Value=3)]
		Success = 3,
	}
}
namespace SDKVerify
{
	[global::ProtoBuf.ProtoContract(Name="eSDKVerifyResultType")]
	public enum eSDKVerifyResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
		SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=2)]
		FAIL = 2
	}
}
namespace SignService
{
	[global::ProtoBuf.ProtoContract(Name="ERequestType")]
	public enum ERequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="SIGN", Value=1)]
		SIGN = 1,
		[global::ProtoBuf.ProtoEnum(Name="SIGNDATA_BACK", Value=2)]
		SIGNDATA_BACK = 2,
		[global::ProtoBuf.ProtoEnum(Name="SIGN_REWARD", Value=3)]
		SIGN_REWARD = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MSG_DELIVER_SIGN_SUM_AWARD", Value=4)]
		MSG_DELIVER_SIGN_SUM_AWARD = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"MSG_SIGN", Value=5)]
		MSG_SIGN = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"MSG_UPDATE", Value=6)]
		MSG_UPDATE = 6,
	}
}
namespace SignService
{
	[global::ProtoBuf.ProtoContract(Name="EResultType")]
	public enum EResultType
	{
		/// <summary>
		/// Success is 1 here, while SIGN_REWARD_SUCCESS is a separate code, 7. A check for success
		/// alone misses the reward case.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
		SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name="NOT_ENOUGH_DIAMOND", Value=2)]
		NOT_ENOUGH_DIAMOND = 2,
		[global::ProtoBuf.ProtoEnum(Name="INIT_DATA", Value=3)]
		INIT_DATA = 3,
		[global::ProtoBuf.ProtoEnum(Name="NEED_REFRESH", Value=4)]
		NEED_REFRESH = 4,
		/// <summary>
		/// NULL is an ordinary result code with the value 5. It is not a C# null and does not mean
		/// the field is missing.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="NULL", Value=5)]
		NULL = 5,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=6)]
		FAIL = 6,
		[global::ProtoBuf.ProtoEnum(Name="SIGN_REWARD_SUCCESS", Value=7)]
		SIGN_REWARD_SUCCESS = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_DIAMOND_NOT_ENOUGH", Value=8)]
		ERT_SIGN_DIAMOND_NOT_ENOUGH = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_DIAMOND_SIGN", Value=9)]
		ERT_SIGN_DIAMOND_SIGN = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_FAIL", Value=10)]
		ERT_SIGN_FAIL = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_FINISH", Value=11)]
		ERT_SIGN_FINISH = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_INFO_RECORD", Value=12)]
		ERT_SIGN_INFO_RECORD = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_REWARD_FAIL", Value=13)]
		ERT_SIGN_REWARD_FAIL = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SIGN_REWARD_REQUEST", Value=14)]
		ERT_SIGN_REWARD_REQUEST = 14,
	}
}
namespace SkillService
{
	[global::ProtoBuf.ProtoContract(Name="SkillEventType")]
	public enum SkillEventType
	{
		[global::ProtoBuf.ProtoEnum(Name="Skill_Upgrade", Value=1)]
		Skill_Upgrade = 1,
		[global::ProtoBuf.ProtoEnum(Name="Buy_Skill_Point", Value=2)]
		Buy_Skill_Point = 2,
		[global::ProtoBuf.ProtoEnum(Name="QUERY_SKILL_INFO", Value=3)]
		QUERY_SKILL_INFO = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ADD", Value=4)]
		ADD = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"BUY_POINT", Value=5)]
		BUY_POINT = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"QUERY", Value=6)]
		QUERY = 6,
	}
}
namespace SpriteAttach
{
	[global::ProtoBuf.ProtoContract(Name="eSpriteAttachRequestType")]
	public enum eSpriteAttachRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="SpriteAttach", Value=1)]
		SpriteAttach = 1,
		[global::ProtoBuf.ProtoEnum(Name="UnlockSpriteAttach", Value=2)]
		UnlockSpriteAttach = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Unlock", Value=3)]
		Unlock = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"Upgrade", Value=4)]
		Upgrade = 4,
	}
}
namespace SpriteAttach
{
	[global::ProtoBuf.ProtoContract(Name="eSpriteAttachResultType")]
	public enum eSpriteAttachResultType
	{
		/// <summary>
		/// Fail is 0, so an enum field left at its C# default reads as a failure.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="Fail", Value=0)]
		Fail = 0,
		[global::ProtoBuf.ProtoEnum(Name="Success", Value=1)]
		Success = 1,
		[global::ProtoBuf.ProtoEnum(Name="UnlockRepeat", Value=2)]
		UnlockRepeat = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"FailedSendBack", Value=3)]
		FailedSendBack = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FailedTip", Value=4)]
		FailedTip = 4,
	}
}
namespace Store
{
	[global::ProtoBuf.ProtoContract(Name="eProbType")]
	public enum eProbType
	{
		[global::ProtoBuf.ProtoEnum(Name="Open", Value=1)]
		Open = 1,
		[global::ProtoBuf.ProtoEnum(Name="Close", Value=2)]
		Close = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"EPT_Close", Value=3)]
		EPT_Close = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"EPT_Open", Value=4)]
		EPT_Open = 4,
	}
}
namespace Store
{
	[global::ProtoBuf.ProtoContract(Name="eStoreRequestType")]
	public enum eStoreRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="BuyCommodity", Value=1)]
		BuyCommodity = 1,
		[global::ProtoBuf.ProtoEnum(Name="RefreshStore", Value=2)]
		RefreshStore = 2,
		[global::ProtoBuf.ProtoEnum(Name="OpenStore", Value=3)]
		OpenStore = 3,
		[global::ProtoBuf.ProtoEnum(Name="SyncStore", Value=4)]
		SyncStore = 4,
		[global::ProtoBuf.ProtoEnum(Name="ProbStore", Value=5)]
		ProbStore = 5,
		[global::ProtoBuf.ProtoEnum(Name="WakenRewardDraw", Value=6)]
		WakenRewardDraw = 6,
		[global::ProtoBuf.ProtoEnum(Name="WakenExchange", Value=7)]
		WakenExchange = 7,
		[global::ProtoBuf.ProtoEnum(Name="RefreshExchangeItem", Value=8)]
		RefreshExchangeItem = 8,
		[global::ProtoBuf.ProtoEnum(Name="ViewStore", Value=9)]
		ViewStore = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"CG_GET_STORE", Value=10)]
		CG_GET_STORE = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_BUY_COMMODITY", Value=11)]
		EST_BUY_COMMODITY = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_EXCHANGE_COMMODITY", Value=12)]
		EST_EXCHANGE_COMMODITY = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_PROBABILITY_TRIGGERSHOP", Value=13)]
		EST_PROBABILITY_TRIGGERSHOP = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_REFRESH_EXCHANGE", Value=14)]
		EST_REFRESH_EXCHANGE = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_REFRESH_STORE", Value=15)]
		EST_REFRESH_STORE = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_VIEW_STORE", Value=16)]
		EST_VIEW_STORE = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_VIEW_STORE_NOTIFY", Value=17)]
		EST_VIEW_STORE_NOTIFY = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_WAKEN_REWARD", Value=18)]
		EST_WAKEN_REWARD = 18,
	}
}
namespace Store
{
	[global::ProtoBuf.ProtoContract(Name="eStoreResultType")]
	public enum eStoreResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
		SUCCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
		FAIL = 1,
		[global::ProtoBuf.ProtoEnum(Name="HasTip", Value=2)]
		HasTip = 2,
		[global::ProtoBuf.ProtoEnum(Name="NoTip", Value=3)]
		NoTip = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"EST_NORMAL", Value=4)]
		EST_NORMAL = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"eERT_ERROR", Value=5)]
		eERT_ERROR = 5,
	}
}
namespace Store
{
	[global::ProtoBuf.ProtoContract(Name="eWakenRewardDrawType")]
	public enum eWakenRewardDrawType
	{
		[global::ProtoBuf.ProtoEnum(Name="oneDraw", Value=1)]
		oneDraw = 1,
		/// <summary>
		/// This is a draw type code. Its value 2 is not a count of ten draws.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="tenDraw", Value=2)]
		tenDraw = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"WANKEN_REWARD_DRAW_ONE", Value=3)]
		WANKEN_REWARD_DRAW_ONE = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"WANKEN_REWARD_DRAW_TEN", Value=4)]
		WANKEN_REWARD_DRAW_TEN = 4,
	}
}
namespace SynCfg
{
	[global::ProtoBuf.ProtoContract(Name="eSynCfgType")]
	public enum eSynCfgType
	{
		[global::ProtoBuf.ProtoEnum(Name="loginSynCfg", Value=1)]
		loginSynCfg = 1,
		[global::ProtoBuf.ProtoEnum(Name="refreshCfg", Value=2)]
		refreshCfg = 2
	}
}
namespace TaoistMagic
{
	[global::ProtoBuf.ProtoContract(Name="ErrorCode_Taoist")]
	public enum ErrorCode_Taoist
	{
		[global::ProtoBuf.ProtoEnum(Name="Success", Value=0)]
		Success = 0,
		[global::ProtoBuf.ProtoEnum(Name="IllegalArguments", Value=1)]
		IllegalArguments = 1,
		[global::ProtoBuf.ProtoEnum(Name="NotEnoughMoney", Value=2)]
		NotEnoughMoney = 2,
		[global::ProtoBuf.ProtoEnum(Name="ExceedPlayerLevel", Value=3)]
		ExceedPlayerLevel = 3
	}
}
namespace TaoistMagic
{
	[global::ProtoBuf.ProtoContract(Name="TaoistRequestType")]
	public enum TaoistRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="getTaoistData", Value=1)]
		getTaoistData = 1,
		[global::ProtoBuf.ProtoEnum(Name="synTaoistData", Value=2)]
		synTaoistData = 2,
		[global::ProtoBuf.ProtoEnum(Name="updateTaoist", Value=3)]
		updateTaoist = 3,
		[global::ProtoBuf.ProtoEnum(Name="getRandom", Value=4)]
		getRandom = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"TaoistType_GetList", Value=5)]
		TaoistType_GetList = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"TaoistType_UpdateTaoist", Value=6)]
		TaoistType_UpdateTaoist = 6,
	}
}
namespace TargetSell
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="CHARGE_ITEM", Value=1)]
		CHARGE_ITEM = 1,
		[global::ProtoBuf.ProtoEnum(Name="GET_ITEM", Value=2)]
		GET_ITEM = 2,
	}
}
namespace Task
{
	[global::ProtoBuf.ProtoContract(Name="OneKeyResultType")]
	public enum OneKeyResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="OneKey_SUCCESS", Value=1)]
		OneKey_SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name="DATA_ERROR", Value=2)]
		DATA_ERROR = 2,
		[global::ProtoBuf.ProtoEnum(Name="NO_REWARD", Value=3)]
		NO_REWARD = 3,
		[global::ProtoBuf.ProtoEnum(Name="TYPE_ERROR", Value=4)]
		TYPE_ERROR = 4,
		[global::ProtoBuf.ProtoEnum(Name="LEVEL_LIMIT", Value=5)]
		LEVEL_LIMIT = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"OKRT_NOT_ENOUGH_DAILYEVENT", Value=6)]
		OKRT_NOT_ENOUGH_DAILYEVENT = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"OKRT_NOT_ENOUGH_INGAMEQUEST", Value=7)]
		OKRT_NOT_ENOUGH_INGAMEQUEST = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"OKRT_NOT_ENOUGH_WJPQUEST", Value=8)]
		OKRT_NOT_ENOUGH_WJPQUEST = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"OKRT_NO_IN_ONE_KEY_TIME", Value=9)]
		OKRT_NO_IN_ONE_KEY_TIME = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"OKRT_SUCCESS", Value=10)]
		OKRT_SUCCESS = 10,
	}
}
namespace Task
{
	[global::ProtoBuf.ProtoContract(Name="OneKeyRewardType")]
	public enum OneKeyRewardType
	{
		[global::ProtoBuf.ProtoEnum(Name="EMAIL", Value=1)]
		EMAIL = 1,
		[global::ProtoBuf.ProtoEnum(Name="TASK", Value=2)]
		TASK = 2,
		[global::ProtoBuf.ProtoEnum(Name="DAILY", Value=3)]
		DAILY = 3,
		[global::ProtoBuf.ProtoEnum(Name="BATTLE_SCORE", Value=4)]
		BATTLE_SCORE = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"Achievement", Value=5)]
		Achievement = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"Arena", Value=6)]
		Arena = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"FAST_GET_EMAIL", Value=7)]
		FAST_GET_EMAIL = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"GENERALBUTTON", Value=8)]
		GENERALBUTTON = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"Type_Daily", Value=9)]
		Type_Daily = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"daily", Value=10)]
		daily = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"task", Value=11)]
		task = 11,
	}
}
namespace Task
{
	[global::ProtoBuf.ProtoContract(Name="eTaskRequestType")]
	public enum eTaskRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="GetReward", Value=1)]
		GetReward = 1,
		[global::ProtoBuf.ProtoEnum(Name="SyncTask", Value=2)]
		SyncTask = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"Task_GetReward", Value=3)]
		Task_GetReward = 3,
	}
}
namespace Task
{
	[global::ProtoBuf.ProtoContract(Name="eTaskResultType")]
	public enum eTaskResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
		SUCCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
		FAIL = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Task_General", Value=2)]
		Task_General = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"eTPT_SUCCEED", Value=3)]
		eTPT_SUCCEED = 3,
	}
}
namespace TaskService
{
	/// <summary>
	/// Task.eTaskResultType and TaskService.eTaskResultType share a name, but their success values
	/// differ (0 against 1). The namespace decides which numbers apply.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ETaskRequestType")]
	public enum ETaskRequestType
	{
		/// <summary>
		/// The list request is 0, which is also the C# default. An unset request type therefore
		/// asks for the task list.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="Task_List", Value=0)]
		Task_List = 0,
		[global::ProtoBuf.ProtoEnum(Name="Task_Finish", Value=1)]
		Task_Finish = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"eTQT_FETCH_TASK_LIST", Value=2)]
		eTQT_FETCH_TASK_LIST = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"eTQT_FINISH", Value=3)]
		eTQT_FINISH = 3,
	}
}
namespace TaskService
{
	[global::ProtoBuf.ProtoContract(Name="eTaskResultType")]
	public enum eTaskResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
		SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=2)]
		FAIL = 2
	}
}
namespace TowerService
{
	[global::ProtoBuf.ProtoContract(Name="eTowerDeadType")]
	public enum eTowerDeadType
	{
		/// <summary>
		/// TOWER_DEAD is 0, the C# default, so a value that was never set reads as dead.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="TOWER_DEAD", Value=0)]
		TOWER_DEAD = 0,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_LIVING", Value=1)]
		TOWER_LIVING = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CANRELIVE", Value=2)]
		CANRELIVE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"CANUSE", Value=3)]
		CANUSE = 3,
	}
}
namespace TowerService
{
	[global::ProtoBuf.ProtoContract(Name="eTowerResultType")]
	public enum eTowerResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="TOWER_SUCCESS", Value=1)]
		TOWER_SUCCESS = 1,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_FAIL", Value=2)]
		TOWER_FAIL = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"NO_TIMES", Value=3)]
		NO_TIMES = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=4)]
		SUCCESS = 4,
	}
}
namespace TowerService
{
	[global::ProtoBuf.ProtoContract(Name="eTowerType")]
	public enum eTowerType
	{
		/// <summary>
		/// The panel-info request is 0, the C# default for a request type that was never set.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="TOWER_PANEL_INFO", Value=0)]
		TOWER_PANEL_INFO = 0,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_START_FIGHT", Value=1)]
		TOWER_START_FIGHT = 1,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_END_FIGHT", Value=2)]
		TOWER_END_FIGHT = 2,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_GET_REWARD", Value=3)]
		TOWER_GET_REWARD = 3,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_RESET_DATA", Value=4)]
		TOWER_RESET_DATA = 4,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_REQUIRE_ENEMY", Value=5)]
		TOWER_REQUIRE_ENEMY = 5,
		[global::ProtoBuf.ProtoEnum(Name="TOWER_SWEEP", Value=6)]
		TOWER_SWEEP = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"BASE_INFO", Value=7)]
		BASE_INFO = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"FIGHT_OVER", Value=8)]
		FIGHT_OVER = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"GET_AWARD", Value=9)]
		GET_AWARD = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"RESEAT_TOWER", Value=10)]
		RESEAT_TOWER = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"TAG_ENEMY", Value=11)]
		TAG_ENEMY = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"TOTOER_PANNEL", Value=12)]
		TOTOER_PANNEL = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"TOWER_SWEEP_REQ", Value=13)]
		TOWER_SWEEP_REQ = 13,
	}
}
namespace UnendingWar
{
	[global::ProtoBuf.ProtoContract(Name="EUnendingWarType")]
	public enum EUnendingWarType
	{
		/// <summary>
		/// BaseMsg is 0, the C# default for this type.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="BaseMsg", Value=0)]
		BaseMsg = 0,
		[global::ProtoBuf.ProtoEnum(Name="OtherMsg", Value=1)]
		OtherMsg = 1,
		[global::ProtoBuf.ProtoEnum(Name="AddMsg", Value=2)]
		AddMsg = 2,
		[global::ProtoBuf.ProtoEnum(Name="EndMsg", Value=3)]
		EndMsg = 3,
		[global::ProtoBuf.ProtoEnum(Name="ResetMsg", Value=4)]
		ResetMsg = 4
	}
}
namespace WorldBoss
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="Enter", Value=1)]
		Enter = 1,
		[global::ProtoBuf.ProtoEnum(Name="FightBegin", Value=2)]
		FightBegin = 2,
		[global::ProtoBuf.ProtoEnum(Name="FightEnd", Value=3)]
		FightEnd = 3,
		[global::ProtoBuf.ProtoEnum(Name="BuyBuff", Value=4)]
		BuyBuff = 4,
		[global::ProtoBuf.ProtoEnum(Name="SynData", Value=5)]
		SynData = 5,
		[global::ProtoBuf.ProtoEnum(Name="BuyCD", Value=6)]
		BuyCD = 6,
		[global::ProtoBuf.ProtoEnum(Name="FightUpdate", Value=7)]
		FightUpdate = 7,
		[global::ProtoBuf.ProtoEnum(Name="ApplyAutoFight", Value=8)]
		ApplyAutoFight = 8
	}
}
namespace WorshipService
{
	[global::ProtoBuf.ProtoContract(Name="EWorshipRequestType")]
	public enum EWorshipRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="WORSHIP", Value=1)]
		WORSHIP = 1,
		[global::ProtoBuf.ProtoEnum(Name="BY_WORSHIPPED_LIST", Value=2)]
		BY_WORSHIPPED_LIST = 2,
		[global::ProtoBuf.ProtoEnum(Name="WORSHIP_STATE", Value=3)]
		WORSHIP_STATE = 3,
		[global::ProtoBuf.ProtoEnum(Name="PUSH_WORSHIP_LIST", Value=4)]
		PUSH_WORSHIP_LIST = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ALL", Value=5)]
		ALL = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"DoWorship", Value=6)]
		DoWorship = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"DoWorshipWithOutList", Value=7)]
		DoWorshipWithOutList = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"OPEN_STATUE", Value=8)]
		OPEN_STATUE = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"WorshipedList", Value=9)]
		WorshipedList = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"WorshipsList", Value=10)]
		WorshipsList = 10,
	}
}
namespace WorshipService
{
	[global::ProtoBuf.ProtoContract(Name="EWorshipResultType")]
	public enum EWorshipResultType
	{
		[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
		SUCCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
		FAIL = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"RESULT_OK", Value=2)]
		RESULT_OK = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"RESULT_WORSHIP_SELF", Value=3)]
		RESULT_WORSHIP_SELF = 3,
	}
}
namespace activity
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="TAKE_GIFT", Value=1)]
		TAKE_GIFT = 1
	}
}
namespace activityChargeRank
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="ChargeRank", Value=1)]
		ChargeRank = 1,
		[global::ProtoBuf.ProtoEnum(Name="ConsumeRank", Value=2)]
		ConsumeRank = 2
	}
}
namespace activityDailyDiscountType
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="BUY_ITEM", Value=1)]
		BUY_ITEM = 1
	}
}
namespace activityDailyRecharge
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="TAKE_GIFT", Value=1)]
		TAKE_GIFT = 1
	}
}
namespace activityDailyType
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="TAKE_GIFT", Value=1)]
		TAKE_GIFT = 1
	}
}
namespace activityDateType
{
	[global::ProtoBuf.ProtoContract(Name="RequestType")]
	public enum RequestType
	{
		[global::ProtoBuf.ProtoEnum(Name="TAKE_DAY_GIFT", Value=1)]
		TAKE_DAY_GIFT = 1,
		[global::ProtoBuf.ProtoEnum(Name="TAKE_BIG_GIFT", Value=2)]
		TAKE_BIG_GIFT = 2
	}
}
