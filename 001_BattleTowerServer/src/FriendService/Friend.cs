namespace FriendService {
	
	/// <summary>
	/// NONE = 0 is the value an unset request type reads as, and no operation uses 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFriendRequestType")]
	public enum EFriendRequestType
	{

		[global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
		NONE = 0,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FRIEND_LIST", Value=1)]
		FRIEND_LIST = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"BLACK_LIST", Value=2)]
		BLACK_LIST = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REQUEST_LIST", Value=3)]
		REQUEST_LIST = 3,
			
		[global::ProtoBuf.ProtoEnum(Name=@"SEARCH_FRIEND", Value=4)]
		SEARCH_FRIEND = 4,
			
		[global::ProtoBuf.ProtoEnum(Name=@"GIVE_POWER", Value=5)]
		GIVE_POWER = 5,
			
		[global::ProtoBuf.ProtoEnum(Name=@"RECEIVE_POWER", Value=6)]
		RECEIVE_POWER = 6,
			
		[global::ProtoBuf.ProtoEnum(Name=@"GIVE_POWER_ALL", Value=7)]
		GIVE_POWER_ALL = 7,
			
		[global::ProtoBuf.ProtoEnum(Name=@"RECEIVE_POWER_ALL", Value=8)]
		RECEIVE_POWER_ALL = 8,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REQUEST_ADD_FRIEND", Value=9)]
		REQUEST_ADD_FRIEND = 9,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REMOVE_FRIEND", Value=10)]
		REMOVE_FRIEND = 10,
			
		[global::ProtoBuf.ProtoEnum(Name=@"ADD_BLACK", Value=11)]
		ADD_BLACK = 11,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REMOVE_BLACK", Value=12)]
		REMOVE_BLACK = 12,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CONSENT_ADD_FRIEND", Value=13)]
		CONSENT_ADD_FRIEND = 13,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REFUSED_ADD_FRIEND", Value=14)]
		REFUSED_ADD_FRIEND = 14,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CONSENT_ADD_FRIEND_ALL", Value=15)]
		CONSENT_ADD_FRIEND_ALL = 15,
			
		[global::ProtoBuf.ProtoEnum(Name=@"REFUSED_ADD_FRIEND_ALL", Value=16)]
		REFUSED_ADD_FRIEND_ALL = 16,
			
		[global::ProtoBuf.ProtoEnum(Name=@"ALL_LIST", Value=17)]
		ALL_LIST = 17,
			
		/// <summary>
		/// The Name string is the schema name and must stay as written. Renaming only the C# member
		/// keeps the wire value 18 intact.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"REQUEST_ADD_MUTI_FRIEND", Value=18)]
		REQUEST_ADD_MUTI_FRIEND = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ADD_FRIEND", Value=19)]
		ADD_FRIEND = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"AddBlack", Value=20)]
		AddBlack = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"AddFriend", Value=21)]
		AddFriend = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"DeleteBlack", Value=22)]
		DeleteBlack = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"DeleteFriend", Value=23)]
		DeleteFriend = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_ACCEPTALLFRIEND", Value=24)]
		EFRT_ACCEPTALLFRIEND = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_ACCEPTFRIEND", Value=25)]
		EFRT_ACCEPTFRIEND = 25,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_BLACKLIST", Value=26)]
		EFRT_BLACKLIST = 26,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_BLESSFLOWER", Value=27)]
		EFRT_BLESSFLOWER = 27,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_DELETEALLREQ", Value=28)]
		EFRT_DELETEALLREQ = 28,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_DELETEFRIEND", Value=29)]
		EFRT_DELETEFRIEND = 29,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_DELETEREQFRIEND", Value=30)]
		EFRT_DELETEREQFRIEND = 30,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_FLOWERRANK", Value=31)]
		EFRT_FLOWERRANK = 31,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_FRIENDLIST", Value=32)]
		EFRT_FRIENDLIST = 32,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_MOVETOBLACKLIST", Value=33)]
		EFRT_MOVETOBLACKLIST = 33,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_NEW_PAGE", Value=34)]
		EFRT_NEW_PAGE = 34,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_REFUSETFRIEND", Value=35)]
		EFRT_REFUSETFRIEND = 35,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_REMOVEBLACKLIST", Value=36)]
		EFRT_REMOVEBLACKLIST = 36,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_REQUESTFRIEND", Value=37)]
		EFRT_REQUESTFRIEND = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_REQUESTLIST", Value=38)]
		EFRT_REQUESTLIST = 38,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_SEARCHLIST", Value=39)]
		EFRT_SEARCHLIST = 39,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_SENDFLOWER", Value=40)]
		EFRT_SENDFLOWER = 40,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_UPDATEFRIEND", Value=41)]
		EFRT_UPDATEFRIEND = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_GetFriendList", Value=42)]
		ERT_GetFriendList = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"ERT_SendInvite", Value=43)]
		ERT_SendInvite = 43,
		[global::ProtoBuf.ProtoEnum(Name=@"ET_AddFriendVerify", Value=44)]
		ET_AddFriendVerify = 44,
		[global::ProtoBuf.ProtoEnum(Name=@"ET_GetFirendList", Value=45)]
		ET_GetFirendList = 45,
		[global::ProtoBuf.ProtoEnum(Name=@"FriendList", Value=46)]
		FriendList = 46,
		[global::ProtoBuf.ProtoEnum(Name=@"FriendOffline", Value=47)]
		FriendOffline = 47,
		[global::ProtoBuf.ProtoEnum(Name=@"FriendOnline", Value=48)]
		FriendOnline = 48,
		[global::ProtoBuf.ProtoEnum(Name=@"GetFriendList", Value=49)]
		GetFriendList = 49,
		[global::ProtoBuf.ProtoEnum(Name=@"LIST", Value=50)]
		LIST = 50,
		[global::ProtoBuf.ProtoEnum(Name=@"PassAllFriend", Value=51)]
		PassAllFriend = 51,
		[global::ProtoBuf.ProtoEnum(Name=@"PassFriend", Value=52)]
		PassFriend = 52,
		[global::ProtoBuf.ProtoEnum(Name=@"RefuseAllFriend", Value=53)]
		RefuseAllFriend = 53,
		[global::ProtoBuf.ProtoEnum(Name=@"RefuseFriend", Value=54)]
		RefuseFriend = 54,
		[global::ProtoBuf.ProtoEnum(Name=@"SyncFriend", Value=55)]
		SyncFriend = 55,
		[global::ProtoBuf.ProtoEnum(Name=@"UpdateFriendInfo", Value=56)]
		UpdateFriendInfo = 56,
		[global::ProtoBuf.ProtoEnum(Name=@"addBlackList", Value=57)]
		addBlackList = 57,
		[global::ProtoBuf.ProtoEnum(Name=@"consentAll", Value=58)]
		consentAll = 58,
		[global::ProtoBuf.ProtoEnum(Name=@"consentFriend", Value=59)]
		consentFriend = 59,
		[global::ProtoBuf.ProtoEnum(Name=@"give", Value=60)]
		give = 60,
		[global::ProtoBuf.ProtoEnum(Name=@"giveAll", Value=61)]
		giveAll = 61,
		[global::ProtoBuf.ProtoEnum(Name=@"list", Value=62)]
		list = 62,
		[global::ProtoBuf.ProtoEnum(Name=@"none", Value=63)]
		none = 63,
		[global::ProtoBuf.ProtoEnum(Name=@"openList", Value=64)]
		openList = 64,
		[global::ProtoBuf.ProtoEnum(Name=@"receive", Value=65)]
		receive = 65,
		[global::ProtoBuf.ProtoEnum(Name=@"receiveAll", Value=66)]
		receiveAll = 66,
		[global::ProtoBuf.ProtoEnum(Name=@"refusedAll", Value=67)]
		refusedAll = 67,
		[global::ProtoBuf.ProtoEnum(Name=@"refusedFriend", Value=68)]
		refusedFriend = 68,
		[global::ProtoBuf.ProtoEnum(Name=@"removeBlackList", Value=69)]
		removeBlackList = 69,
		[global::ProtoBuf.ProtoEnum(Name=@"requestAdd", Value=70)]
		requestAdd = 70,
		[global::ProtoBuf.ProtoEnum(Name=@"requestAddAll", Value=71)]
		requestAddAll = 71,
		[global::ProtoBuf.ProtoEnum(Name=@"search", Value=72)]
		search = 72,
	}
	
	/// <summary>
	/// Two names each for success and failure: SUCCESS 0 and SUCCESS_MSG 3, FAIL 1 and FAIL_2 2. A
	/// check against SUCCESS alone treats 3 as not succeeding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EFriendResultType")]
	public enum EFriendResultType
	{
			
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
		SUCCESS = 0,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
		FAIL = 1,
			
		[global::ProtoBuf.ProtoEnum(Name=@"FAIL_2", Value=2)]
		FAIL_2 = 2,
			
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS_MSG", Value=3)]
		SUCCESS_MSG = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"EFRT_NORAML", Value=5)]
		EFRT_NORAML = 5,
	}
	
}
