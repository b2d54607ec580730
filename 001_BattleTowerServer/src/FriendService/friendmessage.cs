/*
 * Defines the protobuf-net wire messages for friend operations. A FriendRequest carries a request
 * type plus an optional target user, search text and list of user ids. A FriendResponse echoes the
 * request type, adds a result type, and returns FriendInfo entries either in flat lists or grouped
 * in an AllList. Optional members sit in null-able backing fields, so a member goes on the wire
 * only once it has been set, while the getters hand callers a default instead of null. Every class
 * keeps an extension object so that fields it does not declare survive a decode and re-encode.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;

namespace FriendService {
    /// <summary>
    /// Tag numbers 1 to 4 are the wire identity of each member; renumbering or reusing one breaks
    /// decoding of messages built with the old numbering.
    /// </summary>
    [ProtoContract(Name=@"FriendRequest")]
    [Serializable]
    public class FriendRequest : IExtensible
    {
        public FriendRequest() {}
        
        /// <summary>
        /// IsRequired makes the enum go on the wire even when it holds its zero value, and
        /// TwosComplement writes its integer value as a plain varint.
        /// </summary>
        private EFriendRequestType _requestType;
        [ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = DataFormat.TwosComplement)]
        public EFriendRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        /// <summary>
        /// Stays null until assigned; null means absent, which lets the Specified property and
        /// ShouldSerialize tell 'not sent' from 'sent as empty'.
        /// </summary>
        private string _otherUserId;
        [ProtoMember(2, IsRequired = false, Name=@"otherUserId", DataFormat = DataFormat.Default)]
        public string otherUserId
        {
            // Returns string.Empty for an absent field, so reading this cannot reveal whether a
            // value arrived; check otherUserIdSpecified for that.
            get { return _otherUserId ?? string.Empty; }
            set { _otherUserId = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool otherUserIdSpecified
        {
            get { return _otherUserId != null; }
            // Acts only when the requested state differs from the current one. Setting true on a
            // null field stores the getter's string.Empty, so an empty string is then written.
            // Setting false on a set field drops it back to null. Example: from null, setting true
            // gives "", and setting true again leaves "" as it is.
            set { if (value == (_otherUserId==null)) _otherUserId = value ? this.otherUserId : (string)null; }
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize&lt;Name&gt; to decide whether to write the member, so
        /// a field left null is omitted from the encoded message.
        /// </summary>
        private bool ShouldSerializeotherUserId() { return otherUserIdSpecified; }
        /// <summary>
        /// Reset&lt;Name&gt; follows the System.ComponentModel designer convention; here it returns
        /// the field to null.
        /// </summary>
        private void ResetotherUserId() { otherUserIdSpecified = false; }

        private string _searchKey;
        [ProtoMember(3, IsRequired = false, Name=@"searchKey", DataFormat = DataFormat.Default)]
        public string searchKey
        {
            // Same null-to-empty rule as otherUserId; assigning null through the setter is the
            // other way to mark the key absent.
            get { return _searchKey ?? string.Empty; }
            set { _searchKey = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool searchKeySpecified
        {
            get { return _searchKey != null; }
            set { if (value == (_searchKey==null)) _searchKey = value ? this.searchKey : (string)null; }
        }
        private bool ShouldSerializesearchKey() { return searchKeySpecified; }
        private void ResetsearchKey() { searchKeySpecified = false; }

        /// <summary>
        /// Created once with no setter, so callers add or clear items, and decoding appends entries
        /// into this same instance. An empty list writes nothing, so after a round trip an empty
        /// list and an absent one look the same.
        /// </summary>
        private readonly List<string> _userIdList = new List<string>();
        [ProtoMember(4, IsRequired = false, Name=@"userIdList", DataFormat = DataFormat.Default)]
        public List<string> userIdList
        {
            get { return _userIdList; }
        }

        /// <summary>
        /// Holds fields read from the wire that this class does not declare; GetExtensionObject
        /// creates it on demand only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Tags 1 and 2 are required and always written; tags 3 to 8 are written only when set,
    /// non-null or non-empty. Entries can arrive in list, updateList and allList at once, since
    /// nothing here ties them together.
    /// </summary>
    [ProtoContract(Name=@"FriendResponse")]
    [Serializable]
    public class FriendResponse : IExtensible
    {
        public FriendResponse() {}
        
        /// <summary>
        /// Required, so the echoed type is written even at its zero value.
        /// </summary>
        private EFriendRequestType _requestType;
        [ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = DataFormat.TwosComplement)]
        public EFriendRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        /// <summary>
        /// Required like requestType, so a receiver always gets a result value, zero included.
        /// </summary>
        private EFriendResultType _resultType;
        [ProtoMember(2, IsRequired = true, Name=@"resultType", DataFormat = DataFormat.TwosComplement)]
        public EFriendResultType resultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }
        private string _otherUserId;
        [ProtoMember(3, IsRequired = false, Name=@"otherUserId", DataFormat = DataFormat.Default)]
        public string otherUserId
        {
            get { return _otherUserId ?? string.Empty; }
            set { _otherUserId = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool otherUserIdSpecified
        {
            get { return _otherUserId != null; }
            set { if (value == (_otherUserId==null)) _otherUserId = value ? this.otherUserId : (string)null; }
        }
        private bool ShouldSerializeotherUserId() { return otherUserIdSpecified; }
        private void ResetotherUserId() { otherUserIdSpecified = false; }

        /// <summary>
        /// Fixed instance like the request's userIdList; each FriendInfo is written as a
        /// length-prefixed nested message under tag 4.
        /// </summary>
        private readonly List<FriendInfo> _list = new List<FriendInfo>();
        [ProtoMember(4, IsRequired = false, Name=@"list", DataFormat = DataFormat.Default)]
        public List<FriendInfo> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Starts null and is marked DefaultValue(null), so an unset allList is skipped on encode
        /// and stays null after decoding a message without tag 5; check for null before reading its
        /// lists.
        /// </summary>
        private AllList _allList = null;
        [ProtoMember(5, IsRequired = false, Name=@"allList", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public AllList allList
        {
            get { return _allList; }
            set { _allList = value; }
        }
        /// <summary>
        /// A separate repeated field under tag 6; it is filled and decoded independently of list.
        /// </summary>
        private readonly List<FriendInfo> _updateList = new List<FriendInfo>();
        [ProtoMember(6, IsRequired = false, Name=@"updateList", DataFormat = DataFormat.Default)]
        public List<FriendInfo> updateList
        {
            get { return _updateList; }
        }
        private string _resultMsg;
        [ProtoMember(7, IsRequired = false, Name=@"resultMsg", DataFormat = DataFormat.Default)]
        public string resultMsg
        {
            // An absent message reads as string.Empty, so resultMsgSpecified is the only way to
            // see whether text was sent.
            get { return _resultMsg ?? string.Empty; }
            set { _resultMsg = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool resultMsgSpecified
        {
            get { return _resultMsg != null; }
            set { if (value == (_resultMsg==null)) _resultMsg = value ? this.resultMsg : (string)null; }
        }
        private bool ShouldSerializeresultMsg() { return resultMsgSpecified; }
        private void ResetresultMsg() { resultMsgSpecified = false; }

        /// <summary>
        /// A nullable bool gives three states (absent, false and true); the getter folds absent
        /// into false.
        /// </summary>
        private bool? _isSearchValue;
        [ProtoMember(8, IsRequired = false, Name=@"isSearchValue", DataFormat = DataFormat.Default)]
        public bool isSearchValue
        {
            get { return _isSearchValue == null ? default(bool) : _isSearchValue.Value; }
            set { _isSearchValue = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool isSearchValueSpecified
        {
            get { return _isSearchValue != null; }
            // Setting true on an absent value stores false explicitly, so tag 8 is then written as
            // false; setting false clears it to null. Assigning isSearchValue directly, even
            // false, also marks it present.
            set { if (value == (_isSearchValue == null)) _isSearchValue = value ? this.isSearchValue : default(bool?); }
        }
        private bool ShouldSerializeisSearchValue() { return isSearchValueSpecified; }
        private void ResetisSearchValue() { isSearchValueSpecified = false; }
        /// <summary>
        /// Keeps unknown fields of a decoded response so they are written back on re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups four FriendInfo collections under tags 1 to 4. Each is fixed for the object's life
    /// and written only when it has items, so a receiver gets empty lists for categories the sender
    /// left out.
    /// </summary>
    [ProtoContract(Name=@"AllList")]
    [Serializable]
    public class AllList : IExtensible
    {
        public AllList() {}

        private readonly List<FriendInfo> _friendList = new List<FriendInfo>();
        [ProtoMember(1, IsRequired = false, Name=@"friendList", DataFormat = DataFormat.Default)]
        public List<FriendInfo> friendList
        {
            get { return _friendList; }
        }
        
        private readonly List<FriendInfo> _requestList = new List<FriendInfo>();
        [ProtoMember(2, IsRequired = false, Name=@"requestList", DataFormat = DataFormat.Default)]
        public List<FriendInfo> requestList
        {
            get { return _requestList; }
        }
        
        private readonly List<FriendInfo> _blackList = new List<FriendInfo>();
        [ProtoMember(3, IsRequired = false, Name=@"blackList", DataFormat = DataFormat.Default)]
        public List<FriendInfo> blackList
        {
            get { return _blackList; }
        }

        private readonly List<FriendInfo> _recommandList = new List<FriendInfo>();
        [ProtoMember(4, IsRequired = false, Name=@"recommandList", DataFormat = DataFormat.Default)]
        public List<FriendInfo> recommandList
        {
            get { return _recommandList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One user entry: tags 1 to 8 are required while 9 to 17 are optional. The required string
    /// getters return the stored value unchanged, so unlike the optional ones they can hand back
    /// null when never assigned.
    /// </summary>
    [ProtoContract(Name=@"FriendInfo")]
    [Serializable]
    public class FriendInfo : IExtensible
    {
        public FriendInfo() {}
        
        /// <summary>
        /// No null coalescing here, so userId is null on a new instance until it is assigned or
        /// decoded.
        /// </summary>
        private string _userId;
        [ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private string _userName;
        [ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private string _headImage;
        [ProtoMember(3, IsRequired = true, Name=@"headImage", DataFormat = DataFormat.Default)]
        public string headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value costs ten bytes on the wire
        /// while small non-negative values stay short.
        /// </summary>
        private int _career;
        [ProtoMember(4, IsRequired = true, Name=@"career", DataFormat = DataFormat.TwosComplement)]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }
        private string _lastLoginTip;
        [ProtoMember(5, IsRequired = true, Name=@"lastLoginTip", DataFormat = DataFormat.Default)]
        public string lastLoginTip
        {
            get { return _lastLoginTip; }
            set { _lastLoginTip = value; }
        }
        /// <summary>
        /// FixedSize stores the float as a 4-byte fixed-width value.
        /// </summary>
        private float _lastLoginTime;
        [ProtoMember(6, IsRequired = true, Name=@"lastLoginTime", DataFormat = DataFormat.FixedSize)]
        public float lastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }
        private int _level;
        [ProtoMember(7, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _unionName;
        [ProtoMember(8, IsRequired = true, Name=@"unionName", DataFormat = DataFormat.Default)]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }
        /// <summary>
        /// Nullable so that 'not sent' differs from false; the getter reports an absent state as
        /// false.
        /// </summary>
        private bool? _giveState;
        [ProtoMember(9, IsRequired = false, Name=@"giveState", DataFormat = DataFormat.Default)]
        public bool giveState
        {
            get { return _giveState == null ? default(bool) : _giveState.Value; }
            set { _giveState = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool giveStateSpecified
        {
            get { return _giveState != null; }
            // Setting true on an absent state stores false, so tag 9 is then written; setting
            // false clears it to null.
            set { if (value == (_giveState == null)) _giveState = value ? this.giveState : default(bool?); }
        }
        private bool ShouldSerializegiveState() { return giveStateSpecified; }
        private void ResetgiveState() { giveStateSpecified = false; }

        private bool? _receiveState;
        [ProtoMember(10, IsRequired = false, Name=@"receiveState", DataFormat = DataFormat.Default)]
        public bool receiveState
        {
            get { return _receiveState == null ? default(bool) : _receiveState.Value; }
            set { _receiveState = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool receiveStateSpecified
        {
            get { return _receiveState != null; }
            set { if (value == (_receiveState == null)) _receiveState = value ? this.receiveState : default(bool?); }
        }
        private bool ShouldSerializereceiveState() { return receiveStateSpecified; }
        private void ResetreceiveState() { receiveStateSpecified = false; }

        private string _headbox;
        [ProtoMember(11, IsRequired = false, Name=@"headbox", DataFormat = DataFormat.Default)]
        public string headbox
        {
            // An absent headbox reads as string.Empty; headboxSpecified tells whether tag 11 was
            // present.
            get { return _headbox ?? string.Empty; }
            set { _headbox = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool headboxSpecified
        {
            get { return _headbox != null; }
            set { if (value == (_headbox==null)) _headbox = value ? this.headbox : (string)null; }
        }
        private bool ShouldSerializeheadbox() { return headboxSpecified; }
        private void Resetheadbox() { headboxSpecified = false; }

        private string _groupId;
        [ProtoMember(12, IsRequired = false, Name=@"groupId", DataFormat = DataFormat.Default)]
        public string groupId
        {
            get { return _groupId ?? string.Empty; }
            set { _groupId = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool groupIdSpecified
        {
            get { return _groupId != null; }
            set { if (value == (_groupId==null)) _groupId = value ? this.groupId : (string)null; }
        }
        private bool ShouldSerializegroupId() { return groupIdSpecified; }
        private void ResetgroupId() { groupIdSpecified = false; }

        private string _groupName;
        [ProtoMember(13, IsRequired = false, Name=@"groupName", DataFormat = DataFormat.Default)]
        public string groupName
        {
            get { return _groupName ?? string.Empty; }
            set { _groupName = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool groupNameSpecified
        {
            get { return _groupName != null; }
            set { if (value == (_groupName==null)) _groupName = value ? this.groupName : (string)null; }
        }
        private bool ShouldSerializegroupName() { return groupNameSpecified; }
        private void ResetgroupName() { groupNameSpecified = false; }

        /// <summary>
        /// Absent reads as 0; fightingSpecified tells a missing value from a real 0.
        /// </summary>
        private int? _fighting;
        [ProtoMember(14, IsRequired = false, Name=@"fighting", DataFormat = DataFormat.TwosComplement)]
        public int fighting
        {
            get { return _fighting == null ? default(int) : _fighting.Value; }
            set { _fighting = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool fightingSpecified
        {
            get { return _fighting != null; }
            set { if (value == (_fighting == null)) _fighting = value ? this.fighting : default(int?); }
        }
        private bool ShouldSerializefighting() { return fightingSpecified; }
        private void Resetfighting() { fightingSpecified = false; }

        /// <summary>
        /// A nested message typed in FashionService; null means tag 15 is not written, and decoding
        /// a message without it leaves this null.
        /// </summary>
        private FashionService.FashionUsed _fashionUsed = null;
        [ProtoMember(15, IsRequired = false, Name=@"fashionUsed", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public FashionService.FashionUsed fashionUsed
        {
            get { return _fashionUsed; }
            set { _fashionUsed = value; }
        }
        private int? _vip;
        [ProtoMember(16, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            // Same absent-means-0 rule as fighting; vipSpecified tells the cases apart.
            get { return _vip == null ? default(int) : _vip.Value; }
            set { _vip = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool vipSpecified
        {
            get { return _vip != null; }
            set { if (value == (_vip == null)) _vip = value ? this.vip : default(int?); }
        }
        private bool ShouldSerializevip() { return vipSpecified; }
        private void Resetvip() { vipSpecified = false; }

        private int? _sex;
        [ProtoMember(17, IsRequired = false, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            // Same pattern again: an absent value reads as 0, and assigning any value, 0 included,
            // marks tag 17 present.
            get { return _sex == null ? default(int) : _sex.Value; }
            set { _sex = value; }
        }
        [XmlIgnoreAttribute, Browsable(false)]
        public bool sexSpecified
        {
            get { return _sex != null; }
            set { if (value == (_sex == null)) _sex = value ? this.sex : default(int?); }
        }
        private bool ShouldSerializesex() { return sexSpecified; }
        private void Resetsex() { sexSpecified = false; }
        /// <summary>
        /// Extension storage for fields this class does not declare, created only on request.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
