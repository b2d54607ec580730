/*
 * Protobuf-net request message with a required heroType (tag 1) and a required isAddBtnUse (tag
 * 9), optional string and integer fields at tags 3 to 7, and a repeated tagUseItem list at tag 8.
 * MsgHeroResponse embeds an instance of it at tag 1. Every optional field follows one pattern: a
 * nullable or reference backing field, and a getter that hides absence behind "" or 0. It also has
 * a Specified flag for presence and private ShouldSerialize and Reset methods that protobuf-net
 * finds by name. Required fields have none of these and are always part of the message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace HeroService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgHeroRequest")]
    public class MsgHeroRequest : global::ProtoBuf.IExtensible
    {
        public MsgHeroRequest() {}
        /// <summary>
        /// Plain, non-nullable backing field. With IsRequired, heroType is written even when it
        /// holds its default, and there is no flag to mark it absent.
        /// </summary>
        private eHeroType _heroType;
        /// <summary>
        /// ProtoMember numbers are the wire identity shared with the other side; changing one, or
        /// giving it to another member, breaks decoding of messages already in use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eHeroType heroType
        {
            get { return _heroType; }
            set { _heroType = value; }
        }
        private string _heroId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string heroId
        {
            // Returns "" when absent, so heroId == "" cannot test presence; use heroIdSpecified,
            // since assigning "" explicitly makes the field present and written.
            get { return _heroId ?? ""; }
            set { _heroId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool heroIdSpecified
        {
          get { return _heroId != null; }
          // Example: on a fresh request, heroIdSpecified = true stores "" and an empty string is
          // written at tag 3; heroIdSpecified = false then nulls it, and repeating either call
          // changes nothing.
          set { if (value == (_heroId == null)) _heroId = value ? this.heroId : (string) null; }
        }
        private bool ShouldSerializeheroId() { return heroIdSpecified; }
        private void ResetheroId() { heroIdSpecified = false; }
        
        private int? _equipId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipId
        {
            get { return _equipId ?? default(int); }
            // Any assignment, including 0, makes equipId present and written; only
            // equipIdSpecified = false removes it again.
            set { _equipId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool equipIdSpecified
        {
          get { return _equipId != null; }
          set { if (value == (_equipId == null)) _equipId = value ? this.equipId : (int?) null; }
        }
        private bool ShouldSerializeequipId() { return equipIdSpecified; }
        private void ResetequipId() { equipIdSpecified = false; }
        
        private int? _order;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order ?? default(int); }
            set { _order = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool orderSpecified
        {
          get { return _order != null; }
          // Same toggle as the other flags: true on an absent order stores 0, false clears it.
          // order, soltId and equipId all read 0 when absent, so only their flags separate a sent
          // 0 from none.
          set { if (value == (_order == null)) _order = value ? this.order : (int?) null; }
        }
        private bool ShouldSerializeorder() { return orderSpecified; }
        private void Resetorder() { orderSpecified = false; }
        
        private int? _soltId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"soltId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soltId
        {
            get { return _soltId ?? default(int); }
            set { _soltId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool soltIdSpecified
        {
          get { return _soltId != null; }
          set { if (value == (_soltId == null)) _soltId = value ? this.soltId : (int?) null; }
        }
        private bool ShouldSerializesoltId() { return soltIdSpecified; }
        private void ResetsoltId() { soltIdSpecified = false; }
        
        private string _heroModelId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"heroModelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string heroModelId
        {
            get { return _heroModelId ?? ""; }
            set { _heroModelId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool heroModelIdSpecified
        {
          get { return _heroModelId != null; }
          set { if (value == (_heroModelId == null)) _heroModelId = value ? this.heroModelId : (string) null; }
        }
        private bool ShouldSerializeheroModelId() { return heroModelIdSpecified; }
        private void ResetheroModelId() { heroModelIdSpecified = false; }
        
        /// <summary>
        /// Readonly and without a setter, so the list is never null and callers add to it in place.
        /// protobuf-net appends decoded items into this same list, so decoding into a reused
        /// request adds to what is already there. An empty list writes nothing at tag 8.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TagUseItem> _tagUseItem = new global::System.Collections.Generic.List<TagUseItem>();
        [global::ProtoBuf.ProtoMember(8, Name=@"tagUseItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TagUseItem> tagUseItem
        {
            get { return _tagUseItem; }
        }
  
        private bool _isAddBtnUse;
        /// <summary>
        /// Required bool with a plain field: always written, false included, and it has no
        /// Specified flag or Reset method.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"isAddBtnUse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAddBtnUse
        {
            get { return _isAddBtnUse; }
            set { _isAddBtnUse = value; }
        }
        /// <summary>
        /// Keeps fields with unknown tags from decoded input so re-serializing the request carries
        /// them along; created lazily when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
