/*
 * Defines the main service request kinds and result codes as protobuf enums whose wire numbers
 * equal their C# values. Requests start at GET_MAIN (0), which is the default. Results start at
 * SUCCESS (1), so a default result is 0 and has no name.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace MainService
{
		[global::ProtoBuf.ProtoContract(Name=@"EMainResultType")]
		public enum EMainResultType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
			SUCCESS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"LOW_VIP", Value=2)]
			LOW_VIP = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NOT_ENOUGH_GOLD", Value=3)]
			NOT_ENOUGH_GOLD = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"POWER_LIMIT", Value=4)]
			POWER_LIMIT = 4,
			/// <summary>
			/// Values 5 to 8 add more results. EMRT_ACCEPT and EMRT_BUY_PLAYERPOWER_SUCCESS differ
			/// from SUCCESS (1), so a check that compares only with SUCCESS treats them as other
			/// codes.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"EMRT_ACCEPT", Value=5)]
			EMRT_ACCEPT = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"EMRT_BUY_PLAYERPOWER_SUCCESS", Value=6)]
			EMRT_BUY_PLAYERPOWER_SUCCESS = 6,
			[global::ProtoBuf.ProtoEnum(Name=@"EMRT_FAIL_MAX_EMOTION", Value=7)]
			EMRT_FAIL_MAX_EMOTION = 7,
			[global::ProtoBuf.ProtoEnum(Name=@"EMRT_FAIL_VIROGORPOWER", Value=8)]
			EMRT_FAIL_VIROGORPOWER = 8,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"EMainServiceType")]
		public enum EMainServiceType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"GET_MAIN", Value=0)]
			GET_MAIN = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"BUY_COIN", Value=1)]
			BUY_COIN = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"TO_BUY_POWER", Value=2)]
			TO_BUY_POWER = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"BUY_POWER", Value=3)]
			BUY_POWER = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"CONTINUOUS_BUY_COIN", Value=4)]
			CONTINUOUS_BUY_COIN = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"TO_CONTINUOUS_BUY_COIN", Value=5)]
			TO_CONTINUOUS_BUY_COIN = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GET_POWER_INFO", Value=6)]
			GET_POWER_INFO = 6,
			/// <summary>
			/// Members from 7 on add request kinds whose names echo earlier ones, such as BUY_POWER
			/// (3), EMST_BUY_PLAYERPOWER (8), Main_Service_Buy_Power (13) and SERVICE_BUY_POWER
			/// (15). Each is its own number, so a handler matches only the exact value sent.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"EMST_BUY_ONE_COIN", Value=7)]
			EMST_BUY_ONE_COIN = 7,
			[global::ProtoBuf.ProtoEnum(Name=@"EMST_BUY_PLAYERPOWER", Value=8)]
			EMST_BUY_PLAYERPOWER = 8,
			[global::ProtoBuf.ProtoEnum(Name=@"EMST_BUY_PLAYERPOWER_SUCESS_USEPOWER", Value=9)]
			EMST_BUY_PLAYERPOWER_SUCESS_USEPOWER = 9,
			[global::ProtoBuf.ProtoEnum(Name=@"EMST_CONTINUOUS_BUY_COIN", Value=10)]
			EMST_CONTINUOUS_BUY_COIN = 10,
			[global::ProtoBuf.ProtoEnum(Name=@"EMST_CONTINUOUS_COIN_CLOSE_VIEW", Value=11)]
			EMST_CONTINUOUS_COIN_CLOSE_VIEW = 11,
			[global::ProtoBuf.ProtoEnum(Name=@"EMainServiceType_PowerDetail", Value=12)]
			EMainServiceType_PowerDetail = 12,
			[global::ProtoBuf.ProtoEnum(Name=@"Main_Service_Buy_Power", Value=13)]
			Main_Service_Buy_Power = 13,
			[global::ProtoBuf.ProtoEnum(Name=@"Main_Service_Replenish_Power", Value=14)]
			Main_Service_Replenish_Power = 14,
			[global::ProtoBuf.ProtoEnum(Name=@"SERVICE_BUY_POWER", Value=15)]
			SERVICE_BUY_POWER = 15,
		}
}
