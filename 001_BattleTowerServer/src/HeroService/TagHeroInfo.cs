/*
 * Protobuf-net message for one entry of TagUserHero's tagHeroInfo list. It holds a required
 * heroUUID string (tag 1) and optional heroId, exp, level, qualityId, starLevel and fighting
 * fields (tags 2 to 7). Repeated tagSkillRecord and tagEquipRecord lists sit at tags 8 and 9.
 * Optional fields hold null when absent and read back as "" or 0. They also expose Specified flags
 * with ShouldSerialize and Reset hooks that protobuf-net finds by name. Both lists are created
 * with the object and have no setter, so they are filled in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace HeroService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagHeroInfo")]
    public class TagHeroInfo : global::ProtoBuf.IExtensible
    {
        public TagHeroInfo() {}
        /// <summary>
        /// Unlike the other strings, heroUUID has no "" fallback and no Specified flag: the getter
        /// returns the stored reference as is, so it is null on a new instance until assigned, and
        /// being required it cannot be marked absent.
        /// </summary>
        private string _heroUUID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroUUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string heroUUID
        {
            get { return _heroUUID; }
            set { _heroUUID = value; }
        }
        private string _heroId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string heroId
        {
            // Absent reads as "", the same as an explicitly empty heroId; use heroIdSpecified to
            // tell them apart.
            get { return _heroId ?? ""; }
            set { _heroId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool heroIdSpecified
        {
          get { return _heroId != null; }
          // Example: on a fresh instance, heroIdSpecified = true stores "" and an empty string is
          // then written at tag 2; heroIdSpecified = false afterwards nulls it again.
          set { if (value == (_heroId == null)) _heroId = value ? this.heroId : (string) null; }
        }
        private bool ShouldSerializeheroId() { return heroIdSpecified; }
        private void ResetheroId() { heroIdSpecified = false; }
        
        private int? _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            // exp, level, starLevel and fighting all read 0 when absent, so a hero sent with level
            // 0 and one with no level look the same except through their Specified flags.
            get { return _exp ?? default(int); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
          get { return _exp != null; }
          set { if (value == (_exp == null)) _exp = value ? this.exp : (int?) null; }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }
        
        private int? _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level ?? default(int); }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
          get { return _level != null; }
          set { if (value == (_level == null)) _level = value ? this.level : (int?) null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }
        
        private string _qualityId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string qualityId
        {
            // Same "" fallback as heroId; check qualityIdSpecified for presence.
            get { return _qualityId ?? ""; }
            set { _qualityId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool qualityIdSpecified
        {
          get { return _qualityId != null; }
          set { if (value == (_qualityId == null)) _qualityId = value ? this.qualityId : (string) null; }
        }
        private bool ShouldSerializequalityId() { return qualityIdSpecified; }
        private void ResetqualityId() { qualityIdSpecified = false; }
        
        private int? _starLevel;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starLevel
        {
            get { return _starLevel ?? default(int); }
            set { _starLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool starLevelSpecified
        {
          get { return _starLevel != null; }
          set { if (value == (_starLevel == null)) _starLevel = value ? this.starLevel : (int?) null; }
        }
        private bool ShouldSerializestarLevel() { return starLevelSpecified; }
        private void ResetstarLevel() { starLevelSpecified = false; }
        
        private int? _fighting;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fighting
        {
            get { return _fighting ?? default(int); }
            // Assigning any value, even 0, marks fighting present; only fightingSpecified = false
            // removes it from the output.
            set { _fighting = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool fightingSpecified
        {
          get { return _fighting != null; }
          set { if (value == (_fighting == null)) _fighting = value ? this.fighting : (int?) null; }
        }
        private bool ShouldSerializefighting() { return fightingSpecified; }
        private void Resetfighting() { fightingSpecified = false; }
        
        /// <summary>
        /// This list and tagEquipRecord below are never null and are appended to in place. Decoding
        /// into a reused TagHeroInfo adds to the records already there rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TagSkillRecord> _tagSkillRecord = new global::System.Collections.Generic.List<TagSkillRecord>();
        [global::ProtoBuf.ProtoMember(8, Name=@"tagSkillRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TagSkillRecord> tagSkillRecord
        {
            get { return _tagSkillRecord; }
        }
  
        private readonly global::System.Collections.Generic.List<TagEquipRecord> _tagEquipRecord = new global::System.Collections.Generic.List<TagEquipRecord>();
        [global::ProtoBuf.ProtoMember(9, Name=@"tagEquipRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TagEquipRecord> tagEquipRecord
        {
            get { return _tagEquipRecord; }
        }
        /// <summary>
        /// Holds unknown tags from decoded input so they are written back when this entry is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
