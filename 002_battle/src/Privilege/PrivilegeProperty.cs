using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Privilege
{
    /// <summary>
    /// The privileges of one category (arena, store, ...) that the server grants the player now.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivilegeProperty")]
    public class PrivilegeProperty : global::ProtoBuf.IExtensible
    {
        private readonly List<PrivilegeValue> _kv = new List<PrivilegeValue>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name=@"kv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PrivilegeValue> kv
        {
            get { return _kv; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
