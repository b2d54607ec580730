/*
 * Protobuf-net message pairing an item ID with a count, both required ints; it is the element type
 * of BattleRewardInfo.items.
 */
using System;
using ProtoBuf;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemInfo")]
    public class ItemInfo : global::ProtoBuf.IExtensible
    {
        private int _itemID;
        private int _count;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Both fields are required and non-nullable, so they are always written. An instance built
        /// without setting them sends itemID 0 and count 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
