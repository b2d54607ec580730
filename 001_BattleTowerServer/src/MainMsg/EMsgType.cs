/*
 * Lists the main message categories as a protobuf enum. PmdMsg at 0 is the default, and 2 has no
 * member between OtherMsg (1) and GroupCompetitionMsg (3).
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace MainMsg
{
		[global::ProtoBuf.ProtoContract(Name=@"EMsgType")]
		public enum EMsgType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"PmdMsg", Value=0)]
			PmdMsg = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"OtherMsg", Value=1)]
			OtherMsg = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GroupCompetitionMsg", Value=3)]
			GroupCompetitionMsg = 3,
			[global::ProtoBuf.ProtoEnum(Name=@"EMT_PLAYERMAIN_INFO", Value=4)]
			EMT_PLAYERMAIN_INFO = 4,
			[global::ProtoBuf.ProtoEnum(Name=@"EMT_PLAYERMAIN_WJPINFO", Value=5)]
			EMT_PLAYERMAIN_WJPINFO = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"EMT_SYSTEM_STAMP", Value=6)]
			EMT_SYSTEM_STAMP = 6,
		}
}
