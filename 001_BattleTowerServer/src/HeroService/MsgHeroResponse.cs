/*
 * Protobuf-net response message that echoes a MsgHeroRequest (tag 1) and carries a result code. It
 * also holds repeated ArrtTypeAndValeBuf and QualityAttri lists, optional skillId and moderId
 * strings, a nested TagUserHero, an eventType and a MaxUseExpRes, and every one of these members
 * is optional. Nested messages are plain references, where null means not written. Scalar and
 * string fields use the nullable-backing pattern with Specified flags and ShouldSerialize and
 * Reset hooks that protobuf-net calls by name. The two eHero-typed fields fall back to a fixed
 * named member when absent, so readers must check the Specified flag to tell a fallback from a
 * sent value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace HeroService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgHeroResponse")]
    public class MsgHeroResponse : global::ProtoBuf.IExtensible
    {
        public MsgHeroResponse() {}
        
        private MsgHeroRequest _msgHeroRequest;
        /// <summary>
        /// DefaultValue(null) marks null as the default, so an unset request is left out; after
        /// decoding, msgHeroRequest is null, not an empty request, when tag 1 was absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgHeroRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MsgHeroRequest msgHeroRequest
        {
            get { return _msgHeroRequest; }
            set { _msgHeroRequest = value; }
        }

        private eHeroResultType? _eHeroResultType;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eHeroResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eHeroResultType eHeroResultType
        {
            // An absent result reads as SUCCESS, so a response whose sender never set this field
            // looks successful; check eHeroResultTypeSpecified to tell it from an explicit
            // SUCCESS.
            get { return _eHeroResultType ?? eHeroResultType.SUCCESS; }
            set { _eHeroResultType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool eHeroResultTypeSpecified
        {
          get { return _eHeroResultType != null; }
          // Setting true on an absent result stores SUCCESS, the getter's fallback, so it is then
          // written explicitly. Setting false clears it, and a call matching the current state
          // does nothing.
          set { if (value == (_eHeroResultType == null)) _eHeroResultType = value ? this.eHeroResultType : (eHeroResultType?) null; }
        }
        private bool ShouldSerializeeHeroResultType() { return eHeroResultTypeSpecified; }
        private void ReseteHeroResultType() { eHeroResultTypeSpecified = false; }

        /// <summary>
        /// This list and qualityAttri below are never null and have no setter, so items are added
        /// in place and written in list order. Decoding into a reused response appends after items
        /// already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArrtTypeAndValeBuf> _arrtTypeAndValeBuf = new global::System.Collections.Generic.List<ArrtTypeAndValeBuf>();
        [global::ProtoBuf.ProtoMember(3, Name=@"arrtTypeAndValeBuf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArrtTypeAndValeBuf> arrtTypeAndValeBuf
        {
            get { return _arrtTypeAndValeBuf; }
        }
  
        private readonly global::System.Collections.Generic.List<QualityAttri> _qualityAttri = new global::System.Collections.Generic.List<QualityAttri>();
        [global::ProtoBuf.ProtoMember(4, Name=@"qualityAttri", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<QualityAttri> qualityAttri
        {
            get { return _qualityAttri; }
        }

        private string _skillId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string skillId
        {
            get { return _skillId ?? ""; }
            set { _skillId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillIdSpecified
        {
          get { return _skillId != null; }
          set { if (value == (_skillId == null)) _skillId = value ? this.skillId : (string) null; }
        }
        private bool ShouldSerializeskillId() { return skillIdSpecified; }
        private void ResetskillId() { skillIdSpecified = false; }
        /// <summary>
        /// Nested message; null leaves tag 6 out, and assigning a new one through the setter
        /// replaces the whole previous TagUserHero.
        /// </summary>
        private TagUserHero _tagUserHero;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tagUserHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TagUserHero tagUserHero
        {
            get { return _tagUserHero; }
            set { _tagUserHero = value; }
        }
        private string _moderId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"moderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string moderId
        {
            // Absent reads as "", like skillId; only moderIdSpecified shows whether a value was
            // sent.
            get { return _moderId ?? ""; }
            set { _moderId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool moderIdSpecified
        {
          get { return _moderId != null; }
          set { if (value == (_moderId == null)) _moderId = value ? this.moderId : (string) null; }
        }
        private bool ShouldSerializemoderId() { return moderIdSpecified; }
        private void ResetmoderId() { moderIdSpecified = false; }
        
        private eHeroType? _eventType;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eHeroType eventType
        {
            // Absent reads as UPGRADE_QUALITY, so code that uses eventType without checking
            // eventTypeSpecified treats a missing event as that type.
            get { return _eventType ?? eHeroType.UPGRADE_QUALITY; }
            set { _eventType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool eventTypeSpecified
        {
          get { return _eventType != null; }
          set { if (value == (_eventType == null)) _eventType = value ? this.eventType : (eHeroType?) null; }
        }
        private bool ShouldSerializeeventType() { return eventTypeSpecified; }
        private void ReseteventType() { eventTypeSpecified = false; }
        
        private MaxUseExpRes _maxUseExp;
        /// <summary>
        /// Null means tag 9 is not written, the same as the other nested-message members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxUseExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MaxUseExpRes maxUseExp
        {
            get { return _maxUseExp; }
            set { _maxUseExp = value; }
        }
        /// <summary>
        /// Keeps unknown tags from decoded input so re-serializing the response forwards them
        /// unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
