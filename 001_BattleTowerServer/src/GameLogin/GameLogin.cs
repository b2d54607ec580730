/*
 * Lists the login step a request asks for and the outcome code the login handling reports. Both
 * are protobuf enums whose ProtoEnum Value equals the C# value.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GameLogin
{
		[global::ProtoBuf.ProtoContract(Name=@"eGameLoginType")]
		public enum eGameLoginType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"GAME_LOGIN", Value=1)]
			GAME_LOGIN = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"LOAD_MAINCITY", Value=2)]
			LOAD_MAINCITY = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"CREATE_ROLE", Value=3)]
			CREATE_ROLE = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"repeat", Value=4)]
			repeat = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"GAME_SERVER", Value=5)]
			GAME_SERVER = 5,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"eLoginResultType")]
		public enum eLoginResultType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
			SUCCESS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
			FAIL = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NO_ROLE", Value=3)]
			NO_ROLE = 3,
			
			/// <summary>
			/// RepeatSUCCESS (4) is a separate code from SUCCESS (1), so a check that compares only
			/// with SUCCESS treats 4 as a different result.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"RepeatSUCCESS", Value=4)]
			RepeatSUCCESS = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ServerMainTain", Value=5)]
			ServerMainTain = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_RESULT_EMPTY_USER", Value=6)]
			LOGIN_RESULT_EMPTY_USER = 6,
			[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_RESULT_ENTER_SUCCESS", Value=7)]
			LOGIN_RESULT_ENTER_SUCCESS = 7,
			[global::ProtoBuf.ProtoEnum(Name=@"LOGIN_RESULT_FAILED", Value=8)]
			LOGIN_RESULT_FAILED = 8,
			/// <summary>
			/// Values jump from 8 to 10, so 9 has no member. Neither enum names 0, so default
			/// values are unnamed.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"RELOGIN_SYNC_RECEIVE", Value=10)]
			RELOGIN_SYNC_RECEIVE = 10,
		}
}
