/*
 * Declares the protobuf-net message for the privilege push: nine optional sub-messages, one per
 * category, each a PrivilegeProperty read under its own wire tag, 1 to 9. Reading fills only the
 * tags present in the bytes and leaves the rest null, which is how a caller can tell an absent
 * category from a sent one. Fields with tags this class does not declare are kept in the extension
 * object, so they are written back out if the message is serialized again.
 */
using System;
using ProtoBuf;

namespace Privilege
{
    /// <summary>
    /// The SYS_PRIVILEGE push: the player's privileges by category. A category left out of a push
    /// keeps what the client had.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllPrivilege")]
    public class AllPrivilege : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every category starts null. protobuf-net writes no field for a null reference, and
        /// DefaultValue(null) marks null as the default, so a serialize and read round trip keeps
        /// an absent category absent rather than turning it into an empty one.
        /// </summary>
        private PrivilegeProperty _arena = null;
        private PrivilegeProperty _peakArena = null;
        private PrivilegeProperty _pve = null;
        private PrivilegeProperty _group = null;
        private PrivilegeProperty _store = null;
        private PrivilegeProperty _copy = null;
        private PrivilegeProperty _hero = null;
        private PrivilegeProperty _login = null;
        private PrivilegeProperty _general = null;
        /// <summary>
        /// protobuf-net fills this lazily to hold fields whose tags are not declared here. It stays
        /// null while every field read is one of the nine known tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The number in ProtoMember is the wire tag shared with the sender. Tags 1 to 9 must keep
        /// their categories, and a new category needs an unused tag; otherwise old and new messages
        /// would read each other's fields into the wrong property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"arena", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty arena
        {
            get { return _arena; }
            set { _arena = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"peakArena", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty peakArena
        {
            get { return _peakArena; }
            set { _peakArena = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty pve
        {
            get { return _pve; }
            set { _pve = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty group
        {
            get { return _group; }
            set { _group = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty store
        {
            get { return _store; }
            set { _store = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"copy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty copy
        {
            get { return _copy; }
            set { _copy = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty hero
        {
            get { return _hero; }
            set { _hero = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"login", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty login
        {
            get { return _login; }
            set { _login = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"general", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrivilegeProperty general
        {
            get { return _general; }
            set { _general = value; }
        }

        /// <summary>
        /// protobuf-net calls this while reading, asking to create storage when it meets an unknown
        /// tag, and while writing, to emit the kept fields again. Extensible.GetExtensionObject
        /// allocates into the ref field only when asked to create, so messages without unknown
        /// fields carry no extra object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
