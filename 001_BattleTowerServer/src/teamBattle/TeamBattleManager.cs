/*
 * Declares the protobuf-net wire contracts for team battle traffic. TeamBattleReqMsg carries a
 * required request type plus optional identifiers, battle values and invite data. TeamBattleRspMsg
 * returns a required result type, an optional tip text, two optional flags, string rows and a list
 * of joinable teams. Each TeamItem nests TBMember entries and each TBMember nests HeroSimple
 * entries, so a response is written as a tree of length-prefixed sub-messages. Optional scalars
 * keep a nullable backing field behind a default-valued property plus a Specified flag that
 * decides whether the field is written, while repeated fields are read-only lists filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace teamBattle
{
    /// <summary>
    /// Apart from reqType, every scalar here is optional: eight strings and four ints. Each follows
    /// the same pattern of nullable backing field, default-returning getter, Specified flag,
    /// ShouldSerialize and Reset.
    /// </summary>
    [ProtoContract(Name=@"TeamBattleReqMsg")]
    [Serializable]
    public class TeamBattleReqMsg : IExtensible
    {
        /// <summary>
        /// Not nullable because the field is required, so it is always written; until assigned it
        /// holds the enum's zero value.
        /// </summary>
        private TBRequestType _reqType;
        [ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = DataFormat.TwosComplement)]
        public TBRequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private string _hardID;
        [ProtoMember(2, IsRequired = false, Name=@"hardID", DataFormat = DataFormat.Default)]
        public string hardID
        {
            // An unset field reads as empty, yet hardIDSpecified stays false and nothing is sent.
            // Assigning "" marks it set and sends an empty string, while assigning null unsets it
            // again.
            get { return _hardID ?? string.Empty; }
            set { _hardID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hardIDSpecified
        {
            get { return _hardID != null; }
            // For example, hardIDSpecified = true on an unset field stores "" and marks it
            // present; false drops the value back to null; setting the state it already has is a
            // no-op.
            set { if (value == (_hardID == null)) _hardID = value ? this.hardID : (string)null; }
        }
        /// <summary>
        /// The serializer finds this method by name through reflection, which is why it can stay
        /// private; returning false keeps the field off the wire.
        /// </summary>
        private bool ShouldSerializehardID() { return hardIDSpecified; }
        /// <summary>
        /// Reset clears the value to null through the Specified setter, matching the
        /// component-model reset convention.
        /// </summary>
        private void ResethardID() { hardIDSpecified = false; }
        /// <summary>
        /// teamID, userID, armyHeros, rewardID, loopID, memPos and inviteContent below repeat the
        /// hardID pattern exactly, field number aside.
        /// </summary>
        private string _teamID;
        [ProtoMember(3, IsRequired = false, Name=@"teamID", DataFormat = DataFormat.Default)]
        public string teamID
        {
            get { return _teamID ?? string.Empty; }
            set { _teamID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool teamIDSpecified
        {
            get { return _teamID != null; }
            set { if (value == (_teamID == null)) _teamID = value ? this.teamID : (string)null; }
        }
        private bool ShouldSerializeteamID() { return teamIDSpecified; }
        private void ResetteamID() { teamIDSpecified = false; }
        private string _userID;
        [ProtoMember(4, IsRequired = false, Name=@"userID", DataFormat = DataFormat.Default)]
        public string userID
        {
            get { return _userID ?? string.Empty; }
            set { _userID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool userIDSpecified
        {
            get { return _userID != null; }
            set { if (value == (_userID == null)) _userID = value ? this.userID : (string)null; }
        }
        private bool ShouldSerializeuserID() { return userIDSpecified; }
        private void ResetuserID() { userIDSpecified = false; }
        private string _armyHeros;
        [ProtoMember(5, IsRequired = false, Name=@"armyHeros", DataFormat = DataFormat.Default)]
        public string armyHeros
        {
            get { return _armyHeros ?? string.Empty; }
            set { _armyHeros = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool armyHerosSpecified
        {
            get { return _armyHeros != null; }
            set { if (value == (_armyHeros == null)) _armyHeros = value ? this.armyHeros : (string)null; }
        }
        private bool ShouldSerializearmyHeros() { return armyHerosSpecified; }
        private void ResetarmyHeros() { armyHerosSpecified = false; }
        private string _rewardID;
        [ProtoMember(6, IsRequired = false, Name=@"rewardID", DataFormat = DataFormat.Default)]
        public string rewardID
        {
            get { return _rewardID ?? string.Empty; }
            set { _rewardID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardIDSpecified
        {
            get { return _rewardID != null; }
            set { if (value == (_rewardID == null)) _rewardID = value ? this.rewardID : (string)null; }
        }
        private bool ShouldSerializerewardID() { return rewardIDSpecified; }
        private void ResetrewardID() { rewardIDSpecified = false; }
        /// <summary>
        /// Nullable so that an explicit 0 can be told apart from a value never sent; the count
        /// getter alone cannot show the difference.
        /// </summary>
        private int? _count;
        /// <summary>
        /// TwosComplement writes a plain varint: 5 takes one byte, but any negative value takes ten
        /// bytes on the wire.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count ?? default(int); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }
        private int? _fightResult;
        [ProtoMember(8, IsRequired = false, Name=@"fightResult", DataFormat = DataFormat.TwosComplement)]
        public int fightResult
        {
            // A read of 0 may mean either "sent as 0" or "absent"; check fightResultSpecified when
            // the difference matters.
            get { return _fightResult ?? default(int); }
            set { _fightResult = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fightResultSpecified
        {
            get { return _fightResult != null; }
            set { if (value == (_fightResult == null)) _fightResult = value ? this.fightResult : (int?)null; }
        }
        private bool ShouldSerializefightResult() { return fightResultSpecified; }
        private void ResetfightResult() { fightResultSpecified = false; }
        private string _loopID;
        [ProtoMember(9, IsRequired = false, Name=@"loopID", DataFormat = DataFormat.Default)]
        public string loopID
        {
            get { return _loopID ?? string.Empty; }
            set { _loopID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool loopIDSpecified
        {
            get { return _loopID != null; }
            set { if (value == (_loopID == null)) _loopID = value ? this.loopID : (string)null; }
        }
        private bool ShouldSerializeloopID() { return loopIDSpecified; }
        private void ResetloopID() { loopIDSpecified = false; }
        /// <summary>
        /// battleTime and inviteType use the same nullable int pattern as count, so each also needs
        /// its Specified flag checked to detect absence.
        /// </summary>
        private int? _battleTime;
        [ProtoMember(10, IsRequired = false, Name=@"battleTime", DataFormat = DataFormat.TwosComplement)]
        public int battleTime
        {
            get { return _battleTime ?? default(int); }
            set { _battleTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool battleTimeSpecified
        {
            get { return _battleTime != null; }
            set { if (value == (_battleTime == null)) _battleTime = value ? this.battleTime : (int?)null; }
        }
        private bool ShouldSerializebattleTime() { return battleTimeSpecified; }
        private void ResetbattleTime() { battleTimeSpecified = false; }
        private string _memPos;
        [ProtoMember(11, IsRequired = false, Name=@"memPos", DataFormat = DataFormat.Default)]
        public string memPos
        {
            get { return _memPos ?? string.Empty; }
            set { _memPos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool memPosSpecified
        {
            get { return _memPos != null; }
            set { if (value == (_memPos == null)) _memPos = value ? this.memPos : (string)null; }
        }
        private bool ShouldSerializememPos() { return memPosSpecified; }
        private void ResetmemPos() { memPosSpecified = false; }
        private int? _inviteType;
        [ProtoMember(12, IsRequired = false, Name=@"inviteType", DataFormat = DataFormat.TwosComplement)]
        public int inviteType
        {
            get { return _inviteType ?? default(int); }
            set { _inviteType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inviteTypeSpecified
        {
            get { return _inviteType != null; }
            set { if (value == (_inviteType == null)) _inviteType = value ? this.inviteType : (int?)null; }
        }
        private bool ShouldSerializeinviteType() { return inviteTypeSpecified; }
        private void ResetinviteType() { inviteTypeSpecified = false; }
        /// <summary>
        /// A repeated field with no setter and no Specified flag. Callers add entries to the
        /// existing list, deserialization appends into it, the list is never null, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<string> _inviteUsers = new List<string>();
        [ProtoMember(13, Name=@"inviteUsers", DataFormat = DataFormat.Default)]
        public List<string> inviteUsers
        {
            get { return _inviteUsers; }
        }

        private string _inviteContent;
        [ProtoMember(14, IsRequired = false, Name=@"inviteContent", DataFormat = DataFormat.Default)]
        public string inviteContent
        {
            get { return _inviteContent ?? string.Empty; }
            set { _inviteContent = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inviteContentSpecified
        {
            get { return _inviteContent != null; }
            set { if (value == (_inviteContent == null)) _inviteContent = value ? this.inviteContent : (string)null; }
        }
        private bool ShouldSerializeinviteContent() { return inviteContentSpecified; }
        private void ResetinviteContent() { inviteContentSpecified = false; }

        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so they survive
        /// being serialized again. The holder is created lazily and only when createIfMissing is
        /// true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response message. rstType is always written, tipMsg, freeJoin and refreshJoinAble are
    /// optional, and armyInfo and canJoinTeams are repeated lists that start empty.
    /// </summary>
    [ProtoContract(Name=@"TeamBattleRspMsg")]
    [Serializable]
    public class TeamBattleRspMsg : IExtensible
    {
        private TBResultType _rstType;
        [ProtoMember(1, IsRequired = true, Name=@"rstType", DataFormat = DataFormat.TwosComplement)]
        public TBResultType rstType
        {
            get { return _rstType; }
            set { _rstType = value; }
        }
        private string _tipMsg;
        [ProtoMember(2, IsRequired = false, Name=@"tipMsg", DataFormat = DataFormat.Default)]
        public string tipMsg
        {
            get { return _tipMsg ?? string.Empty; }
            set { _tipMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipMsgSpecified
        {
            get { return _tipMsg != null; }
            set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }
        private readonly List<string> _armyInfo = new List<string>();
        [ProtoMember(3, Name=@"armyInfo", DataFormat = DataFormat.Default)]
        public List<string> armyInfo
        {
            get { return _armyInfo; }
        }
        /// <summary>
        /// A nullable bool keeps "sent as false" distinct from "not sent", which the freeJoin
        /// getter alone hides because both read as false.
        /// </summary>
        private bool? _freeJoin;
        [ProtoMember(4, IsRequired = false, Name=@"freeJoin", DataFormat = DataFormat.Default)]
        public bool freeJoin
        {
            get { return _freeJoin ?? default(bool); }
            set { _freeJoin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool freeJoinSpecified
        {
            get { return _freeJoin != null; }
            // Same flag logic as the string fields: freeJoinSpecified = true on an unset field
            // stores false and marks it present.
            set { if (value == (_freeJoin == null)) _freeJoin = value ? this.freeJoin : (bool?)null; }
        }
        private bool ShouldSerializefreeJoin() { return freeJoinSpecified; }
        private void ResetfreeJoin() { freeJoinSpecified = false; }
        /// <summary>
        /// Each TeamItem added here is written as its own nested message, and its required fields
        /// are serialized with it.
        /// </summary>
        private readonly List<TeamItem> _canJoinTeams = new List<TeamItem>();
        [ProtoMember(5, Name=@"canJoinTeams", DataFormat = DataFormat.Default)]
        public List<TeamItem> canJoinTeams
        {
            get { return _canJoinTeams; }
        }

        /// <summary>
        /// refreshJoinAble follows the same nullable-bool pattern as freeJoin, so absence is only
        /// visible through refreshJoinAbleSpecified.
        /// </summary>
        private bool? _refreshJoinAble;
        [ProtoMember(6, IsRequired = false, Name=@"refreshJoinAble", DataFormat = DataFormat.Default)]
        public bool refreshJoinAble
        {
            get { return _refreshJoinAble ?? default(bool); }
            set { _refreshJoinAble = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refreshJoinAbleSpecified
        {
            get { return _refreshJoinAble != null; }
            set { if (value == (_refreshJoinAble == null)) _refreshJoinAble = value ? this.refreshJoinAble : (bool?)null; }
        }
        private bool ShouldSerializerefreshJoinAble() { return refreshJoinAbleSpecified; }
        private void ResetrefreshJoinAble() { refreshJoinAbleSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Both identifiers are required and have no Specified flag or ShouldSerialize method, so both
    /// are always part of the message.
    /// </summary>
    [ProtoContract(Name=@"TeamItem")]
    [Serializable]
    public class TeamItem : IExtensible
    {
        private string _teamID;
        [ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = DataFormat.Default)]
        public string teamID
        {
            // Unlike the optional request fields, the getter returns the raw value, so an
            // unassigned teamID reads as null rather than empty.
            get { return _teamID; }
            set { _teamID = value; }
        }
        private string _hardID;
        [ProtoMember(2, IsRequired = true, Name=@"hardID", DataFormat = DataFormat.Default)]
        public string hardID
        {
            get { return _hardID; }
            set { _hardID = value; }
        }
        /// <summary>
        /// Read-only list filled in place; each TBMember is nested under this team on the wire.
        /// </summary>
        private readonly List<TBMember> _members = new List<TBMember>();
        [ProtoMember(3, Name=@"members", DataFormat = DataFormat.Default)]
        public List<TBMember> members
        {
            get { return _members; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five required scalars plus a repeated hero list. None are optional, so every scalar is
    /// written on each member.
    /// </summary>
    [ProtoContract(Name=@"TBMember")]
    [Serializable]
    public class TBMember : IExtensible
    {
        private string _userID;
        [ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = DataFormat.Default)]
        public string userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        private string _userName;
        [ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// Explicitly false until set. Because the field is required, false is still sent rather
        /// than omitted.
        /// </summary>
        private bool _isRobot = default(bool);
        [ProtoMember(3, IsRequired = true, Name=@"isRobot", DataFormat = DataFormat.Default)]
        public bool isRobot
        {
            get { return _isRobot; }
            set { _isRobot = value; }
        }
        /// <summary>
        /// Written as a plain varint, and as a required field even 0 is sent.
        /// </summary>
        private int _state;
        [ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Like the other required strings in these classes, this has no empty-string fallback, so
        /// an unassigned value reads as null.
        /// </summary>
        private string _playerHeadImage;
        [ProtoMember(5, IsRequired = true, Name = @"playerHeadImage", DataFormat = DataFormat.Default)]
        public string playerHeadImage
        {
            get { return _playerHeadImage; }
            set { _playerHeadImage = value; }
        }
        /// <summary>
        /// Each HeroSimple added here is serialized as a nested message inside this member.
        /// </summary>
        private readonly List<HeroSimple> _heros = new List<HeroSimple>();
        [ProtoMember(6, Name=@"heros", DataFormat = DataFormat.Default)]
        public List<HeroSimple> heros
        {
            get { return _heros; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three required ints and a required string. There are no Specified flags, so each field is
    /// always written and a default value cannot be told apart from an explicitly set one.
    /// </summary>
    [ProtoContract(Name=@"HeroSimple")]
    [Serializable]
    public class HeroSimple : IExtensible
    {
        private int _modeId;
        [ProtoMember(1, IsRequired = true, Name=@"modeId", DataFormat = DataFormat.TwosComplement)]
        public int modeId
        {
            get { return _modeId; }
            set { _modeId = value; }
        }
        private int _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _starLevel;
        [ProtoMember(3, IsRequired = true, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)]
        public int starLevel
        {
            get { return _starLevel; }
            set { _starLevel = value; }
        }
        /// <summary>
        /// Unlike the int fields above, this string starts as null rather than a zero value, and
        /// the getter returns it unchanged.
        /// </summary>
        private string _qualityId;

        [ProtoMember(4, IsRequired = true, Name=@"qualityId", DataFormat = DataFormat.Default)]
        public string qualityId
        {
            get { return _qualityId; }
            set { _qualityId = value; }
        }

        /// <summary>
        /// Unknown wire fields for this hero are kept here, so a round trip preserves data this
        /// contract does not declare.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
