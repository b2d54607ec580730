using ProtoBuf;
using ProtoBuf.Meta;
namespace GroupCopyAdmin
{
		/// <summary>
		/// Numbers 1 to 5 are fixed on the wire; reuse of a removed value would be misread by older
		/// peers.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"RequestType")]
		public enum RequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"OPEN_COPY", Value=1)]
			OPEN_COPY = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"RESET_COPY", Value=2)]
			RESET_COPY = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GET_APPLY_REWARD_INFO", Value=3)]
			GET_APPLY_REWARD_INFO = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"GET_CHATER_DAMAGE", Value=4)]
			GET_CHATER_DAMAGE = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"CHOSE_DIST_ROLE", Value=5)]
			CHOSE_DIST_ROLE = 5,
			[global::ProtoBuf.ProtoEnum(Name=@"DistReward", Value=8)]
			DistReward = 8,
			[global::ProtoBuf.ProtoEnum(Name=@"Open", Value=9)]
			Open = 9,
		}
}
