/*
 * Defines the protobuf-net message for a store reply: request and result enums, a result string,
 * optional store and cost numbers, a probability enum, an optional commodity, and repeated store
 * and reward entries. Each optional scalar sits in a nullable field so that "never set" differs
 * from "set to the default". The getter maps null to a fixed default, the matching Specified flag
 * shows whether a value is present, and ShouldSerialize ties that flag to what protobuf-net
 * writes. The lists are created once and have no setter, so callers and the deserializer add to
 * them in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Store
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"StoreResponse")]
    public partial class StoreResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means absent; any assigned value, even BuyCommodity, counts as present and is
        /// written.
        /// </summary>
        private global::Store.eStoreRequestType? _requestType;
        private global::Store.eStoreResultType? _reslutType;
        private string _reslutValue;
        /// <summary>
        /// Readonly and never null; the store property returns this same instance, so entries are
        /// appended and the list is never swapped out.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::Store.tagStore> _store = new global::System.Collections.Generic.List<global::Store.tagStore>();
        private readonly global::System.Collections.Generic.List<global::Store.tagReward> _rewards = new global::System.Collections.Generic.List<global::Store.tagReward>();
        private global::Store.tagCommodity _commodity;
        private int? _storeType;
        private global::Store.eProbType? _probType;
        private int? _costType;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The getter falls back to BuyCommodity when nothing was set, so the getter alone cannot
        /// tell an unset request from an explicit BuyCommodity; use requestTypeSpecified for that.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::Store.eStoreRequestType requestType
        {
            get { return _requestType ?? eStoreRequestType.BuyCommodity; }
            set { _requestType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool requestTypeSpecified
        {
            get { return _requestType != null; }
            // Acts only when the flag flips. Setting true on an unset field stores the current
            // getter value, BuyCommodity, so it will now be serialized. Setting false on a set
            // field clears it to null. Setting true when already set keeps the existing value.
            set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (global::Store.eStoreRequestType?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize* and Reset* by naming convention, so this field is
        /// written only once it has been set, and Reset* makes it absent again.
        /// </summary>
        private bool ShouldSerializerequestType() { return requestTypeSpecified; }
        private void ResetrequestType() { requestTypeSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reslutType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::Store.eStoreResultType reslutType
        {
            // An unset result reads as SUCCESS, so a reply that never filled this in looks
            // successful through the getter.
            get { return _reslutType ?? eStoreResultType.SUCCESS; }
            set { _reslutType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool reslutTypeSpecified
        {
            get { return _reslutType != null; }
            set { if (value == (_reslutType == null)) _reslutType = value ? this.reslutType : (global::Store.eStoreResultType?)null; }
        }
        private bool ShouldSerializereslutType() { return reslutTypeSpecified; }
        private void ResetreslutType() { reslutTypeSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reslutValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reslutValue
        {
            // Absent reads as an empty string; assigning null makes it absent again, while
            // assigning "" still counts as specified and is written.
            get { return _reslutValue ?? ""; }
            set { _reslutValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool reslutValueSpecified
        {
            get { return _reslutValue != null; }
            set { if (value == (_reslutValue == null)) _reslutValue = value ? this.reslutValue : (string)null; }
        }
        private bool ShouldSerializereslutValue() { return reslutValueSpecified; }
        private void ResetreslutValue() { reslutValueSpecified = false; }

       
        /// <summary>
        /// Repeated field with tag 5; an empty list adds nothing to the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Store.tagStore> store
        {
            get { return _store; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int storeType
        {
            // Absent reads as 0, but an explicit 0 sets storeTypeSpecified and is written, unlike
            // the unset case.
            get { return _storeType ?? default(int); }
            set { _storeType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool storeTypeSpecified
        {
            get { return _storeType != null; }
            set { if (value == (_storeType == null)) _storeType = value ? this.storeType : (int?)null; }
        }
        private bool ShouldSerializestoreType() { return storeTypeSpecified; }
        private void ResetstoreType() { storeTypeSpecified = false; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"probType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::Store.eProbType probType
        {
            // When absent this reads as Open, and it is not sent until something is assigned.
            get { return _probType ?? eProbType.Open; }
            set { _probType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool probTypeSpecified
        {
            get { return _probType != null; }
            set { if (value == (_probType == null)) _probType = value ? this.probType : (global::Store.eProbType?)null; }
        }
        private bool ShouldSerializeprobType() { return probTypeSpecified; }
        private void ResetprobType() { probTypeSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costType
        {
            // Same rule as storeType: absent reads as 0, and only an assigned value, 0 included,
            // is serialized.
            get { return _costType ?? default(int); }
            set { _costType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool costTypeSpecified
        {
            get { return _costType != null; }
            set { if (value == (_costType == null)) _costType = value ? this.costType : (int?)null; }
        }
        private bool ShouldSerializecostType() { return costTypeSpecified; }
        private void ResetcostType() { costTypeSpecified = false; }

        /// <summary>
        /// Tag 4 though declared after tag 8; tag numbers, not source order, identify fields on the
        /// wire. There is no Specified flag: a null reference is the absent state, matching
        /// DefaultValue(null).
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"commodity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::Store.tagCommodity commodity
        {
            get { return _commodity; }
            set { _commodity = value; }
        }
        /// <summary>
        /// Tag 9; like store, a read-only list filled in place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Store.tagReward> rewards
        {
            get { return _rewards; }
        }

        /// <summary>
        /// protobuf-net keeps fields it does not recognise in extensionObject, created lazily when
        /// createIfMissing is true. This lets unknown tags survive a read followed by a rewrite.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
