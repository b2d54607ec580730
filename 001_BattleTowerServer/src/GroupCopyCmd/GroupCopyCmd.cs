/*
 * Defines two protobuf enums for group copies: the status of a copy map and the kind of command
 * request. For every member the ProtoEnum Value equals the C# value, so both ends of the wire use
 * the same numbers.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GroupCopyCmd
{
		[global::ProtoBuf.ProtoContract(Name=@"GroupCopyMapStatus")]
		public enum GroupCopyMapStatus
		{
			/// <summary>
			/// LOCKING is 0, so an unset or default GroupCopyMapStatus reads as LOCKING, not as an
			/// unnamed value.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"LOCKING", Value=0)]
			LOCKING = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NOTSTART", Value=1)]
			NOTSTART = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ONGOING", Value=2)]
			ONGOING = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FINISH", Value=3)]
			FINISH = 3,
			/// <summary>
			/// Members 4 to 7 form a second set of status names whose values differ from 0 to 3.
			/// Code testing for a locked map must handle LOCKING (0), GroupCopyMapStatusLock (5) or
			/// both.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"GroupCopyMapStatusAllFinish", Value=4)]
			GroupCopyMapStatusAllFinish = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"GroupCopyMapStatusLock", Value=5)]
			GroupCopyMapStatusLock = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"GroupCopyMapStatusOpen", Value=6)]
			GroupCopyMapStatusOpen = 6,
			[global::ProtoBuf.ProtoEnum(Name=@"GroupCopyMapStatusStart", Value=7)]
			GroupCopyMapStatusStart = 7,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"GroupCopyReqType")]
		public enum GroupCopyReqType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"GET_INFO", Value=1)]
			GET_INFO = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GET_DROP_APPLY_INFO", Value=2)]
			GET_DROP_APPLY_INFO = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"BUFF_DONATE", Value=3)]
			BUFF_DONATE = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GET_GROUP_HURT_RANK", Value=4)]
			GET_GROUP_HURT_RANK = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"APPLY_SERVER_RANK", Value=5)]
			APPLY_SERVER_RANK = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"APPLY_WAR_PRICE", Value=6)]
			APPLY_WAR_PRICE = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"CANCEL_APPLY_ITEM", Value=7)]
			CANCEL_APPLY_ITEM = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GET_DIST_REWARD_LOG", Value=8)]
			GET_DIST_REWARD_LOG = 8,
			[global::ProtoBuf.ProtoEnum(Name=@"Award", Value=9)]
			Award = 9,
			/// <summary>
			/// Values skip 10, 11 and 13, and GET_INFO starts at 1, so 0 has no name.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"GROUP_COPY_REQ_DAMAGE_RANKS", Value=12)]
			GROUP_COPY_REQ_DAMAGE_RANKS = 12,
			[global::ProtoBuf.ProtoEnum(Name=@"ReqTypeApplyItem", Value=14)]
			ReqTypeApplyItem = 14,
		}
}
