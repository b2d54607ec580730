using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Privilege
{
    /// <summary>
    /// The privileges of one category (arena, store, ...) that the server grants the player now.
    /// </summary>
    public partial class PrivilegeProperty
    {
        private readonly List<PrivilegeValue> _kv = new List<PrivilegeValue>();

        [global::ProtoBuf.ProtoMember(1, Name=@"kv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PrivilegeValue> kv
        {
            get { return _kv; }
        }
    }
}
