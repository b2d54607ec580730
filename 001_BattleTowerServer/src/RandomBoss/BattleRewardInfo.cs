/*
 * Protobuf-net message holding a repeated list of ItemInfo rewards at tag 1, with an extension
 * object that keeps unknown fields across a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace RandomBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleRewardInfo")]
    public class BattleRewardInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Getter-only and initialised here, so it is never null. Merging data into an existing
        /// instance appends to this list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemInfo> _items = new global::System.Collections.Generic.List<ItemInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemInfo> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
