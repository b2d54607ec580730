/*
 * Carries no fields of its own; protobuf-net keeps any unknown fields read from the wire in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace FightGrowth
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="EmptyMessage")]
	public class EmptyMessage : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
