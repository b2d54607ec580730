/*
 * Names the one GM message kind, GM_COMMAND, which is 0 and so the default.
 */
using ProtoBuf;
using ProtoBuf.Meta;
namespace GMService
{
		[global::ProtoBuf.ProtoContract(Name=@"eGMType")]
		public enum eGMType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"GM_COMMAND", Value=0)]
			GM_COMMAND = 0,
		}
}
