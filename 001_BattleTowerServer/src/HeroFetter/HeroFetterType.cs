/*
 * Lists three fetter kinds as values 1 to 3. The member HeroFetter shares its namespace's name, so
 * qualify it as HeroFetterType.HeroFetter.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace HeroFetter
{
		[global::ProtoBuf.ProtoContract(Name=@"HeroFetterType")]
		public enum HeroFetterType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"MagicFetter", Value=1)]
			MagicFetter = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FixEquipFetter", Value=2)]
			FixEquipFetter = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"HeroFetter", Value=3)]
			HeroFetter = 3,
		}
}
