/*
 * Defines the inlay request kinds and the inlay result as protobuf enums.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace Inlay
{
		[global::ProtoBuf.ProtoContract(Name=@"EInlayType")]
		public enum EInlayType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Inlay_One", Value=1)]
			Inlay_One = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"Inlay_All", Value=2)]
			Inlay_All = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"XieXia_All", Value=3)]
			XieXia_All = 3,
		}
	
		[global::ProtoBuf.ProtoContract(Name=@"InlayResult")]
		public enum InlayResult
		{
			/// <summary>
			/// Success is 0 here, so an unset or default InlayResult reads as InlaySuccess. A
			/// failure has to be set explicitly as 1.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"InlaySuccess", Value=0)]
			InlaySuccess = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"InlayFailed", Value=1)]
			InlayFailed = 1,
		}
}
