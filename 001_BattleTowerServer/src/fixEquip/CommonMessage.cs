/*
 * Defines the fixEquip request and reply envelopes. CommonReqMsg names a RequestType and may add
 * an owner id, an equipment id and a nested ExpLevelUpReqParams block. CommonRspMsg echoes the
 * RequestType with a required success flag and optional tip text. Optional strings stay null until
 * set, so they are left off the wire, and their getters return string.Empty instead of null. The
 * nested parameters stay null unless assigned.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;

namespace fixEquip
{
    /// <summary>
    /// reqType is the only required field, so a request always names its type even when every other
    /// member is absent.
    /// </summary>
    [ProtoContract(Name=@"CommonReqMsg")]
    [Serializable]
    public class CommonReqMsg : IExtensible
    {
        public CommonReqMsg() {}
        
        /// <summary>
        /// Written as a varint even when it holds the enum's zero value.
        /// </summary>
        private RequestType _reqType;
        [ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private string _ownerId;
        [ProtoMember(2, IsRequired = false, Name=@"ownerId", DataFormat = DataFormat.Default)]
        public string ownerId
        {
            // An absent owner id reads as string.Empty; ownerIdSpecified tells whether tag 2 was
            // sent.
            get { return _ownerId ?? string.Empty; }
            set { _ownerId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool ownerIdSpecified
        {
            get { return _ownerId != null; }
            // Switching from absent to present stores string.Empty, switching back stores null,
            // and a matching state changes nothing.
            set { if (value == (_ownerId==null)) _ownerId = value ? this.ownerId : (string)null; }
        }
        private bool ShouldSerializeownerId() { return ownerIdSpecified; }
        private void ResetownerId() { ownerIdSpecified = false; }

        private string _equipId;
        [ProtoMember(3, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.Default)]
        public string equipId
        {
            get { return _equipId ?? string.Empty; }
            set { _equipId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool equipIdSpecified
        {
            get { return _equipId != null; }
            set { if (value == (_equipId==null)) _equipId = value ? this.equipId : (string)null; }
        }
        private bool ShouldSerializeequipId() { return equipIdSpecified; }
        private void ResetequipId() { equipIdSpecified = false; }

        /// <summary>
        /// Null by default and marked DefaultValue(null), so tag 4 is omitted unless assigned;
        /// decoding a message without it leaves this null.
        /// </summary>
        private ExpLevelUpReqParams _expLevelUpReqParams = null;
        [ProtoMember(4, IsRequired = false, Name=@"expLevelUpReqParams", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ExpLevelUpReqParams expLevelUpReqParams
        {
            get { return _expLevelUpReqParams; }
            set { _expLevelUpReqParams = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both reqType and isSuccess are required, so a reply always carries the flag even when it is
    /// false; tipMsg is optional.
    /// </summary>
    [ProtoContract(Name=@"CommonRspMsg")]
    [Serializable]
    public class CommonRspMsg : IExtensible
    {
        public CommonRspMsg() {}
        
        private RequestType _reqType;
        [ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private bool _isSuccess;
        [ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private string _tipMsg;
        [ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = DataFormat.Default)]
        public string tipMsg
        {
            // An absent tip reads as string.Empty; use tipMsgSpecified to know whether text was
            // sent.
            get { return _tipMsg ?? string.Empty; }
            set { _tipMsg = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool tipMsgSpecified
        {
            get { return _tipMsg != null; }
            set { if (value == (_tipMsg==null)) _tipMsg = value ? this.tipMsg : (string)null; }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }
        /// <summary>
        /// Holds unknown fields of a decoded reply so they survive re-encoding.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
