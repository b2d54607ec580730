/*
 * Describes one player's row in a ranking as a protobuf-net message. A row carries rank position,
 * name, icons, highest floor, level, magic data, star and quality info, a self flag, and that
 * player's heroes as nested RankingHeroInfoMsg entries. Required members (name, headIcon, level,
 * magicIcon) are plain fields. Optional members use nullable backing fields with Specified flags
 * and ShouldSerialize methods, so an unset member is not written and reads as 0, false or an empty
 * string. Two read-only members expose the hero list's count and an interface-typed view for code
 * working through IRankingRoleInfoMsg.
 */
namespace BattleTowerServer
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="RankingRoleInfoMsg")]
    public class RankingRoleInfoMsg : IRankingRoleInfoMsg, IExtensible
    {
        /// <summary>
        /// Readonly and created once, so the list reference never changes and is never null; heroes
        /// are added to it rather than the list being replaced.
        /// </summary>
        private readonly List<RankingHeroInfoMsg> _rankingHeroInfoMsg = new List<RankingHeroInfoMsg>();
        private int? _highestFloor;
        private string _headFrame;
        private string _headIcon;
        private bool? _isMyself;
        /// <summary>
        /// A plain int rather than a nullable one, because level is a required member with no
        /// presence flag; an unassigned level is simply 0.
        /// </summary>
        private int _level;
        private string _magicIcon;
        private int? _magicLevel;
        private string _name;
        private int? _rankIndex;
        private string _qualityId;
        private int? _starNum;
        /// <summary>
        /// Holds fields not declared by this contract, so protobuf-net can keep them across a read
        /// and a write.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The extension store is made on first request, and only when createIfMissing is true.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// An unset rank reads as 0, which cannot be told apart from a stored 0 unless
        /// rankIndexSpecified is checked.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="rankIndex", DataFormat=DataFormat.TwosComplement)]
        public int rankIndex
        {
            get
            {
                int? nullable = this._rankIndex;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._rankIndex = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool rankIndexSpecified
        {
            get
            {
                return this._rankIndex.HasValue;
            }
            set
            {
                // Changes presence only when the request differs from the current state. Example:
                // with _rankIndex null, setting true stores 0; with _rankIndex 3, setting false
                // clears it to null and setting true leaves 3.
                if (value == (this._rankIndex == null))
                {
                    this._rankIndex = value ? new int?(this.rankIndex) : null;
                }
            }
        }

        /// <summary>
        /// Found by protobuf-net through the ShouldSerialize naming convention, so rankIndex is
        /// emitted only when set; each optional member below repeats this pattern with its own
        /// Reset method.
        /// </summary>
        private bool ShouldSerializerankIndex()
        {
            return this.rankIndexSpecified;
        }

        private void ResetrankIndex()
        {
            this.rankIndexSpecified = false;
        }

        /// <summary>
        /// Required strings such as name have no fallback: the getter returns null if the value was
        /// never assigned.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [ProtoMember(3, IsRequired=true, Name="headIcon", DataFormat=DataFormat.Default)]
        public string headIcon
        {
            get
            {
                return this._headIcon;
            }
            set
            {
                this._headIcon = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="highestFloor", DataFormat=DataFormat.TwosComplement)]
        public int highestFloor
        {
            get
            {
                int? nullable = this._highestFloor;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._highestFloor = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool highestFloorSpecified
        {
            get
            {
                return this._highestFloor.HasValue;
            }
            set
            {
                if (value == (this._highestFloor == null))
                {
                    this._highestFloor = value ? new int?(this.highestFloor) : null;
                }
            }
        }

        private bool ShouldSerializehighestFloor()
        {
            return this.highestFloorSpecified;
        }

        private void ResethighestFloor()
        {
            this.highestFloorSpecified = false;
        }

        /// <summary>
        /// Shares the name level with RankingHeroInfoMsg, but here the member is required and has
        /// no Specified flag.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="magicIcon", DataFormat=DataFormat.Default)]
        public string magicIcon
        {
            get
            {
                return this._magicIcon;
            }
            set
            {
                this._magicIcon = value;
            }
        }

        /// <summary>
        /// A repeated member with no setter, so the serializer fills the existing list; an empty
        /// list writes no entries.
        /// </summary>
        [ProtoMember(7, Name="rankingHeroInfoMsg", DataFormat=DataFormat.Default)]
        public List<RankingHeroInfoMsg> rankingHeroInfoMsg
        {
            get
            {
                return this._rankingHeroInfoMsg;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="isMyself", DataFormat=DataFormat.Default)]
        public bool isMyself
        {
            get
            {
                // A missing flag reads as false, so a row counts as the reader's own only when
                // isMyself was explicitly set to true.
                return (this._isMyself.HasValue && this._isMyself.Value);
            }
            set
            {
                this._isMyself = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool isMyselfSpecified
        {
            get
            {
                return this._isMyself.HasValue;
            }
            set
            {
                if (value == (this._isMyself == null))
                {
                    // Setting true on a null flag stores an explicit false; setting false removes
                    // the flag, since new bool?() is the null value.
                    this._isMyself = value ? new bool?(this.isMyself) : new bool?();
                }
            }
        }

        private bool ShouldSerializeisMyself()
        {
            return this.isMyselfSpecified;
        }

        private void ResetisMyself()
        {
            this.isMyselfSpecified = false;
        }

        [ProtoMember(9, IsRequired=false, Name="headFrame", DataFormat=DataFormat.Default)]
        public string headFrame
        {
            get
            {
                // An unset headFrame reads as an empty string, while headFrameSpecified still
                // reports it as absent.
                return (this._headFrame ?? string.Empty);
            }
            set
            {
                this._headFrame = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool headFrameSpecified
        {
            get
            {
                return (this._headFrame != null);
            }
            set
            {
                if (value == (this._headFrame == null))
                {
                    // Turning presence on for a null field stores the getter's empty string;
                    // turning it off sets the field to null.
                    this._headFrame = value ? this.headFrame : null;
                }
            }
        }

        private bool ShouldSerializeheadFrame()
        {
            return this.headFrameSpecified;
        }

        private void ResetheadFrame()
        {
            this.headFrameSpecified = false;
        }

        /// <summary>
        /// This message uses tag 10 for starNum, while the hero message uses tag 2; each message
        /// numbers its own members.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="starNum", DataFormat=DataFormat.TwosComplement)]
        public int starNum
        {
            get
            {
                int? nullable = this._starNum;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._starNum = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool starNumSpecified
        {
            get
            {
                return this._starNum.HasValue;
            }
            set
            {
                if (value == (this._starNum == null))
                {
                    this._starNum = value ? new int?(this.starNum) : null;
                }
            }
        }

        private bool ShouldSerializestarNum()
        {
            return this.starNumSpecified;
        }

        private void ResetstarNum()
        {
            this.starNumSpecified = false;
        }

        [ProtoMember(11, IsRequired=false, Name="magicLevel", DataFormat=DataFormat.TwosComplement)]
        public int magicLevel
        {
            get
            {
                int? nullable = this._magicLevel;
                // An unset magicLevel reads as 0.
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._magicLevel = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool magicLevelSpecified
        {
            get
            {
                return this._magicLevel.HasValue;
            }
            set
            {
                if (value == (this._magicLevel == null))
                {
                    this._magicLevel = value ? new int?(this.magicLevel) : null;
                }
            }
        }

        private bool ShouldSerializemagicLevel()
        {
            return this.magicLevelSpecified;
        }

        private void ResetmagicLevel()
        {
            this.magicLevelSpecified = false;
        }

        /// <summary>
        /// Optional string member that reads as an empty string when unset.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="qualityId", DataFormat=DataFormat.Default)]
        public string qualityId
        {
            get
            {
                return (this._qualityId ?? string.Empty);
            }
            set
            {
                this._qualityId = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool qualityIdSpecified
        {
            get
            {
                return (this._qualityId != null);
            }
            set
            {
                if (value == (this._qualityId == null))
                {
                    this._qualityId = value ? this.qualityId : null;
                }
            }
        }

        private bool ShouldSerializequalityId()
        {
            return this.qualityIdSpecified;
        }

        private void ResetqualityId()
        {
            this.qualityIdSpecified = false;
        }

        /// <summary>
        /// Counts the entries in the owned hero list directly; the count is 0 when no heroes were
        /// added or decoded.
        /// </summary>
        public int RankingHeroInfoMsgCount
        {
            get
            {
                return this.rankingHeroInfoMsg.Count;
            }
        }

        public IEnumerable<IRankingHeroInfoMsg> RankingHeroInfoMsgList
        {
            get
            {
                // Returns the hero list through CollectionExtension.ToReadonly, typed as an
                // IEnumerable of IRankingHeroInfoMsg. Interface users therefore see enumeration
                // only, not the List's own members.
                return CollectionExtension.ToReadonly<RankingHeroInfoMsg, IRankingHeroInfoMsg>(this.rankingHeroInfoMsg);
            }
        }
    }
}
