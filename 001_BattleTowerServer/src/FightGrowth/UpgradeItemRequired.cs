/*
 * One item cost for an upgrade, as a config id and a count.
 */
using System;
using ProtoBuf;

namespace FightGrowth
{
	[global::System.Serializable, ProtoContract(Name="UpgradeItemRequired")]
	public class UpgradeItemRequired : IExtensible, IUpgradeItemRequired
	{
		/// <summary>
		/// FixedSize writes each uint as a 4-byte value instead of a varint, so the peer's schema
		/// must declare these fields as fixed32.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="itemCfgId", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public uint itemCfgId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="itemCount", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public uint itemCount { get; set; }

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
