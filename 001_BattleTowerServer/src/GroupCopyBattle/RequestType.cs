/*
 * Defines the battle request kinds for group copies: values 1 to 3, then 5 and 6. Neither 4 nor 0,
 * the default, is named.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GroupCopyBattle
{
		[global::ProtoBuf.ProtoContract(Name=@"RequestType")]
		public enum RequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"FIGHT_BEGIN", Value=1)]
			FIGHT_BEGIN = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FIGHT_END", Value=2)]
			FIGHT_END = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ENTER_APPLY", Value=3)]
			ENTER_APPLY = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"SetResult", Value=5)]
			SetResult = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"eOpenUI", Value=6)]
			eOpenUI = 6,
		}
}
