/*
 * A protobuf-net message contract carrying one entry's arena data: a required userId, optional
 * numbers and strings stored in nullable backing fields, and three repeated lists. Each optional
 * member has a value property that reads an unset field as 0 or "", plus a Specified flag that
 * records whether the field is present. Matching ShouldSerialize and Reset methods expose that
 * flag to serializers that look for those method names. protobuf-net writes only the present
 * fields. Unknown tags read from the wire are kept in an extension object so they survive a read
 * and write cycle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ArenaService
{
    /// <summary>
    /// Serializable also allows the framework's runtime serializers to handle the type; the
    /// ProtoContract name is the message name protobuf-net uses for it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArenaData")]
    public class ArenaData : IExtensible
    {
        /// <summary>
        /// Unlike the other scalars, userId has no nullable wrapper or Specified flag, because its
        /// member is marked required and has no concept of being absent.
        /// </summary>
        private string _userId;
        /// <summary>
        /// A null in any of these nullable fields means the field was never set or was cleared, so
        /// it is left off the wire; a stored 0 is different, because it counts as present and is
        /// written.
        /// </summary>
        private int? _career;
        private int? _place;
        private int? _maxPlace;
        private int? _remainCount;
        private long? _cdTime;
        private long? _lastFightTime;
        private string _headImage;
        private int? _level;
        private int? _fighting;
        private string _name;
        /// <summary>
        /// The list fields are created once and never replaced; callers and the deserializer fill
        /// the same instance, so a reference taken earlier stays valid.
        /// </summary>
        private readonly List<HeroData> _heros = new List<HeroData>();
        private int? _magicId;
        private int? _magicLevel;
        private readonly List<SkillService.TagSkillData> _roleSkill = new List<SkillService.TagSkillData>();
        private readonly List<SyncAttri.TagAttriData> _roleAttr = new List<SyncAttri.TagAttriData>();
        private string _templeteId;
        private int? _winCount;
        private string _armyInfo;
        private string _groupName;
        /// <summary>
        /// Holds fields with tags this class does not declare; it stays null until
        /// GetExtensionObject asks for it to be created.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Leaves every optional field null, so a new instance reports all its Specified flags as
        /// false and serializes as userId plus empty lists.
        /// </summary>
        public ArenaData() {}

        /// <summary>
        /// Tag 1 is required; this getter returns _userId as it is, with no "" substitute, so it
        /// can return null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// TwosComplement writes the plain varint form: small positive values are short, but a
        /// negative int takes the full ten bytes, unlike ZigZag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            // Reading an unset career gives 0, so a caller who needs to tell "unset" from a real 0
            // must check careerSpecified.
            get { return _career??default(int); }
            set { _career = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) hide this flag from XML serialization and from property
        /// grids; it exists only to report presence.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool careerSpecified
        {
            get { return _career != null; }
            // The assignment runs only when the requested state differs from the current one. For
            // example, setting true while _career is null stores this.career, which is 0, so the
            // field becomes present with value 0. Setting false while a value is present nulls it.
            // Setting the state it already has does nothing and keeps the stored value.
            set { if (value == (_career == null)) _career = value ? this.career : (int?)null; }
        }
        /// <summary>
        /// protobuf-net calls this method by its name pattern to decide whether to write tag 2, so
        /// only a non-null _career is written.
        /// </summary>
        private bool ShouldSerializecareer() { return careerSpecified; }
        /// <summary>
        /// Clearing through the Specified setter sets the field back to null instead of 0, which
        /// keeps it off the wire.
        /// </summary>
        private void Resetcareer() { careerSpecified = false; }

        /// <summary>
        /// This follows the same pattern as career: tag 3, an unset value reads as 0, and presence
        /// is tracked by placeSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int place
        {
            get { return _place??default(int); }
            set { _place = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool placeSpecified
        {
            get { return _place != null; }
            set { if (value == (_place == null)) _place = value ? this.place : (int?)null; }
        }
        private bool ShouldSerializeplace() { return placeSpecified; }
        private void Resetplace() { placeSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxPlace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPlace
        {
            get { return _maxPlace??default(int); }
            set { _maxPlace = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxPlaceSpecified
        {
            get { return _maxPlace != null; }
            set { if (value == (_maxPlace == null)) _maxPlace = value ? this.maxPlace : (int?)null; }
        }
        private bool ShouldSerializemaxPlace() { return maxPlaceSpecified; }
        private void ResetmaxPlace() { maxPlaceSpecified = false; }

        /// <summary>
        /// remainCount uses the same nullable pattern under tag 5; assigning any value, including
        /// 0, marks it as present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainCount
        {
            get { return _remainCount??default(int); }
            set { _remainCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool remainCountSpecified
        {
            get { return _remainCount != null; }
            set { if (value == (_remainCount == null)) _remainCount = value ? this.remainCount : (int?)null; }
        }
        private bool ShouldSerializeremainCount() { return remainCountSpecified; }
        private void ResetremainCount() { remainCountSpecified = false; }

        /// <summary>
        /// cdTime and lastFightTime are longs under tags 6 and 7; an unset value reads as 0L, and
        /// the cast to long? in the Specified setter keeps the conditional expression's type
        /// consistent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long cdTime
        {
            get { return _cdTime??default(long); }
            set { _cdTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool cdTimeSpecified
        {
            get { return _cdTime != null; }
            set { if (value == (_cdTime == null)) _cdTime = value ? this.cdTime : (long?)null; }
        }
        private bool ShouldSerializecdTime() { return cdTimeSpecified; }
        private void ResetcdTime() { cdTimeSpecified = false; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastFightTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long lastFightTime
        {
            get { return _lastFightTime??default(long); }
            set { _lastFightTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastFightTimeSpecified
        {
            get { return _lastFightTime != null; }
            set { if (value == (_lastFightTime == null)) _lastFightTime = value ? this.lastFightTime : (long?)null; }
        }
        private bool ShouldSerializelastFightTime() { return lastFightTimeSpecified; }
        private void ResetlastFightTime() { lastFightTimeSpecified = false; }

        /// <summary>
        /// For strings, the unset state is a null backing field, and the getter substitutes "" so
        /// readers never see null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string headImage
        {
            // Because of the ?? "" here, an explicit empty string and an unset field read the
            // same; only headImageSpecified tells them apart.
            get { return _headImage ?? ""; }
            set { _headImage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool headImageSpecified
        {
            get { return _headImage != null; }
            // Setting the flag to true on an unset string stores this.headImage, which is "", so
            // an empty string becomes present and is serialized as a zero-length field.
            set { if (value == (_headImage == null)) _headImage = value ? this.headImage : null; }
        }
        private bool ShouldSerializeheadImage() { return headImageSpecified; }
        private void ResetheadImage() { headImageSpecified = false; }

        /// <summary>
        /// level under tag 9 and fighting under tag 10 are plain optional ints with the usual
        /// 0-when-unset read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level??default(int); }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set { if (value == (_level == null)) _level = value ? this.level : (int?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fighting
        {
            get { return _fighting??default(int); }
            set { _fighting = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fightingSpecified
        {
            get { return _fighting != null; }
            set { if (value == (_fighting == null)) _fighting = value ? this.fighting : (int?)null; }
        }
        private bool ShouldSerializefighting() { return fightingSpecified; }
        private void Resetfighting() { fightingSpecified = false; }

        /// <summary>
        /// name, under tag 11, behaves like headImage: it reads as "" when unset, and assigning
        /// null through the setter clears its presence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name ?? ""; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            set { if (value == (_name == null)) _name = value ? this.name : null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }

        /// <summary>
        /// A repeated field with a getter only. protobuf-net adds decoded items to this existing
        /// list, so reading into an instance that already holds heros adds to it rather than
        /// replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroData> heros
        {
            get { return _heros; }
        }

        /// <summary>
        /// magicId and magicLevel under tags 13 and 14 follow the int pattern; each is tracked on
        /// its own, so one can be present without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"magicId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicId
        {
            get { return _magicId??default(int); }
            set { _magicId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magicIdSpecified
        {
            get { return _magicId != null; }
            set { if (value == (_magicId == null)) _magicId = value ? this.magicId : (int?)null; }
        }
        private bool ShouldSerializemagicId() { return magicIdSpecified; }
        private void ResetmagicId() { magicIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"magicLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicLevel
        {
            get { return _magicLevel??default(int); }
            set { _magicLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magicLevelSpecified
        {
            get { return _magicLevel != null; }
            set { if (value == (_magicLevel == null)) _magicLevel = value ? this.magicLevel : (int?)null; }
        }
        private bool ShouldSerializemagicLevel() { return magicLevelSpecified; }
        private void ResetmagicLevel() { magicLevelSpecified = false; }

        /// <summary>
        /// roleSkill and roleAttr are repeated message fields under tags 15 and 16; their element
        /// types come from the SkillService and SyncAttri namespaces and are written in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name=@"roleSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillService.TagSkillData> roleSkill
        {
            get { return _roleSkill; }
        }

        [global::ProtoBuf.ProtoMember(16, Name=@"roleAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SyncAttri.TagAttriData> roleAttr
        {
            get { return _roleAttr; }
        }

        /// <summary>
        /// templeteId is spelled as declared and keeps that spelling as its wire name; it follows
        /// the same string pattern as headImage under tag 17.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"templeteId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string templeteId
        {
            get { return _templeteId ?? ""; }
            set { _templeteId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool templeteIdSpecified
        {
            get { return _templeteId != null; }
            set { if (value == (_templeteId == null)) _templeteId = value ? this.templeteId : null; }
        }
        private bool ShouldSerializetempleteId() { return templeteIdSpecified; }
        private void ResettempleteId() { templeteIdSpecified = false; }

        /// <summary>
        /// winCount under tag 18 reads as 0 when absent, so a count of 0 that was actually sent
        /// needs winCountSpecified to be distinguished.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winCount
        {
            get { return _winCount??default(int); }
            set { _winCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool winCountSpecified
        {
            get { return _winCount != null; }
            set { if (value == (_winCount == null)) _winCount = value ? this.winCount : (int?)null; }
        }
        private bool ShouldSerializewinCount() { return winCountSpecified; }
        private void ResetwinCount() { winCountSpecified = false; }

        /// <summary>
        /// armyInfo and groupName under tags 19 and 20 are optional strings with the same ""
        /// fallback and flag-based presence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"armyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string armyInfo
        {
            get { return _armyInfo ?? ""; }
            set { _armyInfo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool armyInfoSpecified
        {
            get { return _armyInfo != null; }
            set { if (value == (_armyInfo == null)) _armyInfo = value ? this.armyInfo : null; }
        }
        private bool ShouldSerializearmyInfo() { return armyInfoSpecified; }
        private void ResetarmyInfo() { armyInfoSpecified = false; }

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string groupName
        {
            get { return _groupName ?? ""; }
            set { _groupName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool groupNameSpecified
        {
            get { return _groupName != null; }
            set { if (value == (_groupName == null)) _groupName = value ? this.groupName : null; }
        }
        private bool ShouldSerializegroupName() { return groupNameSpecified; }
        private void ResetgroupName() { groupNameSpecified = false; }

        #region IExtensible
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IExtensible; protobuf-net uses it to store and fetch unknown fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passing the field by ref lets the library create the extension object and assign it
            // on first use when createIfMissing is true; otherwise the call can return null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}
