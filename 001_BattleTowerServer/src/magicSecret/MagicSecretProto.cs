/*
 * Declares the protobuf-net contracts for one request/response exchange. MagicSecretReqMsg is sent
 * with a required reqType and optional details. MagicSecretRspMsg repeats reqType, adds rstType,
 * and carries lists of MSScoreRankItem and MSItemInfo records. Each optional scalar or string sits
 * in a nullable backing field, where null means "absent from the wire". A matching Specified
 * property exposes that state, and private ShouldSerializeX/ResetX methods let protobuf-net skip
 * unset fields when writing. Public getters hide the null by returning "" or the type default, so
 * code that needs to know whether a field was sent must check Specified.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace magicSecret
{
    /// <summary>
    /// One row of a score ranking. All seven fields are required, so each is written on every
    /// serialization even when it holds the default value.
    /// </summary>
    [ProtoContract(Name = @"MSScoreRankItem")]
    [Serializable]
    public class MSScoreRankItem : IExtensible
    {
        private string _userId;
        private int _totalScore;
        private string _userName;
        private int _level;
        private string _headImage;
        private int _job;
        private string _title;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return this._userId; }
            set { this._userId = value; }
        }

        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative score takes ten bytes on
        /// the wire while small positive ones take one or two.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"totalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalScore
        {
            get { return this._totalScore; }
            set { this._totalScore = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"headImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string headImage
        {
            get { return this._headImage; }
            set { this._headImage = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int job
        {
            get { return this._job; }
            set { this._job = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        #region IExtensible Members
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
             return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}



namespace magicSecret
{
    /// <summary>
    /// Only reqType is required. Every other field is optional and stays off the wire until a value
    /// is assigned.
    /// </summary>
    [ProtoContract(Name = @"MagicSecretReqMsg")]
    [Serializable]
    public class MagicSecretReqMsg : IExtensible
    {
        /// <summary>
        /// Holds the enum as assigned, with no nullable wrapper, so it is always written, including
        /// the enum's zero value.
        /// </summary>
        private msRequestType _reqType;
        private string _dungeonId;
        private string _finishState;
        private string _chapterId;
        private string _buffId;
        private MSItemInfo _rwdBox;
        private string _armyInfo;
        private int? _scoreRewardID;
        private bool? _buffOrBoxAble;
        private ExchangeSweepBuffReqMsg _exchangeReq;
        private GiveUpSweepBuffReqMsg _giveUpReq;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public msRequestType reqType
        {
            get { return this._reqType; }
            set { this._reqType = value; }
        }

        /// <summary>
        /// Tag 2 must stay fixed; renumbering any ProtoMember breaks decoding of messages built
        /// with the old numbers.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"dungeonId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string dungeonId
        {
            // Returns "" instead of null when the field was never set or was not present in the
            // decoded bytes, so callers can use the result without a null check.
            get { return this._dungeonId ?? ""; }
            set { this._dungeonId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dungeonIdSpecified
        {
            get { return this._dungeonId != null; }
            set
            {
                // Acts only when the requested state differs from the current one. For example,
                // with _dungeonId null, setting true compares true == true and stores "" (the
                // getter's fallback). Setting false on "abc" compares false == false and stores
                // null. Setting true on "abc" does nothing.
                if (value == (this._dungeonId == null))
                    this._dungeonId = value ? this.dungeonId : (string)null;
            }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerializedungeonId and ResetdungeonId by name, so they work
        /// even though they are private. Renaming either one silently changes what gets serialized.
        /// </summary>
        private bool ShouldSerializedungeonId() { return dungeonIdSpecified; }
        private void ResetdungeonId() { dungeonIdSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = @"finishState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string finishState
        {
            get { return this._finishState ?? ""; }
            set { this._finishState = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool finishStateSpecified
        {
            get { return this._finishState != null; }
            set
            {
                if (value == (this._finishState == null))
                    this._finishState = value ? this.finishState : (string)null;
            }
        }
        private bool ShouldSerializefinishState() { return finishStateSpecified; }
        private void ResetfinishState() { finishStateSpecified = false; }

        /// <summary>
        /// Like dungeonId: an explicitly assigned "" counts as specified and is written, while an
        /// unset value is omitted.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"chapterId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chapterId
        {
            get { return this._chapterId ?? ""; }
            set { this._chapterId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool chapterIdSpecified
        {
            get { return this._chapterId != null; }
            set
            {
                if (value == (this._chapterId == null))
                    this._chapterId = value ? this.chapterId : (string)null;
            }
        }
        private bool ShouldSerializechapterId() { return chapterIdSpecified; }
        private void ResetchapterId() { chapterIdSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buffId
        {
            get { return this._buffId ?? ""; }
            set { this._buffId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool buffIdSpecified
        {
            get { return this._buffId != null; }
            set
            {
                if (value == (this._buffId == null))
                    this._buffId = value ? this.buffId : (string)null;
            }
        }
        private bool ShouldSerializebuffId() { return buffIdSpecified; }
        private void ResetbuffId() { buffIdSpecified = false; }

        /// <summary>
        /// Has no Specified pair. A null reference is itself the "absent" state, and
        /// DefaultValue(null) marks null as the value not to write.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"rwdBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MSItemInfo rwdBox
        {
            get { return this._rwdBox; }
            set { this._rwdBox = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"armyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string armyInfo
        {
            // The same "" fallback as the other strings. Assigning null through the setter makes
            // armyInfoSpecified false again.
            get { return this._armyInfo ?? ""; }
            set { this._armyInfo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool armyInfoSpecified
        {
            get { return this._armyInfo != null; }
            set
            {
                if (value == (this._armyInfo == null))
                    this._armyInfo = value ? this.armyInfo : (string)null;
            }
        }
        private bool ShouldSerializearmyInfo() { return armyInfoSpecified; }
        private void ResetarmyInfo() { armyInfoSpecified = false; }

        /// <summary>
        /// Tag 8 uses TwosComplement, so a negative reward ID costs ten bytes, as for the rank
        /// fields.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"scoreRewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scoreRewardID
        {
            // Reads 0 when unset. Assigning 0 explicitly turns scoreRewardIDSpecified true, so 0
            // is then written, which a receiver can tell apart from an absent value.
            get { return this._scoreRewardID ?? default(int); }
            set { this._scoreRewardID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool scoreRewardIDSpecified
        {
            get { return this._scoreRewardID != null; }
            set
            {
                // Setting scoreRewardIDSpecified to true on an unset field stores 0, the getter's
                // fallback, and that 0 will now be serialized.
                if (value == (this._scoreRewardID == null))
                    this._scoreRewardID = value ? this.scoreRewardID : (int?)null;
            }
        }
        private bool ShouldSerializescoreRewardID() { return scoreRewardIDSpecified; }
        private void ResetscoreRewardID() { scoreRewardIDSpecified = false; }

        [ProtoMember(9, IsRequired = false, Name = @"buffOrBoxAble", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool buffOrBoxAble
        {
            // Reads false when unset. Assigning false still marks the field specified, so false
            // goes on the wire.
            get { return this._buffOrBoxAble ?? default(bool); }
            set { this._buffOrBoxAble = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool buffOrBoxAbleSpecified
        {
            get { return this._buffOrBoxAble != null; }
            set
            {
                if (value == (this._buffOrBoxAble == null))
                    this._buffOrBoxAble = value ? this.buffOrBoxAble : (bool?)null;
            }
        }
        private bool ShouldSerializebuffOrBoxAble() { return buffOrBoxAbleSpecified; }
        private void ResetbuffOrBoxAble() { buffOrBoxAbleSpecified = false; }

        /// <summary>
        /// A nested message. Leaving it null keeps tag 10 out of the output, and a receiver that
        /// gets no tag 10 sees null here.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"exchangeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ExchangeSweepBuffReqMsg exchangeReq
        {
            get { return this._exchangeReq; }
            set { this._exchangeReq = value; }
        }

        /// <summary>
        /// Same pattern as exchangeReq: null means the nested message is absent from the bytes.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"giveUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GiveUpSweepBuffReqMsg giveUpReq
        {
            get { return this._giveUpReq; }
            set { this._giveUpReq = value; }
        }
        #region IExtensible Members
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
             return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}

namespace magicSecret
{
    /// <summary>
    /// The response carries reqType and rstType as required values, two repeated lists, and
    /// optional scalars and strings that follow the same nullable/Specified pattern as the request.
    /// </summary>
    [ProtoContract(Name = @"MagicSecretRspMsg")]
    [Serializable]
    public class MagicSecretRspMsg : IExtensible
    {
        private msRequestType _reqType;
        private msResultType _rstType;
        private int? _selfRank;
        private string _armyInfo;
        private string _selfArmy;
        private bool? _isFirstFinish;
        private string _herosFighting;
        private string _magicFighting;
        private IExtension extensionObject;


        [ProtoMember(1, IsRequired = true, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public msRequestType reqType
        {
            get { return this._reqType; }
            set { this._reqType = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"rstType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public msResultType rstType
        {
            get { return this._rstType; }
            set { this._rstType = value; }
        }

        /// <summary>
        /// Created once and exposed without a setter. On decoding, protobuf-net adds each incoming
        /// item to this existing list. An empty list writes nothing, so "no ranking rows" and
        /// "field absent" look the same to a receiver.
        /// </summary>
        private readonly List<MSScoreRankItem> _msRankData = new List<MSScoreRankItem>();
        [ProtoMember(3, Name = @"msRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MSScoreRankItem> msRankData
        {
            get { return _msRankData; }
        }

        /// <summary>
        /// Reads 0 when unset. To tell "no rank sent" apart from a real 0, check selfRankSpecified,
        /// not the value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"selfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selfRank
        {
            get { return this._selfRank ?? default(int); }
            set { this._selfRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool selfRankSpecified
        {
            get { return this._selfRank != null; }
            set
            {
                // Setting selfRankSpecified to true on an unset rank stores 0, and setting it to
                // false clears any stored rank back to null.
                if (value == (this._selfRank == null))
                    this._selfRank = value ? this.selfRank : (int?)null;
            }
        }
        private bool ShouldSerializeselfRank() { return selfRankSpecified; }
        private void ResetselfRank() { selfRankSpecified = false; }

        /// <summary>
        /// Same read-only list pattern as msRankData. Callers fill it with Add instead of assigning
        /// a new list.
        /// </summary>
        private readonly List<MSItemInfo> _rewardData = new List<MSItemInfo>();
        [ProtoMember(5, Name = @"rewardData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MSItemInfo> rewardData
        {
            get { return _rewardData; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"armyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string armyInfo
        {
            get { return this._armyInfo ?? ""; }
            set { this._armyInfo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool armyInfoSpecified
        {
            get { return this._armyInfo != null; }
            set
            {
                if (value == (this._armyInfo == null))
                    this._armyInfo = value ? this.armyInfo : (string)null;
            }
        }
        private bool ShouldSerializearmyInfo() { return armyInfoSpecified; }
        private void ResetarmyInfo() { armyInfoSpecified = false; }

        /// <summary>
        /// Another optional string with the "" fallback. Its Specified state is tracked separately
        /// from armyInfo's.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"selfArmy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string selfArmy
        {
            get { return this._selfArmy ?? ""; }
            set { this._selfArmy = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool selfArmySpecified
        {
            get { return this._selfArmy != null; }
            set
            {
                if (value == (this._selfArmy == null))
                    this._selfArmy = value ? this.selfArmy : (string)null;
            }
        }
        private bool ShouldSerializeselfArmy() { return selfArmySpecified; }
        private void ResetselfArmy() { selfArmySpecified = false; }

        [ProtoMember(8, IsRequired = false, Name = @"isFirstFinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFirstFinish
        {
            // Unset and false both read as false here; only isFirstFinishSpecified tells them
            // apart.
            get { return this._isFirstFinish ?? default(bool); }
            set { this._isFirstFinish = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isFirstFinishSpecified
        {
            get { return this._isFirstFinish != null; }
            set
            {
                if (value == (this._isFirstFinish == null))
                    this._isFirstFinish = value ? this.isFirstFinish : (bool?)null;
            }
        }
        private bool ShouldSerializeisFirstFinish() { return isFirstFinishSpecified; }
        private void ResetisFirstFinish() { isFirstFinishSpecified = false; }

        /// <summary>
        /// Uses the same optional-string pattern: null backing field when absent, "" from the
        /// getter.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"herosFighting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string herosFighting
        {
            get { return this._herosFighting ?? ""; }
            set { this._herosFighting = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool herosFightingSpecified
        {
            get { return this._herosFighting != null; }
            set
            {
                if (value == (this._herosFighting == null))
                    this._herosFighting = value ? this.herosFighting : (string)null;
            }
        }
        private bool ShouldSerializeherosFighting() { return herosFightingSpecified; }
        private void ResetherosFighting() { herosFightingSpecified = false; }

        /// <summary>
        /// Tag 10 is the last field; any new optional field needs an unused tag number above the
        /// existing ones.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"magicFighting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string magicFighting
        {
            get { return this._magicFighting ?? ""; }
            set { this._magicFighting = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magicFightingSpecified
        {
            get { return this._magicFighting != null; }
            set
            {
                if (value == (this._magicFighting == null))
                    this._magicFighting = value ? this.magicFighting : (string)null;
            }
        }
        private bool ShouldSerializemagicFighting() { return magicFightingSpecified; }
        private void ResetmagicFighting() { magicFightingSpecified = false; }
        #region IExtensible Members
        /// <summary>
        /// Defers to protobuf-net's Extensible helper, which creates the extension store on first
        /// use when createIfMissing is set.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
             return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}

namespace magicSecret
{
    /// <summary>
    /// An item identifier paired with a count. It is used for the request's rwdBox and for each
    /// entry of the response's rewardData.
    /// </summary>
    [ProtoContract(Name = @"MSItemInfo")]
    [Serializable]
    public class MSItemInfo : IExtensible
    {
        private string _itemID;
        /// <summary>
        /// Encoded as a varint; a negative count is accepted and costs ten bytes on the wire.
        /// </summary>
        private int _itemCount;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"itemID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemID
        {
            get { return this._itemID; }
            set { this._itemID = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemCount
        {
            get { return this._itemCount; }
            set { this._itemCount = value; }
        }
        #region IExtensible Members
        /// <summary>
        /// Creates the extension store only on request, so instances that carry no unknown fields
        /// never allocate one.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
             return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}
