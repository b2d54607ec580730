/*
 * Wraps a single required string, cfgId, as a nested protobuf-net message.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyBuffParam")]
    public class BuyBuffParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required and without a presence flag, so it is written whenever the object is
        /// serialized; it stays null until assigned.
        /// </summary>
        private string _cfgId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfgId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cfgId
        {
            get { return _cfgId; }
            set { _cfgId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
