/*
 * Defines a protobuf-net message that pairs a request type and a result type with an optional tip
 * text. The reqType and resultType fields are marked required, while the tip is written only when
 * it has been set. The tip getter turns null into "", so the tipMsgSpecified flag, together with
 * the private ShouldSerializetipMsg and ResettipMsg pair, is what lets protobuf-net tell an unset
 * tip from an empty one.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace GiftCode
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseGiftCodeRspMsg")]
    public class UseGiftCodeRspMsg : global::ProtoBuf.IExtensible
    {
        public UseGiftCodeRspMsg() {}
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private ResultType _resultType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResultType resultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }
        private string _tipMsg;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tipMsg
        {
            get { return _tipMsg ?? ""; }
            set { _tipMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipMsgSpecified
        {
            get { return _tipMsg != null; }
            // Setting true on an unset tip stores "" through the getter, and setting false stores
            // null. Setting the state the field is already in changes nothing, so an existing tip
            // text survives a true assignment.
            set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : null; }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021
