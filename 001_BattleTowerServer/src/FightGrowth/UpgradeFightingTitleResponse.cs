/*
 * Reply to a fighting title upgrade as a protobuf-net message: a required success flag and a
 * required tips string. Callers can also read it through the IUpgradeFightingTitleResponse
 * interface rather than this concrete type.
 */
using System;
using ProtoBuf;

namespace FightGrowth
{
	[global::System.Serializable, ProtoContract(Name="UpgradeFightingTitleResponse")]
	public class UpgradeFightingTitleResponse : IExtensible, IUpgradeFightingTitleResponse
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="success", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool success { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="tips", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string tips { get; set; }

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
