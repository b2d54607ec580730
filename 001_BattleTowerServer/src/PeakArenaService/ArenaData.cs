/*
 * Holds one player's arena record as a protobuf-net message: a required user id, optional numeric
 * and text fields, two lists and an optional nested fashion object. Each optional scalar lives in
 * a nullable backing field, so "not sent" stays distinct from zero or empty text. Its public
 * property hides that by returning 0 or an empty string, while the paired Specified property,
 * ShouldSerialize method and Reset method report and clear presence. protobuf-net consults that
 * presence check before writing a field and rebuilds the nullable when reading. Tags the class
 * does not declare are kept in the extension object so they survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using SkillService;

namespace PeakArenaService
{
    /// <summary>
    /// Wire tags, not property names, identify each member, so every peer reading or writing this
    /// message must agree on the numbers. ArenaInfo numbers same-named fields differently: place is
    /// tag 5 here, and the same bytes decoded as ArenaInfo would land in its winCount.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaData")]
    public class ArenaData : IExtensible
    {
        public ArenaData() {}
        
        /// <summary>
        /// Required tag 1 with no presence flag. It starts null, and unlike the optional strings
        /// its getter does not substitute an empty string, so an instance built without setting it
        /// carries null here.
        /// </summary>
        private string _userId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Null means never assigned or absent on the wire. Any assigned value, including 0, counts
        /// as present and is written.
        /// </summary>
        private int? _place = null;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: a place of 3 takes one byte, while any
        /// negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int place
        {
            // An unset place reads as 0, so check placeSpecified wherever an absent rank and a
            // real zero must be told apart.
            get { return _place ?? default(int); }
            set { _place = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool placeSpecified
        {
            get { return _place != null; }
            // The setter acts only when the requested state differs from the current one. With
            // _place null, setting true stores this.place, which is 0, making a present zero. With
            // _place holding 7, setting false clears it to null, and setting true leaves the 7
            // untouched.
            set { if (value == (_place == null)) _place = value ? this.place : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name and calls it to decide whether tag 5 is
        /// emitted, so renaming it would silently change what gets written.
        /// </summary>
        private bool ShouldSerializeplace() { return placeSpecified; }
        /// <summary>
        /// Returns place to the absent state; a later write then skips the field, and reads give 0
        /// again.
        /// </summary>
        private void Resetplace() { placeSpecified = false; }

        /// <summary>
        /// maxPlace, winCount and career use the same nullable pattern as place. Each is stored and
        /// flagged on its own, and no member here links maxPlace to place.
        /// </summary>
        private int? _maxPlace = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxPlace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPlace
        {
            get { return _maxPlace ?? default(int); }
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

        private int? _winCount = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int winCount
        {
            get { return _winCount ?? default(int); }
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

        private int? _career = null;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            get { return _career ?? default(int); }
            set { _career = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool careerSpecified
        {
            get { return _career != null; }
            set { if (value == (_career == null)) _career = value ? this.career : (int?)null; }
        }
        private bool ShouldSerializecareer() { return careerSpecified; }
        private void Resetcareer() { careerSpecified = false; }

        /// <summary>
        /// Optional strings use null as the absent marker and an empty string as the read default.
        /// Assigning string.Empty therefore marks the field present and writes a zero-length value.
        /// </summary>
        private string _name = null;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name ?? string.Empty; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            // Setting nameSpecified true on a null name stores the empty string returned by the
            // getter, not null. That is what makes the field count as present.
            set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }

        private int? _level = null;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level ?? default(int); }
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

        private string _headImage = null;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string headImage
        {
            get { return _headImage ?? string.Empty; }
            set { _headImage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool headImageSpecified
        {
            get { return _headImage != null; }
            set { if (value == (_headImage == null)) _headImage = value ? this.headImage : (string)null; }
        }
        private bool ShouldSerializeheadImage() { return headImageSpecified; }
        private void ResetheadImage() { headImageSpecified = false; }

        /// <summary>
        /// Like the other text fields, templeteId is carried as length-prefixed UTF-8 under its
        /// tag, exactly as spelled in the contract.
        /// </summary>
        private string _templeteId = null;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"templeteId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string templeteId
        {
            get { return _templeteId ?? string.Empty; }
            set { _templeteId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool templeteIdSpecified
        {
            get { return _templeteId != null; }
            set { if (value == (_templeteId == null)) _templeteId = value ? this.templeteId : (string)null; }
        }
        private bool ShouldSerializetempleteId() { return templeteIdSpecified; }
        private void ResettempleteId() { templeteIdSpecified = false; }

        private int? _fighting = null;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fighting
        {
            get { return _fighting ?? default(int); }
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
        /// The list is created once and never replaced, since there is no setter. protobuf-net
        /// fills it by adding elements during a read, and callers change it in place with Add or
        /// Clear. An empty list writes nothing for tag 17, so empty and absent read back the same.
        /// </summary>
        private readonly List<TagSkillData> _roleSkill = new List<TagSkillData>();
        [global::ProtoBuf.ProtoMember(17, Name=@"roleSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TagSkillData> roleSkill
        {
            get { return _roleSkill; }
        }

        /// <summary>
        /// Each TeamInfo is written as its own repeated tag-19 entry in list order and is read back
        /// in that same order.
        /// </summary>
        private readonly List<TeamInfo> _teams = new List<TeamInfo>();
        [global::ProtoBuf.ProtoMember(19, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamInfo> teams
        {
            get { return _teams; }
        }

        private string _groupName = null;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string groupName
        {
            get { return _groupName ?? string.Empty; }
            set { _groupName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool groupNameSpecified
        {
            get { return _groupName != null; }
            set { if (value == (_groupName == null)) _groupName = value ? this.groupName : (string)null; }
        }
        private bool ShouldSerializegroupName() { return groupNameSpecified; }
        private void ResetgroupName() { groupNameSpecified = false; }

        /// <summary>
        /// To this class armyInfo is a single opaque string; nothing here parses or checks its
        /// contents.
        /// </summary>
        private string _armyInfo = null;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"armyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string armyInfo
        {
            get { return _armyInfo ?? string.Empty; }
            set { _armyInfo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool armyInfoSpecified
        {
            get { return _armyInfo != null; }
            set { if (value == (_armyInfo == null)) _armyInfo = value ? this.armyInfo : (string)null; }
        }
        private bool ShouldSerializearmyInfo() { return armyInfoSpecified; }
        private void ResetarmyInfo() { armyInfoSpecified = false; }

        private string _headFrame = null;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string headFrame
        {
            get { return _headFrame ?? string.Empty; }
            set { _headFrame = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool headFrameSpecified
        {
            get { return _headFrame != null; }
            set { if (value == (_headFrame == null)) _headFrame = value ? this.headFrame : (string)null; }
        }
        private bool ShouldSerializeheadFrame() { return headFrameSpecified; }
        private void ResetheadFrame() { headFrameSpecified = false; }

        /// <summary>
        /// A reference field with no Specified flag: null means absent. DefaultValue(null) marks
        /// null as the default, so nothing is written for tag 26, while a non-null object is
        /// written as a nested message.
        /// </summary>
        private FashionService.FashionUsed _fashionUsed = null;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"fashionUsed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FashionService.FashionUsed fashionUsed
        {
            get { return _fashionUsed; }
            set { _fashionUsed = value; }
        }
        
        /// <summary>
        /// vip follows the optional int pattern: an explicitly assigned 0 is still sent, whereas an
        /// untouched vip is not.
        /// </summary>
        private int? _vip = null;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip ?? default(int); }
            set { _vip = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool vipSpecified
        {
            get { return _vip != null; }
            set { if (value == (_vip == null)) _vip = value ? this.vip : (int?)null; }
        }
        private bool ShouldSerializevip() { return vipSpecified; }
        private void Resetvip() { vipSpecified = false; }
        
        /// <summary>
        /// sex is the last declared tag, 28. A missing value reads as 0, and sexSpecified is the
        /// only way to tell it apart from a sent 0.
        /// </summary>
        private int? _sex = null;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex ?? default(int); }
            set { _sex = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sexSpecified
        {
            get { return _sex != null; }
            set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
        }
        private bool ShouldSerializesex() { return sexSpecified; }
        private void Resetsex() { sexSpecified = false; }
        
        /// <summary>
        /// Stores wire fields whose tags this class does not declare, such as tag 2, so a message
        /// read and then written back keeps them. It stays null until the library asks with
        /// createIfMissing set to true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. The shared helper allocates the store on first request when createIfMissing
        /// is true.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
