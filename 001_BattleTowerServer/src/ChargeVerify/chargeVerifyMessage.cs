/*
 * Protobuf-net message contracts for charge verification. A request carries a request type and an
 * optional message holding receipt text. A response carries the same request type plus three
 * optional parts: an order-id result, a verification result (success flag, optional tip text and a
 * list of order ids), and a BeiJingTime string. Nested messages that are not set stay null and are
 * not written. Each class holds data only: the wire format is decided by the ProtoMember tag
 * numbers. Fields with tags a class does not declare are kept in its extension object, so they
 * survive a read followed by a rewrite.
 */
using System;
using chargeProto;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace ChargeVerify
{

    /// <summary>
    /// Holds one order id. It is carried as tag 2 inside ChargeVerifyRspMsg.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GenerateOrderIdRspMsg")]
    public class GenerateOrderIdRspMsg : global::ProtoBuf.IExtensible
    {
        public GenerateOrderIdRspMsg() {}
        
        private string _orderId;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it holds its default.
        /// Tag 1, not the property name, identifies it on the wire, so renaming the property keeps
        /// compatibility but renumbering it does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It stores
        /// fields that arrive with tag numbers this class does not declare, so they are written out
        /// again on reserialization. Every class in these files repeats this pattern.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplePayVerifyReqMsg")]
    public class ApplePayVerifyReqMsg : global::ProtoBuf.IExtensible
    {
        public ApplePayVerifyReqMsg() {}
        
        /// <summary>
        /// Written as a length-delimited UTF-8 protobuf string under tag 1.
        /// </summary>
        private string _receiptData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"receiptData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string receiptData
        {
            get { return _receiptData; }
            set { _receiptData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplePayVerifyRspMsg")]
    public class ApplePayVerifyRspMsg : global::ProtoBuf.IExtensible
    {
        public ApplePayVerifyRspMsg() {}
        
        private bool _isSuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        /// <summary>
        /// A null backing field means "not set". The getter turns null into "", so readers never
        /// see null, and tipMsgSpecified tells an unset tip apart from an empty one.
        /// </summary>
        private string _tipMsg;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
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
            set
            {
                // The setter acts only when the requested state differs from the current one. On a
                // fresh message, tipMsgSpecified = true stores "" (through the getter), so an
                // empty tip gets written. With a tip of "abc", assigning false sets it back to
                // null. Assigning true to an already set tip changes nothing.
                if (value == (_tipMsg == null))
                    _tipMsg = value ? this.tipMsg : null;
            }
        }
        /// <summary>
        /// protobuf-net and System.ComponentModel find ShouldSerialize/Reset members by name, so an
        /// unset tip is left out of the output and a reset returns it to null.
        /// </summary>
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }
      
        /// <summary>
        /// The list is readonly and has no setter, so deserialization appends items to this same
        /// instance and callers change it with Add or Clear rather than by assignment. It is a
        /// repeated field, so an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _orderIdList = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name=@"orderIdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> orderIdList
        {
            get { return _orderIdList; }
        }
      
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// There is no code here that links a reqType value to whether applePayReqMsg is present. Both
    /// are set independently.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeVerifyReqMsg")]
    public class ChargeVerifyReqMsg : global::ProtoBuf.IExtensible
    {
        public ChargeVerifyReqMsg() {}
        
        private RequestType _reqType;
        /// <summary>
        /// TwosComplement writes the enum's underlying integer as a plain varint. A negative value
        /// would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private ApplePayVerifyReqMsg _applePayReqMsg;
        /// <summary>
        /// When this is null the field is not written, and a reader that gets no tag 2 leaves it
        /// null. Check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applePayReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ApplePayVerifyReqMsg applePayReqMsg
        {
            get { return _applePayReqMsg; }
            set { _applePayReqMsg = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeVerifyRspMsg")]
    public class ChargeVerifyRspMsg : global::ProtoBuf.IExtensible
    {
        public ChargeVerifyRspMsg() {}
        
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        /// <summary>
        /// Optional like applePayRspMsg. Either one, both or neither can be set.
        /// </summary>
        private GenerateOrderIdRspMsg _generateOrderRsp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"generateOrderRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GenerateOrderIdRspMsg generateOrderRsp
        {
            get { return _generateOrderRsp; }
            set { _generateOrderRsp = value; }
        }
        private ApplePayVerifyRspMsg _applePayRspMsg;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"applePayRspMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ApplePayVerifyRspMsg applePayRspMsg
        {
            get { return _applePayRspMsg; }
            set { _applePayRspMsg = value; }
        }
        /// <summary>
        /// Follows the same optional-string pattern as tipMsg under tag 4. The getter returns ""
        /// when unset, and BeiJingTimeSpecified reports whether a value was actually assigned.
        /// </summary>
        private string _BeiJingTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"BeiJingTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BeiJingTime
        {
            get { return _BeiJingTime ?? ""; }
            set { _BeiJingTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool BeiJingTimeSpecified
        {
            get { return _BeiJingTime != null; }
            set
            {
                if (value == (_BeiJingTime == null))
                    _BeiJingTime = value ? this.BeiJingTime : null;
            }
        }
        private bool ShouldSerializeBeiJingTime() { return BeiJingTimeSpecified; }
        private void ResetBeiJingTime() { BeiJingTimeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
