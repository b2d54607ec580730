/*
 * Holds one hero's entry in a ranking as a protobuf-net contract: a required hero id plus an
 * optional star count, quality, level, main-role flag, UUID and quality id. Each optional value
 * lives in a nullable field, where null means absent. When a value is absent its property reads 0,
 * false or an empty string. Its Specified flag and ShouldSerialize method tell the serializer
 * whether to write it. Unknown fields read from the wire are kept in the extension object, and the
 * class also implements IRankingHeroInfoMsg.
 */
namespace BattleTowerServer
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The ProtoContract name and each ProtoMember number define the wire format, so changing a
    /// number breaks compatibility with peers that read or write this message.
    /// </summary>
    [Serializable, ProtoContract(Name="RankingHeroInfoMsg")]
    public class RankingHeroInfoMsg : IRankingHeroInfoMsg, IExtensible
    {
        /// <summary>
        /// Nullable backing fields: null marks a value that was never set or was explicitly
        /// cleared, which is different from a stored 0 or false.
        /// </summary>
        private int? _level;
        private bool? _isMainRole;
        private string _heroId;
        private string _heroUUID;
        private int? _quality;
        private string _qualityId;
        private int? _starNum;
        /// <summary>
        /// Storage for fields the contract does not declare; protobuf-net fills and reads it
        /// through GetExtensionObject, so those fields survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The extension store is created lazily, and only when createIfMissing is true;
            // otherwise the call may return null.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Required member with no nullable backing: the getter returns null until a value is set,
        /// unlike the optional string members below, which fall back to an empty string.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="heroId", DataFormat=DataFormat.Default)]
        public string heroId
        {
            get
            {
                return this._heroId;
            }
            set
            {
                this._heroId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="starNum", DataFormat=DataFormat.TwosComplement)]
        public int starNum
        {
            get
            {
                int? nullable = this._starNum;
                // An unset value reads as 0, so callers cannot tell absent from zero without
                // checking starNumSpecified.
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                // Any assignment, including 0, marks the value as present so it will be written.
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
                // Acts only when the request changes presence: true on a null field, or false on a
                // set field. Example: with _starNum null, setting true stores 0 (the getter's
                // default); with _starNum 5, setting true does nothing and setting false clears it
                // to null.
                if (value == (this._starNum == null))
                {
                    this._starNum = value ? new int?(this.starNum) : null;
                }
            }
        }

        /// <summary>
        /// Picked up through protobuf-net's ShouldSerialize naming convention, so this optional
        /// member is written only when its backing field is non-null.
        /// </summary>
        private bool ShouldSerializestarNum()
        {
            return this.starNumSpecified;
        }

        /// <summary>
        /// Clears the value to null through the Specified setter; the same Specified,
        /// ShouldSerialize and Reset pattern repeats for each optional member below.
        /// </summary>
        private void ResetstarNum()
        {
            this.starNumSpecified = false;
        }

        [ProtoMember(3, IsRequired=false, Name="quality", DataFormat=DataFormat.TwosComplement)]
        public int quality
        {
            get
            {
                int? nullable = this._quality;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._quality = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool qualitySpecified
        {
            get
            {
                return this._quality.HasValue;
            }
            set
            {
                if (value == (this._quality == null))
                {
                    this._quality = value ? new int?(this.quality) : null;
                }
            }
        }

        private bool ShouldSerializequality()
        {
            return this.qualitySpecified;
        }

        private void Resetquality()
        {
            this.qualitySpecified = false;
        }

        [ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                int? nullable = this._level;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._level = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool levelSpecified
        {
            get
            {
                return this._level.HasValue;
            }
            set
            {
                if (value == (this._level == null))
                {
                    this._level = value ? new int?(this.level) : null;
                }
            }
        }

        private bool ShouldSerializelevel()
        {
            return this.levelSpecified;
        }

        private void Resetlevel()
        {
            this.levelSpecified = false;
        }

        [ProtoMember(5, IsRequired=false, Name="isMainRole", DataFormat=DataFormat.Default)]
        public bool isMainRole
        {
            get
            {
                // Null reads as false, so a hero that reports false for main role may simply have
                // had no flag sent.
                return (this._isMainRole.HasValue && this._isMainRole.Value);
            }
            set
            {
                this._isMainRole = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool isMainRoleSpecified
        {
            get
            {
                return this._isMainRole.HasValue;
            }
            set
            {
                if (value == (this._isMainRole == null))
                {
                    this._isMainRole = value ? new bool?(this.isMainRole) : new bool?();
                }
            }
        }

        private bool ShouldSerializeisMainRole()
        {
            return this.isMainRoleSpecified;
        }

        private void ResetisMainRole()
        {
            this.isMainRoleSpecified = false;
        }

        [ProtoMember(6, IsRequired=false, Name="heroUUID", DataFormat=DataFormat.Default)]
        public string heroUUID
        {
            get
            {
                // Falls back to an empty string when unset, so readers never see null; presence is
                // tracked separately by heroUUIDSpecified.
                return (this._heroUUID ?? string.Empty);
            }
            set
            {
                this._heroUUID = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool heroUUIDSpecified
        {
            get
            {
                return (this._heroUUID != null);
            }
            set
            {
                if (value == (this._heroUUID == null))
                {
                    // Setting true on a null field stores an empty string, which makes the member
                    // present; setting false drops it back to null.
                    this._heroUUID = value ? this.heroUUID : null;
                }
            }
        }

        private bool ShouldSerializeheroUUID()
        {
            return this.heroUUIDSpecified;
        }

        private void ResetheroUUID()
        {
            this.heroUUIDSpecified = false;
        }

        /// <summary>
        /// The wire number 12 identifies this member, not its position in the class; it is the same
        /// tag RankingRoleInfoMsg uses for its qualityId.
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

        [XmlIgnore, Browsable(false)]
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
    }
}
