/*
 * Protobuf-net message holding two required ints, curCount and maxCount, carried inside
 * RandomBossPushMsg.battleCount.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RandomBossSynBattleCount")]
    public class RandomBossSynBattleCount : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Plain ints with no presence tracking: both are always serialized, and 0 cannot be told
        /// apart from a value that was never set.
        /// </summary>
        private int _curCount;
        private int _maxCount;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"curCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curCount
        {
            get { return _curCount; }
            set { _curCount = value; }
        }
        /// <summary>
        /// TwosComplement varint: non-negative values up to 127 fit in one byte, while negatives
        /// take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxCount
        {
            get { return _maxCount; }
            set { _maxCount = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
