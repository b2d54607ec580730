/*
 * Protobuf-net message listing friend ID strings at tag 1 and a required int type at tag 2, with
 * unknown fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"InvitedFriends")]
    public class InvitedFriends : global::ProtoBuf.IExtensible
    {
        private int _type;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Never null, and an empty list writes nothing for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _friendID = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name = @"friendID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> friendID
        {
            get { return _friendID; }
        }

        /// <summary>
        /// Required, so type is written even when 0. Negative values take ten bytes under
        /// TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
