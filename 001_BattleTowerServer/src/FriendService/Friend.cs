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
		REQUEST_ADD_MUTI_FRIEND = 18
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
		SUCCESS_MSG = 3
	}
	
}
