/*
 * Carries a compact per-player arena summary as a protobuf-net message, with a required user id
 * and otherwise optional numeric, text and nested fields. It uses the same presence scheme as
 * ArenaData. Nullable backing fields mark absence, getters fall back to 0 or an empty string, and
 * each Specified, ShouldSerialize and Reset trio reports or clears presence, so unset members are
 * left off the wire. Tags here run 1 and then 4 through 15 and do not match ArenaData's tags for
 * the same names, so converting between the two must go property by property rather than through
 * raw bytes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using FashionService;

namespace PeakArenaService
{
    /// <summary>
    /// Serializable also lets .NET binary serialization handle the type, and that path works from
    /// the private fields rather than the protobuf tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaInfo")]
    public class ArenaInfo : IExtensible
    {
        public ArenaInfo() {}

        /// <summary>
        /// Tag 1 is required and has no presence flag, so a default instance carries a null id
        /// rather than an empty string.
        /// </summary>
        private string _userId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        
        /// <summary>
        /// This is tag 4, where ArenaData uses tag 5 for place.
        /// </summary>
        private int? _place = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int place
        {
            get { return _place ?? default(int); }
            set { _place = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool placeSpecified
        {
            get { return _place != null; }
            // Same toggle rule as ArenaData. Setting true on an unset place stores 0 and marks it
            // present; setting false drops any value, so place then reads 0 but is not written.
            set { if (value == (_place == null)) _place = value ? this.place : (int?)null; }
        }
        private bool ShouldSerializeplace() { return placeSpecified; }
        private void Resetplace() { placeSpecified = false; }

        /// <summary>
        /// A win count explicitly set to 0 is still written, unlike one that was never assigned.
        /// </summary>
        private int? _winCount = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"winCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        
        /// <summary>
        /// level reads as 0 when absent, which is indistinguishable from a real 0 unless
        /// levelSpecified is checked.
        /// </summary>
        private int? _level = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        /// <summary>
        /// Reads as an empty string when absent; nameSpecified is the only way to tell an absent
        /// name from an empty one.
        /// </summary>
        private string _name = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
            set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }

        private string _headImage = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        /// Stored as a signed int with TwosComplement, so a negative fighting value costs ten bytes
        /// on the wire.
        /// </summary>
        private int? _fighting = null;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// starLevel and qualityId have no counterpart in ArenaData. Filling an ArenaInfo from an
        /// ArenaData leaves them unset unless they are assigned separately.
        /// </summary>
        private int? _starLevel = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starLevel
        {
            get { return _starLevel ?? default(int); }
            set { _starLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool starLevelSpecified
        {
            get { return _starLevel != null; }
            set { if (value == (_starLevel == null)) _starLevel = value ? this.starLevel : (int?)null; }
        }
        private bool ShouldSerializestarLevel() { return starLevelSpecified; }
        private void ResetstarLevel() { starLevelSpecified = false; }

        /// <summary>
        /// qualityId is text under tag 11, while ArenaData uses tag 11 for the integer career.
        /// Decoding across the two types would meet a string where an int is expected.
        /// </summary>
        private string _qualityId = null;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string qualityId
        {
            get { return _qualityId ?? string.Empty; }
            set { _qualityId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool qualityIdSpecified
        {
            get { return _qualityId != null; }
            set { if (value == (_qualityId == null)) _qualityId = value ? this.qualityId : (string)null; }
        }
        private bool ShouldSerializequalityId() { return qualityIdSpecified; }
        private void ResetqualityId() { qualityIdSpecified = false; }

        private int? _career = null;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// headFrame is an optional string: unset reads as empty and is not written.
        /// </summary>
        private string _headFrame = null;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"headFrame", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        /// This holds the same nested type as ArenaData.fashionUsed, but under a different property
        /// name and tag 14. Null is the default and is not written.
        /// </summary>
        private FashionService.FashionUsed _fashionUsage = null;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"fashionUsage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FashionService.FashionUsed fashionUsage
        {
            get { return _fashionUsage; }
            set { _fashionUsage = value; }
        }
        
        /// <summary>
        /// sex is an optional int under tag 15, here rather than ArenaData's tag 28.
        /// </summary>
        private int? _sex = null;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// Keeps undeclared tags from the wire, for example tag 2 or 3, so they are written back
        /// unchanged. It is created only on request.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Reachable only through IExtensible; the helper allocates the store lazily when
        /// createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
