/*
 * Carries a repeated list of tagPrivilege key/value entries as a protobuf-net message; the list is
 * created once and never replaced, so deserialization and callers add into the same instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Vip
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgVipResponse")]
    public class MsgVipResponse : global::ProtoBuf.IExtensible
    {
    	/// <summary>
    	/// Being a list, it can hold several entries with the same key, and an empty list writes
    	/// nothing to the wire.
    	/// </summary>
    	private readonly global::System.Collections.Generic.List<tagPrivilege> _privilege = new global::System.Collections.Generic.List<tagPrivilege>();
    	[global::ProtoBuf.ProtoMember(1, Name=@"privilege", DataFormat = global::ProtoBuf.DataFormat.Default)]
    	public global::System.Collections.Generic.List<tagPrivilege> privilege
    	{
    		get { return _privilege; }
    	}
  
    	private global::ProtoBuf.IExtension extensionObject;
    	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
