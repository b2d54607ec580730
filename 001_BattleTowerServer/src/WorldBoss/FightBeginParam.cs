/*
 * Holds two repeated fields, heroIds strings and heroPositions ints, for protobuf-net. The class
 * does not require them to have equal length, so any pairing by index depends on the code that
 * fills and reads them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightBeginParam")]
    public class FightBeginParam : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<string> _heroIds = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> heroIds
        {
            get { return _heroIds; }
        }
  
        /// <summary>
        /// Varint encoded, so a negative position takes ten bytes; it is written unpacked, with one
        /// tag per element.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _heroPositions = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"heroPositions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> heroPositions
        {
            get { return _heroPositions; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
