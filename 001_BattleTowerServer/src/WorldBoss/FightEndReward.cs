/*
 * Reports two required long values, totalHarm and curHarm, and a repeated list of
 * RandomBoss.ItemInfo entries taken from that namespace; the list is read-only and filled in
 * place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightEndReward")]
    public class FightEndReward : global::ProtoBuf.IExtensible
    {
        private long _totalHarm;
        private long _curHarm;
        private readonly global::System.Collections.Generic.List<RandomBoss.ItemInfo> _itemList = new global::System.Collections.Generic.List<RandomBoss.ItemInfo>();
        /// <summary>
        /// Both longs are required, so a zero is still written; the class enforces no relation
        /// between curHarm and totalHarm.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"totalHarm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long totalHarm
        {
            get { return _totalHarm; }
            set { _totalHarm = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"curHarm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curHarm
        {
            get { return _curHarm; }
            set { _curHarm = value; }
        }
        /// <summary>
        /// The list may be empty, and then nothing is written for field 3; deserialization appends
        /// to this same list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RandomBoss.ItemInfo> itemList
        {
            get { return _itemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
