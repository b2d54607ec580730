/*
 * Defines the request and reply messages for a battle position call, serialized with protobuf-net.
 * A request carries a request type, a position type, a record key and a list of hero placements.
 * The reply echoes the request type and reports the outcome as a single success flag. Each message
 * keeps any fields it does not recognise in its own extension object, so they survive being read
 * and written again.
 */
namespace BattleCommon {

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleCommonReqMsg")]
    public class BattleCommonReqMsg : global::ProtoBuf.IExtensible
    {
        private RequestType _reqType;
        /// <summary>
        /// IsRequired makes protobuf-net write reqType even when it holds the enum's zero value.
        /// TwosComplement encodes it as a plain varint, so a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }

        private eBattlePositionType _positionType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"positionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eBattlePositionType positionType
        {
            get { return _positionType; }
            set { _positionType = value; }
        }

        private string _recordkey;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"recordkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string recordkey
        {
            get { return _recordkey; }
            set { _recordkey = value; }
        }

        /// <summary>
        /// The list has no setter, so deserializing appends into this same instance. An empty list
        /// puts nothing on the wire, and duplicate placements are kept in the order sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHeroPosition> _battleHeroPosition = new global::System.Collections.Generic.List<BattleHeroPosition>();
        [global::ProtoBuf.ProtoMember(4, Name = @"battleHeroPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHeroPosition> battleHeroPosition
        {
            get { return _battleHeroPosition; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The store for unrecognised fields is only created when createIfMissing is true.
        /// Otherwise the method returns null if nothing has been stored yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleCommonRspMsg")]
    public class BattleCommonRspMsg : global::ProtoBuf.IExtensible
    {
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }

        private bool _isSuccess;
        /// <summary>
        /// Because isSuccess is required, false is written explicitly rather than being left off as
        /// a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
