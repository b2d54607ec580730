/*
 * Protobuf-net contracts for a charge-service response and the product configuration records it
 * carries. ChargeServiceCommonRspMsg holds a request type, a success flag, an optional tip text, a
 * repeated list of ChargeCfgData and an iOSPayment integer. ChargeCfgData is a flat record of
 * twenty required fields, mostly strings and integers. Every record in the list is serialized as
 * an embedded message under the parent's tag 4. As in the other contracts, tag numbers define the
 * wire format, and unknown tags are kept in each object's extension object.
 */
using System;
using chargeProto;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace chargeProto
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeServiceCommonRspMsg")]
    public class ChargeServiceCommonRspMsg : global::ProtoBuf.IExtensible
    {
        public ChargeServiceCommonRspMsg() {}
        
        private RequestType _reqType;
        /// <summary>
        /// Uses the same RequestType enum, written as a varint, as the charge verification
        /// messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private bool _isSuccess;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private string _tipMsg;
        /// <summary>
        /// Optional, with the same null-means-unset handling as tipMsg in ApplePayVerifyRspMsg, but
        /// under tag 3 here. A fresh message leaves it out, and the getter still returns "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
                // Assigning true while unset stores "". Assigning false while set clears it to
                // null. Assigning the state it already has does nothing.
                if (value == (_tipMsg == null))
                    _tipMsg = value ? this.tipMsg : null;
            }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }
      
        /// <summary>
        /// Each ChargeCfgData is written as its own tag-4 entry. For example, three configs produce
        /// three length-delimited tag-4 records, and reading them back appends three items in the
        /// same order to this readonly list. An empty list writes no tag 4 at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChargeCfgData> _allChargeCfgs = new global::System.Collections.Generic.List<ChargeCfgData>();
        [global::ProtoBuf.ProtoMember(4, Name=@"allChargeCfgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChargeCfgData> allChargeCfgs
        {
            get { return _allChargeCfgs; }
        }
      
        private int _iOSPayment;
        /// <summary>
        /// Required, so it is written even when 0. A reader always gets an explicit value, never an
        /// absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"iOSPayment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iOSPayment
        {
            get { return _iOSPayment; }
            set { _iOSPayment = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All twenty fields are IsRequired, so every one is written, and the int fields appear even at
    /// zero. String fields have no "" fallback, unlike tipMsg, so unset strings stay null in
    /// memory.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeCfgData")]
    public class ChargeCfgData : global::ProtoBuf.IExtensible
    {
        public ChargeCfgData() {}
        
        private string _key;
        /// <summary>
        /// key and id are separate string fields under tags 1 and 2. Nothing in this class relates
        /// them to each other or requires them to be unique across the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _chargeType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chargeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chargeType
        {
            get { return _chargeType; }
            set { _chargeType = value; }
        }
        private int _slotWithCard;
        /// <summary>
        /// slotWithCard and slotWithoutCard are independent ints under tags 4 and 5. No relation
        /// between them is enforced here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"slotWithCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotWithCard
        {
            get { return _slotWithCard; }
            set { _slotWithCard = value; }
        }
        private int _slotWithoutCard;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"slotWithoutCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slotWithoutCard
        {
            get { return _slotWithoutCard; }
            set { _slotWithoutCard = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _title;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _productName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"productName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productName
        {
            get { return _productName; }
            set { _productName = value; }
        }
        private string _desc;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private string _productDesc;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"productDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productDesc
        {
            get { return _productDesc; }
            set { _productDesc = value; }
        }
        private int _recommend;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"recommend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recommend
        {
            get { return _recommend; }
            set { _recommend = value; }
        }
        private int _goldCount;
        /// <summary>
        /// The int amounts goldCount, vipExp, moneyCount, extraGive, giveCount and daysDraw are
        /// plain TwosComplement varints. No range check happens here, so a negative value is
        /// serialized as given, using ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"goldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldCount
        {
            get { return _goldCount; }
            set { _goldCount = value; }
        }
        private int _vipExp;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"vipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vipExp
        {
            get { return _vipExp; }
            set { _vipExp = value; }
        }
        private int _moneyCount;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"moneyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moneyCount
        {
            get { return _moneyCount; }
            set { _moneyCount = value; }
        }
        private int _extraGive;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"extraGive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int extraGive
        {
            get { return _extraGive; }
            set { _extraGive = value; }
        }
        private int _giveCount;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"giveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giveCount
        {
            get { return _giveCount; }
            set { _giveCount = value; }
        }
        private int _daysDraw;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"daysDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int daysDraw
        {
            get { return _daysDraw; }
            set { _daysDraw = value; }
        }
        private string _extraGift;
        /// <summary>
        /// extraGift is free text under tag 18. Any structure inside the string is up to the code
        /// that produces and reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"extraGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string extraGift
        {
            get { return _extraGift; }
            set { _extraGift = value; }
        }
        private int _channelItemId;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"channelItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int channelItemId
        {
            get { return _channelItemId; }
            set { _channelItemId = value; }
        }
        private string _displayMoney;
        /// <summary>
        /// displayMoney is a string field separate from the int moneyCount. The serializer keeps
        /// the two independent and never derives one from the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"displayMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string displayMoney
        {
            get { return _displayMoney; }
            set { _displayMoney = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
