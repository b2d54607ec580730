/*
 * Defines the magic item result codes and operation kinds as protobuf enums whose wire numbers
 * equal the C# values.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace MagicService
{
		[global::ProtoBuf.ProtoContract(Name=@"eMagicResultType")]
		public enum eMagicResultType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
			SUCCESS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
			FAIL = 2,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"eMagicType")]
		public enum eMagicType
		{
			/// <summary>
			/// Magic_TAKE is 0, so it is the default of eMagicType and what an unset request kind
			/// reads as. The other operations run from 1 to 5.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_TAKE", Value=0)]
			Magic_TAKE = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Compose", Value=1)]
			Magic_Compose = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Upgrade", Value=2)]
			Magic_Upgrade = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Evolution", Value=3)]
			Magic_Evolution = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Smelt", Value=4)]
			Magic_Smelt = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Magic_Inherit", Value=5)]
			Magic_Inherit = 5,
		}
}
