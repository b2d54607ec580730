/*
 * Defines three protobuf-net message contracts for a notice exchange: a NoticeRequest with no
 * fields of its own, a NoticeResponse holding a repeated list of tagNoticeInfo entries, and the
 * tagNoticeInfo entry itself. Each notice has two required integers and eleven optional fields.
 * Each optional field is backed by a nullable or reference field, and null in that field means
 * "not set". Getters hide that null by returning an empty string or zero, while the paired
 * Specified property, ShouldSerialize method and Reset method expose and control presence. Each
 * class keeps an extension object so fields unknown to these contracts survive a read and write
 * round trip.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace NoticeMsg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"tagNoticeInfo")]
    public class tagNoticeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The two required fields use plain int, so they have no unset state and are written for
        /// every entry, zero included.
        /// </summary>
        private int _noticeId;
        private int _sort;
        private string _tagTitle;
        private string _tagIcon;
        private string _title;
        /// <summary>
        /// Optional numeric fields are nullable so that null can mean absent; a stored zero still
        /// counts as present and is written.
        /// </summary>
        private int? _annonceType;
        private string _bg;
        private string _announceTitle;
        private string _announceContent;
        private int? _isShowButton;
        private string _buttonText;
        private int? _gotoType;
        private int? _gotoTypeId;
        /// <summary>
        /// Created lazily through GetExtensionObject below; it holds any fields read from the wire
        /// whose numbers are not declared in this contract, so they can be written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible implementation; with createIfMissing false and nothing stored yet,
        /// the helper can return null rather than allocating storage.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        /// <summary>
        /// TwosComplement writes a standard varint, so a negative id takes ten bytes on the wire
        /// while small positive ids take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"noticeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int noticeId
        {
            get { return _noticeId; }
            set { _noticeId = value; }
        }
        /// <summary>
        /// sort is written for every entry even when it is 0; nothing in these classes orders the
        /// entries by it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// The getter never returns null: an unset tagTitle reads as an empty string, so use
        /// tagTitleSpecified, not the getter, to tell unset apart from an explicit empty value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tagTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tagTitle
        {
            get { return _tagTitle ?? string.Empty; }
            set { _tagTitle = value; }
        }

        /// <summary>
        /// Hidden from XML serialization and from property grids so that only the value itself
        /// appears there.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tagTitleSpecified
        {
            get { return _tagTitle != null; }
            // Acts only when the requested state differs from the current one. Setting true on an
            // unset field stores this.tagTitle, which at that point is string.Empty, so the field
            // becomes present with an empty value. Setting false on a set field nulls it. Any
            // other case changes nothing, so an existing value is never overwritten.
            set { if (value == (_tagTitle == null)) _tagTitle = value ? this.tagTitle : null; }
        }
        /// <summary>
        /// Looked up by name through the ShouldSerialize convention; returning false keeps field 3
        /// out of the output.
        /// </summary>
        private bool ShouldSerializetagTitle() { return tagTitleSpecified; }
        /// <summary>
        /// The matching Reset convention; clearing presence nulls the backing field.
        /// </summary>
        private void ResettagTitle() { tagTitleSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"tagIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tagIcon
        {
            get { return _tagIcon ?? string.Empty; }
            set { _tagIcon = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tagIconSpecified
        {
            get { return _tagIcon != null; }
            set { if (value == (_tagIcon == null)) _tagIcon = value ? this.tagIcon : null; }
        }
        private bool ShouldSerializetagIcon() { return tagIconSpecified; }
        private void ResettagIcon() { tagIconSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title
        {
            get { return _title ?? string.Empty; }
            set { _title = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool titleSpecified
        {
            get { return _title != null; }
            set { if (value == (_title == null)) _title = value ? this.title : null; }
        }
        private bool ShouldSerializetitle() { return titleSpecified; }
        private void Resettitle() { titleSpecified = false; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"annonceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int annonceType
        {
            // An unset annonceType reads as 0, the same as an explicit 0, so check
            // annonceTypeSpecified when the difference matters.
            get { return _annonceType ?? default(int); }
            set { _annonceType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool annonceTypeSpecified
        {
            get { return _annonceType != null; }
            // Same transition rule as the string fields: true on an unset field stores 0 taken
            // from the getter, and false on a set field stores null. The cast gives both branches
            // of the conditional the common type int?.
            set { if (value == (_annonceType == null)) _annonceType = value ? this.annonceType : (int?)null; }
        }
        private bool ShouldSerializeannonceType() { return annonceTypeSpecified; }
        private void ResetannonceType() { annonceTypeSpecified = false; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bg
        {
            get { return _bg ?? string.Empty; }
            set { _bg = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bgSpecified
        {
            get { return _bg != null; }
            set { if (value == (_bg == null)) _bg = value ? this.bg : null; }
        }
        private bool ShouldSerializebg() { return bgSpecified; }
        private void Resetbg() { bgSpecified = false; }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"announceTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string announceTitle
        {
            get { return _announceTitle ?? string.Empty; }
            set { _announceTitle = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool announceTitleSpecified
        {
            get { return _announceTitle != null; }
            set { if (value == (_announceTitle == null)) _announceTitle = value ? this.announceTitle : null; }
        }
        private bool ShouldSerializeannounceTitle() { return announceTitleSpecified; }
        private void ResetannounceTitle() { announceTitleSpecified = false; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"announceContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string announceContent
        {
            get { return _announceContent ?? string.Empty; }
            set { _announceContent = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool announceContentSpecified
        {
            get { return _announceContent != null; }
            set { if (value == (_announceContent == null)) _announceContent = value ? this.announceContent : null; }
        }
        private bool ShouldSerializeannounceContent() { return announceContentSpecified; }
        private void ResetannounceContent() { announceContentSpecified = false; }

        /// <summary>
        /// isShowButton travels as an int, not a bool, and the code here places no limit on its
        /// range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"isShowButton", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isShowButton
        {
            get { return _isShowButton ?? default(int); }
            set { _isShowButton = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isShowButtonSpecified
        {
            get { return _isShowButton != null; }
            set { if (value == (_isShowButton == null)) _isShowButton = value ? this.isShowButton : (int?)null; }
        }
        private bool ShouldSerializeisShowButton() { return isShowButtonSpecified; }
        private void ResetisShowButton() { isShowButtonSpecified = false; }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"buttonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buttonText
        {
            get { return _buttonText ?? string.Empty; }
            set { _buttonText = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool buttonTextSpecified
        {
            get { return _buttonText != null; }
            set { if (value == (_buttonText == null)) _buttonText = value ? this.buttonText : null; }
        }
        private bool ShouldSerializebuttonText() { return buttonTextSpecified; }
        private void ResetbuttonText() { buttonTextSpecified = false; }

        /// <summary>
        /// gotoType and gotoTypeId, fields 12 and 13, are independent optional values; nothing here
        /// requires one to be set when the other is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"gotoType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gotoType
        {
            get { return _gotoType ?? default(int); }
            set { _gotoType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gotoTypeSpecified
        {
            get { return _gotoType != null; }
            set { if (value == (_gotoType == null)) _gotoType = value ? this.gotoType : (int?)null; }
        }
        private bool ShouldSerializegotoType() { return gotoTypeSpecified; }
        private void ResetgotoType() { gotoTypeSpecified = false; }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"gotoTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gotoTypeId
        {
            get { return _gotoTypeId ?? default(int); }
            set { _gotoTypeId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gotoTypeIdSpecified
        {
            get { return _gotoTypeId != null; }
            set { if (value == (_gotoTypeId == null)) _gotoTypeId = value ? this.gotoTypeId : (int?)null; }
        }
        private bool ShouldSerializegotoTypeId() { return gotoTypeIdSpecified; }
        private void ResetgotoTypeId() { gotoTypeIdSpecified = false; }
    }

    /// <summary>
    /// Response message whose only declared content is the repeated notice list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NoticeResponse")]
    public class NoticeResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        /// <summary>
        /// Readonly and created at construction, so notice is never null; deserialization and
        /// callers fill it by adding to this same instance rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<NoticeMsg.tagNoticeInfo> _notice = new global::System.Collections.Generic.List<NoticeMsg.tagNoticeInfo>();

        /// <summary>
        /// Repeated field 1 with no setter. Each entry is written as its own length-delimited
        /// tagNoticeInfo in list order, and an empty list writes nothing for this field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NoticeMsg.tagNoticeInfo> notice { get { return _notice; } }
    }

    /// <summary>
    /// Request message with no declared fields; an instance serializes to zero bytes unless unknown
    /// fields were kept in its extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NoticeRequest")]
    public class NoticeRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Same lazy extension storage as the other two classes, and here it is the only data the
        /// message can hold.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
