/*
 * Defines the protobuf-net message contracts for a ranking reply: MsgRankResponse carries the
 * request kind, an optional result code, the requester's own RankInfo, a list of RankInfo entries
 * and an optional BaseRankInfo with per-category totals for one player. Optional scalars sit in
 * nullable backing fields, so that unset can be told apart from zero. Each one is exposed through
 * a value property that reads 0, an empty string or SUCCESS when unset, plus a Specified flag and
 * ShouldSerialize/Reset methods that protobuf-net and XmlSerializer consult to decide whether the
 * field goes on the wire. Repeated fields are read-only lists, created with the object and filled
 * in place during deserialization. Unknown fields are kept in an extension object, so a message
 * can be re-serialized without losing them.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace RankService
{

    /// <summary>
    /// Per-player summary of scores across ranking categories, sent inside MsgRankResponse as field
    /// 6; every member is optional, so a sender fills in only the categories it has values for.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"BaseRankInfo")]
    public class BaseRankInfo : IExtensible
    {
        /// <summary>
        /// Created once and never replaced: the teamData property has no setter, so deserialization
        /// appends parsed entries to this list, and callers add entries rather than assign a new
        /// list.
        /// </summary>
        private readonly List<RankingTeamData> _teamData = new List<RankingTeamData>();

        /// <summary>
        /// Nullable backing fields: null means never set or cleared, and keeps the field off the
        /// wire, while any non-null value, including 0, is serialized.
        /// </summary>
        private int? _fightingAll;
        private int? _levelAll;
        private int? _jobDay;
        private int? _jobCurrent;
        private int? _athleticsDay;
        private int? _athleticsCurrent;
        private int? _team;
        private int? _endless;
        private int? _glory;
        private int? _athleticsFighting;
        private int? _arenaWinCount;
        private string _groupName;
        private FashionService.FashionUsed _fashionUsage;
        private int? _sex;
        /// <summary>
        /// Holds fields whose tags this contract does not know; protobuf-net fills it while
        /// reading, so those fields are written back out on re-serialization. It stays null until
        /// first needed.
        /// </summary>
        private IExtension extensionObject;

        public BaseRankInfo()
        {
        }

        /// <summary>
        /// Explicit interface implementation used by protobuf-net; with createIfMissing false it
        /// returns null when no unknown fields were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement writes the value as a plain varint, so a negative number takes ten bytes
        /// on the wire; the getter hides the null state and returns 0 when unset.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"fightingAll", DataFormat = DataFormat.TwosComplement)]
        public int fightingAll
        {
            get { return _fightingAll ?? default(int); }
            set { _fightingAll = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool fightingAllSpecified
        {
            get { return _fightingAll != null; }
            set
            {
                // Acts only when the flag would change the state. True on an unset field stores
                // the current getter value, making it an explicit 0, and false on a set field
                // clears it. For example, after fightingAll = 5, setting fightingAllSpecified =
                // false makes the getter return 0 and drops the field from output; setting it true
                // again stores 0, not 5.
                if (value == (_fightingAll == null)) _fightingAll = value ? (int?) fightingAll : null;
            }
        }

        /// <summary>
        /// Found by name by protobuf-net and XmlSerializer: a false return skips field 1 when
        /// writing, and Reset clears it through the Specified setter. The same trio repeats for
        /// each optional scalar below.
        /// </summary>
        private bool ShouldSerializefightingAll() { return fightingAllSpecified; }
        private void ResetfightingAll() { fightingAllSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = @"levelAll", DataFormat = DataFormat.TwosComplement)]
        public int levelAll
        {
            get { return _levelAll ?? default(int); }
            set { _levelAll = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool levelAllSpecified
        {
            get { return _levelAll != null; }
            set
            {
                if (value == (_levelAll == null)) _levelAll = value ? (int?) levelAll : null;
            }
        }

        private bool ShouldSerializelevelAll() { return levelAllSpecified; }
        private void ResetlevelAll() { levelAllSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = @"jobDay", DataFormat = DataFormat.TwosComplement)]
        public int jobDay
        {
            get { return _jobDay ?? default(int); }
            set { _jobDay = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool jobDaySpecified
        {
            get { return _jobDay != null; }
            set
            {
                if (value == (_jobDay == null)) _jobDay = value ? (int?) jobDay : null;
            }
        }

        private bool ShouldSerializejobDay() { return jobDaySpecified; }
        private void ResetjobDay() { jobDaySpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = @"jobCurrent", DataFormat = DataFormat.TwosComplement)]
        public int jobCurrent
        {
            get { return _jobCurrent ?? default(int); }
            set { _jobCurrent = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool jobCurrentSpecified
        {
            get { return _jobCurrent != null; }
            set
            {
                if (value == (_jobCurrent == null)) _jobCurrent = value ? (int?) jobCurrent : null;
            }
        }

        private bool ShouldSerializejobCurrent() { return jobCurrentSpecified; }
        private void ResetjobCurrent() { jobCurrentSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = @"athleticsDay", DataFormat = DataFormat.TwosComplement)]
        public int athleticsDay
        {
            get { return _athleticsDay ?? default(int); }
            set { _athleticsDay = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool athleticsDaySpecified
        {
            get { return _athleticsDay != null; }
            set
            {
                if (value == (_athleticsDay == null)) _athleticsDay = value ? (int?) athleticsDay : null;
            }
        }

        private bool ShouldSerializeathleticsDay() { return athleticsDaySpecified; }
        private void ResetathleticsDay() { athleticsDaySpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = @"athleticsCurrent", DataFormat = DataFormat.TwosComplement)]
        public int athleticsCurrent
        {
            get { return _athleticsCurrent ?? default(int); }
            set { _athleticsCurrent = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool athleticsCurrentSpecified
        {
            get { return _athleticsCurrent != null; }
            set
            {
                if (value == (_athleticsCurrent == null)) _athleticsCurrent = value ? (int?) athleticsCurrent : null;
            }
        }

        private bool ShouldSerializeathleticsCurrent() { return athleticsCurrentSpecified; }
        private void ResetathleticsCurrent() { athleticsCurrentSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = @"team", DataFormat = DataFormat.TwosComplement)]
        public int team
        {
            get { return _team ?? default(int); }
            set { _team = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool teamSpecified
        {
            get { return _team != null; }
            set
            {
                if (value == (_team == null)) _team = value ? (int?) team : null;
            }
        }

        private bool ShouldSerializeteam() { return teamSpecified; }
        private void Resetteam() { teamSpecified = false; }

        [ProtoMember(8, IsRequired = false, Name = @"endless", DataFormat = DataFormat.TwosComplement)]
        public int endless
        {
            get { return _endless ?? default(int); }
            set { _endless = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool endlessSpecified
        {
            get { return _endless != null; }
            set
            {
                if (value == (_endless == null)) _endless = value ? (int?) endless : null;
            }
        }

        private bool ShouldSerializeendless() { return endlessSpecified; }
        private void Resetendless() { endlessSpecified = false; }

        [ProtoMember(9, IsRequired = false, Name = @"glory", DataFormat = DataFormat.TwosComplement)]
        public int glory
        {
            get { return _glory ?? default(int); }
            set { _glory = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool glorySpecified
        {
            get { return _glory != null; }
            set
            {
                if (value == (_glory == null)) _glory = value ? (int?) glory : null;
            }
        }

        private bool ShouldSerializeglory() { return glorySpecified; }
        private void Resetglory() { glorySpecified = false; }

        [ProtoMember(10, IsRequired = false, Name = @"athleticsFighting", DataFormat = DataFormat.TwosComplement)]
        public int athleticsFighting
        {
            get { return _athleticsFighting ?? default(int); }
            set { _athleticsFighting = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool athleticsFightingSpecified
        {
            get { return _athleticsFighting != null; }
            set
            {
                if (value == (_athleticsFighting == null)) _athleticsFighting = value ? (int?) athleticsFighting : null;
            }
        }

        private bool ShouldSerializeathleticsFighting() { return athleticsFightingSpecified; }
        private void ResetathleticsFighting() { athleticsFightingSpecified = false; }

        /// <summary>
        /// Repeated field 11 with no Specified flag: an empty list writes nothing, and reading
        /// appends each RankingTeamData element in wire order.
        /// </summary>
        [ProtoMember(11, Name = @"teamData", DataFormat = DataFormat.Default)]
        public List<RankingTeamData> teamData
        {
            get { return _teamData; }
        }

        [ProtoMember(12, IsRequired = false, Name = @"arenaWinCount", DataFormat = DataFormat.TwosComplement)]
        public int arenaWinCount
        {
            get { return _arenaWinCount ?? default(int); }
            set { _arenaWinCount = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool arenaWinCountSpecified
        {
            get { return _arenaWinCount != null; }
            set
            {
                if (value == (_arenaWinCount == null)) _arenaWinCount = value ? (int?) arenaWinCount : null;
            }
        }

        private bool ShouldSerializearenaWinCount() { return arenaWinCountSpecified; }
        private void ResetarenaWinCount() { arenaWinCountSpecified = false; }

        [ProtoMember(13, IsRequired = false, Name = @"groupName", DataFormat = DataFormat.Default)]
        public string groupName
        {
            // Returns an empty string when unset, so this getter cannot tell unset from an
            // explicitly empty name; groupNameSpecified makes that distinction.
            get { return _groupName ?? string.Empty; }
            set { _groupName = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool groupNameSpecified
        {
            get { return _groupName != null; }
            set
            {
                // Setting true on an unset name stores string.Empty, which is then serialized as a
                // present, zero-length field.
                if (value == (_groupName == null)) _groupName = value ? groupName : null;
            }
        }

        private bool ShouldSerializegroupName() { return groupNameSpecified; }
        private void ResetgroupName() { groupNameSpecified = false; }

        /// <summary>
        /// Nested message without a Specified pair: null is the unset state, and DefaultValue(null)
        /// marks null as the default to omit.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = @"fashionUsage", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public FashionService.FashionUsed fashionUsage
        {
            get { return _fashionUsage; }
            set { _fashionUsage = value; }
        }

        [ProtoMember(15, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            // Unset reads as 0, so a receiver needs sexSpecified to tell a missing value from a
            // sent 0.
            get { return _sex ?? default(int); }
            set { _sex = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool sexSpecified
        {
            get { return _sex != null; }
            set
            {
                if (value == (_sex == null)) _sex = value ? (int?) sex : null;
            }
        }

        private bool ShouldSerializesex() { return sexSpecified; }
        private void Resetsex() { sexSpecified = false; }
    }

    /// <summary>
    /// Reply to a rank query, carrying the request kind, an outcome, the requester's own entry, the
    /// ranked list and, optionally, the BaseRankInfo summary.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"MsgRankResponse")]
    public class MsgRankResponse : IExtensible
    {
        /// <summary>
        /// Read-only list filled in place; a reply with no entries serializes with no field 5 at
        /// all.
        /// </summary>
        private readonly List<RankInfo> _RankList = new List<RankInfo>();

        /// <summary>
        /// Not nullable and marked required, so field 1 is always written, as the enum's zero value
        /// if never assigned.
        /// </summary>
        private ERankRequestType _requestType;
        private int? _rankType;
        /// <summary>
        /// Null means no result code was sent; the getter then reports ERankResultType.SUCCESS, so
        /// a reply that omits field 3 reads as success.
        /// </summary>
        private ERankResultType? _resultType;
        private RankInfo _myRankInfo;
        private BaseRankInfo _baseRankInfo;
        private IExtension extensionObject;

        public MsgRankResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = DataFormat.TwosComplement)]
        public ERankRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"rankType", DataFormat = DataFormat.TwosComplement)]
        public int rankType
        {
            get { return _rankType ?? default(int); }
            set { _rankType = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool rankTypeSpecified
        {
            get { return _rankType != null; }
            set
            {
                if (value == (_rankType == null)) _rankType = value ? (int?) rankType : null;
            }
        }

        private bool ShouldSerializerankType() { return rankTypeSpecified; }
        private void ResetrankType() { rankTypeSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = @"resultType", DataFormat = DataFormat.TwosComplement)]
        public ERankResultType resultType
        {
            get { return _resultType ?? ERankResultType.SUCCESS; }
            set { _resultType = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool resultTypeSpecified
        {
            get { return _resultType != null; }
            set
            {
                // Turning the flag on for an unset result stores SUCCESS explicitly, since that is
                // what the getter already returns.
                if (value == (_resultType == null)) _resultType = value ? (ERankResultType?) resultType : null;
            }
        }

        private bool ShouldSerializeresultType() { return resultTypeSpecified; }
        private void ResetresultType() { resultTypeSpecified = false; }

        /// <summary>
        /// Stays null when field 4 is absent from the wire, so readers must check it before use.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"myRankInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RankInfo myRankInfo
        {
            get { return _myRankInfo; }
            set { _myRankInfo = value; }
        }

        [ProtoMember(5, Name = @"RankList", DataFormat = DataFormat.Default)]
        public List<RankInfo> RankList
        {
            get { return _RankList; }
        }

        /// <summary>
        /// Null unless the sender attaches the per-category summary; when present it is written as
        /// nested message field 6.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"baseRankInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BaseRankInfo baseRankInfo
        {
            get { return _baseRankInfo; }
            set { _baseRankInfo = value; }
        }
    }
}
