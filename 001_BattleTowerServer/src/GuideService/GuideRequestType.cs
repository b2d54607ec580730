/*
 * Defines the two guide request kinds, 1 and 2. The default, 0, has no name.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GuideService
{
		[global::ProtoBuf.ProtoContract(Name=@"GuideRequestType")]
		public enum GuideRequestType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"changeState", Value=1)]
			changeState = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"SyncGuide", Value=2)]
			SyncGuide = 2,
		}
}
