/*
 * Defines protobuf-net message contracts: an arena response with its nested damage records, an
 * empty logout request/response pair, and a holder class for two player enums. Each optional
 * scalar is kept in a nullable backing field, so null means absent. Its getter substitutes a
 * default value. Its Specified property together with its ShouldSerialize and Reset methods lets
 * protobuf-net write the field only when it was actually assigned. Repeated fields are readonly
 * lists created with the object, so they are never null and callers fill them in place. Every
 * class also keeps an extension object that holds wire fields not declared here.
 */
namespace PeakArenaService
{
  /// <summary>
  /// Wire tags run from 1 to 19. Only tag 1 is required; the others are optional scalars, nested
  /// messages or repeated lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgArenaResponse")]
  public class MsgArenaResponse : global::ProtoBuf.IExtensible
  {
    public MsgArenaResponse() {}
    
    /// <summary>
    /// A plain non-nullable field with IsRequired set, so it is always written and has no Specified
    /// or ShouldSerialize companion.
    /// </summary>
    private eArenaType _arenaType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"arenaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eArenaType arenaType
    {
      get { return _arenaType; }
      set { _arenaType = value; }
    }
    /// <summary>
    /// A null backing value is what marks this field as absent; the public getter never exposes
    /// that null.
    /// </summary>
    private eArenaResultType? _arenaResultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"arenaResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eArenaResultType arenaResultType
    {
      // When unset, this reads as ARENA_SUCCESS. A reader therefore cannot tell an explicit
      // success from a missing field without checking arenaResultTypeSpecified.
      get { return _arenaResultType ?? eArenaResultType.ARENA_SUCCESS; }
      set { _arenaResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool arenaResultTypeSpecified
    {
      get { return this._arenaResultType != null; }
      // The field changes only when the requested state differs from the current one. For example,
      // setting true while it is null stores the getter's fallback, ARENA_SUCCESS, so the field
      // becomes present. Setting false while a value is held clears it to null. Setting true on an
      // already present value leaves that value as it is.
      set { if (value == (this._arenaResultType == null)) this._arenaResultType = value ? this.arenaResultType : (eArenaResultType?)null; } 
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize methods by naming convention and skips writing the member
    /// when this returns false.
    /// </summary>
    private bool ShouldSerializearenaResultType() { return arenaResultTypeSpecified; }
    /// <summary>
    /// protobuf-net calls Reset methods by convention to clear a member; here that nulls the
    /// backing field through the Specified setter.
    /// </summary>
    private void ResetarenaResultType() { arenaResultTypeSpecified = false; }

    private ArenaData _arenaData;
    /// <summary>
    /// DefaultValue(null) marks null as the default, so an unassigned nested message is left off
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"arenaData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaData arenaData
    {
      get { return _arenaData; }
      set { _arenaData = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so deserialization appends received items to it.
    /// Replacing the list is not possible; only its contents can change.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArenaInfo> _listInfo = new global::System.Collections.Generic.List<ArenaInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"listInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaInfo> listInfo
    {
      get { return _listInfo; }
    }
  
    private readonly global::System.Collections.Generic.List<ArenaRecord> _listRecord = new global::System.Collections.Generic.List<ArenaRecord>();
    [global::ProtoBuf.ProtoMember(5, Name=@"listRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaRecord> listRecord
    {
      get { return _listRecord; }
    }
  
    /// <summary>
    /// An unset place reads as 0, yet it is not written; a receiver sees the field as missing
    /// rather than as an explicit 0.
    /// </summary>
    private int? _place;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"place", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int place
    {
      get { return _place ?? default(int); }
      set { _place = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool placeSpecified
    {
      get { return this._place != null; }
      set { if (value == (this._place == null)) this._place = value ? this.place : (int?)null; } 
    }
    private bool ShouldSerializeplace() { return placeSpecified; }
    private void Resetplace() { placeSpecified = false; }

    private string _resultTip;
    /// <summary>
    /// Strings use the same nullable scheme: null means absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"resultTip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resultTip
    {
      // An unset tip reads as an empty string instead of null, so callers can use the value
      // without a null check.
      get { return _resultTip ?? ""; }
      set { _resultTip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTipSpecified
    {
      get { return this._resultTip != null; }
      // Setting this to true on an unset tip stores an empty string, which is then written as a
      // present, zero-length field.
      set { if (value == (this._resultTip == null)) this._resultTip = value ? this.resultTip : (string)null; } 
    }
    private bool ShouldSerializeresultTip() { return resultTipSpecified; }
    private void ResetresultTip() { resultTipSpecified = false; }

    /// <summary>
    /// The optional int fields at tags 8 to 15 all repeat the pattern described for place: a
    /// nullable backing field, a getter that falls back to 0, and Specified/ShouldSerialize/Reset
    /// companions.
    /// </summary>
    private int? _maxChallengeCount;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxChallengeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxChallengeCount
    {
      get { return _maxChallengeCount ?? default(int); }
      set { _maxChallengeCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxChallengeCountSpecified
    {
      get { return this._maxChallengeCount != null; }
      set { if (value == (this._maxChallengeCount == null)) this._maxChallengeCount = value ? this.maxChallengeCount : (int?)null; } 
    }
    private bool ShouldSerializemaxChallengeCount() { return maxChallengeCountSpecified; }
    private void ResetmaxChallengeCount() { maxChallengeCountSpecified = false; }

    private int? _buyCount;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyCount
    {
      get { return _buyCount ?? default(int); }
      set { _buyCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyCountSpecified
    {
      get { return this._buyCount != null; }
      set { if (value == (this._buyCount == null)) this._buyCount = value ? this.buyCount : (int?)null; } 
    }
    private bool ShouldSerializebuyCount() { return buyCountSpecified; }
    private void ResetbuyCount() { buyCountSpecified = false; }

    private int? _currentBuyCost;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"currentBuyCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentBuyCost
    {
      get { return _currentBuyCost ?? default(int); }
      set { _currentBuyCost = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currentBuyCostSpecified
    {
      get { return this._currentBuyCost != null; }
      set { if (value == (this._currentBuyCost == null)) this._currentBuyCost = value ? this.currentBuyCost : (int?)null; } 
    }
    private bool ShouldSerializecurrentBuyCost() { return currentBuyCostSpecified; }
    private void ResetcurrentBuyCost() { currentBuyCostSpecified = false; }

    private int? _challengeCount;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"challengeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int challengeCount
    {
      get { return _challengeCount ?? default(int); }
      set { _challengeCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool challengeCountSpecified
    {
      get { return this._challengeCount != null; }
      set { if (value == (this._challengeCount == null)) this._challengeCount = value ? this.challengeCount : (int?)null; } 
    }
    private bool ShouldSerializechallengeCount() { return challengeCountSpecified; }
    private void ResetchallengeCount() { challengeCountSpecified = false; }

    private int? _cdTime;
    /// <summary>
    /// TwosComplement uses a plain varint encoding. Small non-negative values take one byte, but
    /// any negative int is sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cdTime
    {
      get { return _cdTime ?? default(int); }
      set { _cdTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cdTimeSpecified
    {
      get { return this._cdTime != null; }
      set { if (value == (this._cdTime == null)) this._cdTime = value ? this.cdTime : (int?)null; } 
    }
    private bool ShouldSerializecdTime() { return cdTimeSpecified; }
    private void ResetcdTime() { cdTimeSpecified = false; }

    private int? _gainCurrencyPerHour;
    /// <summary>
    /// Because the getter falls back to 0, an unsent rate and an explicit 0 read the same unless
    /// gainCurrencyPerHourSpecified is checked.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"gainCurrencyPerHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gainCurrencyPerHour
    {
      get { return _gainCurrencyPerHour ?? default(int); }
      set { _gainCurrencyPerHour = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainCurrencyPerHourSpecified
    {
      get { return this._gainCurrencyPerHour != null; }
      set { if (value == (this._gainCurrencyPerHour == null)) this._gainCurrencyPerHour = value ? this.gainCurrencyPerHour : (int?)null; } 
    }
    private bool ShouldSerializegainCurrencyPerHour() { return gainCurrencyPerHourSpecified; }
    private void ResetgainCurrencyPerHour() { gainCurrencyPerHourSpecified = false; }

    private int? _resetCost;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"resetCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resetCost
    {
      get { return _resetCost ?? default(int); }
      set { _resetCost = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resetCostSpecified
    {
      get { return this._resetCost != null; }
      set { if (value == (this._resetCost == null)) this._resetCost = value ? this.resetCost : (int?)null; } 
    }
    private bool ShouldSerializeresetCost() { return resetCostSpecified; }
    private void ResetresetCost() { resetCostSpecified = false; }

    private int? _placeUp;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"placeUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int placeUp
    {
      get { return _placeUp ?? default(int); }
      set { _placeUp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool placeUpSpecified
    {
      get { return this._placeUp != null; }
      set { if (value == (this._placeUp == null)) this._placeUp = value ? this.placeUp : (int?)null; } 
    }
    private bool ShouldSerializeplaceUp() { return placeUpSpecified; }
    private void ResetplaceUp() { placeUpSpecified = false; }

    /// <summary>
    /// A repeated field like listInfo and listRecord: never null, filled in place, and written one
    /// element per tag in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PeakArenaDetailRecord> _challengeRecords = new global::System.Collections.Generic.List<PeakArenaDetailRecord>();
    [global::ProtoBuf.ProtoMember(16, Name=@"challengeRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PeakArenaDetailRecord> challengeRecords
    {
      get { return _challengeRecords; }
    }
  
    private HurtRecord _hurtDetail;
    /// <summary>
    /// Optional nested message; null means it is omitted from the output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"hurtDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HurtRecord hurtDetail
    {
      get { return _hurtDetail; }
      set { _hurtDetail = value; }
    }
    private readonly global::System.Collections.Generic.List<uint> _alreadyGetRewardId = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// FixedSize makes each id a 4-byte fixed32. Without IsPacked, every element is written with
    /// its own tag, so five ids cost five tags plus twenty bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name=@"alreadyGetRewardId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<uint> alreadyGetRewardId
    {
      get { return _alreadyGetRewardId; }
    }
  
    private uint? _currentScore;
    /// <summary>
    /// FixedSize always spends 4 bytes on the value. A score of 5 takes 4 bytes here but would take
    /// 1 byte as a varint, while values of 2^28 or more are smaller this way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"currentScore", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint currentScore
    {
      get { return _currentScore ?? default(uint); }
      set { _currentScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currentScoreSpecified
    {
      get { return this._currentScore != null; }
      // Same toggle rule as the other Specified setters: turning it on while unset stores 0, which
      // is then written.
      set { if (value == (this._currentScore == null)) this._currentScore = value ? this.currentScore : (uint?)null; } 
    }
    private bool ShouldSerializecurrentScore() { return currentScoreSpecified; }
    private void ResetcurrentScore() { currentScoreSpecified = false; }

    /// <summary>
    /// Lazily created storage for fields that arrive with tags this class does not declare; it
    /// stays null until something needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false, this can return null when no unknown fields were seen. With
    /// true, it allocates storage through the ref field so the extension data can be kept and
    /// written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups per-hero damage values for one team id into two lists, one for each side;
  /// MsgArenaResponse carries it at tag 17.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HurtRecord")]
  public class HurtRecord : global::ProtoBuf.IExtensible
  {
    public HurtRecord() {}
    
    private uint _teamId;
    /// <summary>
    /// A required fixed32, so it is always written as 4 bytes, even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint teamId
    {
      get { return _teamId; }
      set { _teamId = value; }
    }
    /// <summary>
    /// Both lists are readonly and start empty. Deserialization appends to them, and order on the
    /// wire follows list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HurtValue> _myHurtValue = new global::System.Collections.Generic.List<HurtValue>();
    [global::ProtoBuf.ProtoMember(2, Name=@"myHurtValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HurtValue> myHurtValue
    {
      get { return _myHurtValue; }
    }
  
    private readonly global::System.Collections.Generic.List<HurtValue> _enemyHurtValue = new global::System.Collections.Generic.List<HurtValue>();
    [global::ProtoBuf.ProtoMember(3, Name=@"enemyHurtValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HurtValue> enemyHurtValue
    {
      get { return _enemyHurtValue; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single hero-to-amount pair; both fields are required, so neither has a Specified companion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HurtValue")]
  public class HurtValue : global::ProtoBuf.IExtensible
  {
    public HurtValue() {}
    
    private string _heroId;
    /// <summary>
    /// The string id is required, unlike the optional strings in MsgArenaResponse, and it is not
    /// wrapped in the nullable/Specified scheme.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private ulong _value;
    /// <summary>
    /// FixedSize on a ulong gives fixed64: always 8 bytes, so large amounts cost no more than small
    /// ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace PlayerLogoutService
{
  /// <summary>
  /// Declares no fields. An instance serializes to nothing except any retained extension data, so
  /// the message type alone carries its meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerLogoutRequest")]
  public class PlayerLogoutRequest : global::ProtoBuf.IExtensible
  {
    public PlayerLogoutRequest() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Also field-free, like the request, so an empty payload is a valid response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerLogoutResponse")]
  public class PlayerLogoutResponse : global::ProtoBuf.IExtensible
  {
    public PlayerLogoutResponse() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
namespace PlayerService
{
  /// <summary>
  /// The class itself declares no data fields; it only scopes the two nested enums and keeps the
  /// extension hook.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerEnum")]
  public class PlayerEnum : global::ProtoBuf.IExtensible
  {
    public PlayerEnum() {}
    
    /// <summary>
    /// Has one member, so 0 is the only named value for this enum.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EPlayerRequestType")]
    public enum EPlayerRequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"COMMON_MESSAGE", Value=0)]
      COMMON_MESSAGE = 0
    }
  
    /// <summary>
    /// The enum name is used as spelled, since the ProtoContract name must match it for the wire
    /// contract. SUCCESS is 0, which is also the default value of the enum type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EPlayerResulttType")]
    public enum EPlayerResulttType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
      FAIL = 1
    }
  
    /// <summary>
    /// Same lazy extension storage as in the other messages, so unknown fields sent with this
    /// message can be preserved.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
