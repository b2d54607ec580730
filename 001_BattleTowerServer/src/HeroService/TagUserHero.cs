/*
 * Protobuf-net message holding a repeated list of TagHeroInfo entries (tag 1) plus an optional
 * skillCount int and lastSkillUpdateTime long (tags 2 and 3); MsgHeroResponse carries it at tag 6.
 * The scalars follow the nullable-backing pattern: absent reads 0 and the Specified flag reports
 * presence. ShouldSerialize and Reset let protobuf-net skip or clear each scalar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace HeroService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagUserHero")]
    public class TagUserHero : global::ProtoBuf.IExtensible
    {
        public TagUserHero() {}
        
        /// <summary>
        /// Never null and without a setter, so heroes are added in place; nothing here ties
        /// skillCount to the number of entries in this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TagHeroInfo> _tagHeroInfo = new global::System.Collections.Generic.List<TagHeroInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"tagHeroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TagHeroInfo> tagHeroInfo
        {
            get { return _tagHeroInfo; }
        }
  
        private int? _skillCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillCount
        {
            get { return _skillCount ?? default(int); }
            set { _skillCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillCountSpecified
        {
          get { return _skillCount != null; }
          // Setting true on an absent skillCount stores 0 so it is written; setting false clears
          // it; a call matching the current state changes nothing.
          set { if (value == (_skillCount == null)) _skillCount = value ? this.skillCount : (int?) null; }
        }
        private bool ShouldSerializeskillCount() { return skillCountSpecified; }
        private void ResetskillCount() { skillCountSpecified = false; }
        
        private long? _lastSkillUpdateTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastSkillUpdateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long lastSkillUpdateTime
        {
            // Written as a plain varint because of TwosComplement; absent reads 0, so check
            // lastSkillUpdateTimeSpecified before treating 0 as a sent value.
            get { return _lastSkillUpdateTime ?? default(long); }
            set { _lastSkillUpdateTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastSkillUpdateTimeSpecified
        {
          get { return _lastSkillUpdateTime != null; }
          set { if (value == (_lastSkillUpdateTime == null)) _lastSkillUpdateTime = value ? this.lastSkillUpdateTime : (long?) null; }
        }
        private bool ShouldSerializelastSkillUpdateTime() { return lastSkillUpdateTimeSpecified; }
        private void ResetlastSkillUpdateTime() { lastSkillUpdateTimeSpecified = false; }
        /// <summary>
        /// Keeps unknown tags read from input so re-serializing this message carries them along.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
