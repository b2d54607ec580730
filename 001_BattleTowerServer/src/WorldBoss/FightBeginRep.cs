/*
 * Carries two required strings, bossArmy and selfArmy, as a protobuf-net message; the class treats
 * them as plain text and does not parse them.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightBeginRep")]
    public class FightBeginRep : global::ProtoBuf.IExtensible
    {
        private string _bossArmy;
        private string _selfArmy;
        /// <summary>
        /// Both fields are required and have no presence flag; each starts null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bossArmy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bossArmy
        {
            get { return _bossArmy; }
            set { _bossArmy = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"selfArmy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string selfArmy
        {
            get { return _selfArmy; }
            set { _selfArmy = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
