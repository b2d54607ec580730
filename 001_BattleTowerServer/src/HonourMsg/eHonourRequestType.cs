/*
 * Lists the request kinds of the honour feature, from entering and viewing rules, rewards and
 * ranks to matching and fight handling. Each protobuf value equals its C# value.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace HonourMsg
{
		[global::ProtoBuf.ProtoContract(Name=@"eHonourRequestType")]
		public enum eHonourRequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"EnterHonour", Value=1)]
			EnterHonour = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ViewHonourRule", Value=2)]
			ViewHonourRule = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ViewHonourReward", Value=3)]
			ViewHonourReward = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ViewHonourRank", Value=4)]
			ViewHonourRank = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"ViewHonourFriendRank", Value=5)]
			ViewHonourFriendRank = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HonourMatch", Value=6)]
			HonourMatch = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HonourArray", Value=7)]
			HonourArray = 7,
			
			/// <summary>
			/// CancelMatch (8) is its own request value, separate from HonourMatch (6).
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"CancelMatch", Value=8)]
			CancelMatch = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HonourPeakFightFinish", Value=9)]
			HonourPeakFightFinish = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HonourPrepare", Value=10)]
			HonourPrepare = 10,
			/// <summary>
			/// Team jumps to 12, so 11 has no member, and neither does 0, the default.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"Team", Value=12)]
			Team = 12,
		}
}
