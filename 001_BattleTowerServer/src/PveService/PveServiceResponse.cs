/*
 * Protocol-buffer message, serialized with protobuf-net, that carries a repeated list of
 * PveActivity entries under tag 1. It also has a slot for unknown fields, so they survive a read
 * followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PveService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PveServiceResponse")]
    public class PveServiceResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and never null. Deserializing appends into this same list, and an empty list
        /// puts nothing on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PveActivity> _pveActivityList = new global::System.Collections.Generic.List<PveActivity>();
        [global::ProtoBuf.ProtoMember(1, Name = @"pveActivityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PveActivity> pveActivityList
        {
            get { return _pveActivityList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
