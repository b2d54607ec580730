/*
 * Defines the protobuf-net contracts for an arena response and the nested messages it carries.
 * MsgArenaResponse has one required arena type, and everything else is optional or repeated:
 * result codes, arena data, info and record lists, place, costs, score, a HistoryRankingRise and
 * an ArenaHistoryResponse. ArenaHistoryResponse in turn holds lists of ArenaHistoryRewardSum and
 * ArenaHisRewardView. Optional scalars sit in nullable backing fields, and each has a Specified
 * property plus ShouldSerialize and Reset methods, so protobuf-net writes the value only when it
 * was assigned. Every class keeps an extension object that holds fields the receiver does not
 * know.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
namespace ArenaService
{
  //===============================响应==========================

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgArenaResponse")]
  public class MsgArenaResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through this parameterless constructor when it deserializes,
    /// so removing it or adding required constructor arguments would break reading the message.
    /// </summary>
    public MsgArenaResponse() {}
    
    /// <summary>
    /// The one required field of the response. IsRequired makes protobuf-net always write it, even
    /// when it holds the enum's zero value. TwosComplement encodes it as a plain varint.
    /// </summary>
    private eArenaType _arenaType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"arenaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eArenaType arenaType
    {
      get { return _arenaType; }
      set { _arenaType = value; }
    }
    /// <summary>
    /// Null here means field 2 was never set. The getter then reports ARENA_SUCCESS, so a reader
    /// cannot tell "absent" from "success" without checking arenaResultTypeSpecified.
    /// </summary>
    private global::ArenaService.eArenaResultType? _arenaResultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"arenaResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eArenaResultType arenaResultType
    {
      get { return _arenaResultType ?? eArenaResultType.ARENA_SUCCESS; }
      set { _arenaResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool arenaResultTypeSpecified
    {
      get { return _arenaResultType != null; }
      // The setter only acts when the requested state differs from the current one. Setting true
      // on a null field stores the getter's fallback (ARENA_SUCCESS), which makes that value
      // explicit so it gets serialized. Setting false on a set field clears it back to null.
      // Setting true on an already set field keeps its value.
      set { if (value == (_arenaResultType == null)) _arenaResultType = value ? this.arenaResultType : (eArenaResultType?)null; }
    }
    /// <summary>
    /// protobuf-net finds these private ShouldSerialize and Reset methods by their name pattern
    /// through reflection. It writes field 2 only when the first returns true, and the second
    /// clears the field. Renaming either one silently changes what goes on the wire.
    /// </summary>
    private bool ShouldSerializearenaResultType() { return arenaResultTypeSpecified; }
    private void ResetarenaResultType() { arenaResultTypeSpecified = false; }
    
    /// <summary>
    /// Sub-message reference: when it is null, field 3 is omitted entirely. When it is non-null,
    /// the message is written length-prefixed, even if all its own fields are empty.
    /// </summary>
    private ArenaData _arenaData;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"arenaData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaData arenaData
    {
      get { return _arenaData; }
      set { _arenaData = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter, so callers fill it with Add. Deserialization
    /// appends into this same instance. An empty list writes nothing for field 4.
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
    /// Unset reads as 0 through the getter, so a place of 0 and a missing place look the same
    /// unless placeSpecified is checked. Assigning 0 explicitly still marks the field as present
    /// and writes it.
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
      get { return _place != null; }
      set { if (value == (_place == null)) _place = value ? this.place : (int?)null; }
    }
    private bool ShouldSerializeplace() { return placeSpecified; }
    private void Resetplace() { placeSpecified = false; }
    
    /// <summary>
    /// Repeated sub-messages for field 7. Each element is written as its own length-prefixed entry,
    /// in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HurtValue> _hurtValue = new global::System.Collections.Generic.List<HurtValue>();
    [global::ProtoBuf.ProtoMember(7, Name=@"hurtValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HurtValue> hurtValue
    {
      get { return _hurtValue; }
    }
  
    /// <summary>
    /// Repeated strings, field 8. Order is preserved on the wire, and each element gets its own
    /// tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _atkList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(8, Name=@"atkList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> atkList
    {
      get { return _atkList; }
    }
  
    /// <summary>
    /// Nested ranking message, field 9. It is written only when the reference is non-null.
    /// </summary>
    private HistoryRankingRise _history;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HistoryRankingRise history
    {
      get { return _history; }
      set { _history = value; }
    }
    /// <summary>
    /// Optional cost, following the same nullable pattern as place: absent reads as 0, and
    /// resetCostSpecified tells the two apart.
    /// </summary>
    private int? _resetCost;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"resetCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resetCost
    {
      get { return _resetCost ?? default(int); }
      set { _resetCost = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resetCostSpecified
    {
      get { return _resetCost != null; }
      set { if (value == (_resetCost == null)) _resetCost = value ? this.resetCost : (int?)null; }
    }
    private bool ShouldSerializeresetCost() { return resetCostSpecified; }
    private void ResetresetCost() { resetCostSpecified = false; }
    
    /// <summary>
    /// Optional cost, field 11. It follows the same presence rules as resetCost.
    /// </summary>
    private int? _buyTimesCost;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"buyTimesCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyTimesCost
    {
      get { return _buyTimesCost ?? default(int); }
      set { _buyTimesCost = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyTimesCostSpecified
    {
      get { return _buyTimesCost != null; }
      set { if (value == (_buyTimesCost == null)) _buyTimesCost = value ? this.buyTimesCost : (int?)null; }
    }
    private bool ShouldSerializebuyTimesCost() { return buyTimesCostSpecified; }
    private void ResetbuyTimesCost() { buyTimesCostSpecified = false; }
    
    /// <summary>
    /// Optional count, field 12. Absent reads as 0.
    /// </summary>
    private int? _buyTimes;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyTimes
    {
      get { return _buyTimes ?? default(int); }
      set { _buyTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyTimesSpecified
    {
      get { return _buyTimes != null; }
      set { if (value == (_buyTimes == null)) _buyTimes = value ? this.buyTimes : (int?)null; }
    }
    private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
    private void ResetbuyTimes() { buyTimesSpecified = false; }
    
    /// <summary>
    /// Optional score, field 13. Because TwosComplement is used, a negative value is written as a
    /// ten-byte varint.
    /// </summary>
    private int? _currentScore;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"currentScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentScore
    {
      get { return _currentScore ?? default(int); }
      set { _currentScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currentScoreSpecified
    {
      get { return _currentScore != null; }
      set { if (value == (_currentScore == null)) _currentScore = value ? this.currentScore : (int?)null; }
    }
    private bool ShouldSerializecurrentScore() { return currentScoreSpecified; }
    private void ResetcurrentScore() { currentScoreSpecified = false; }
    
    /// <summary>
    /// Repeated ints without IsPacked, so each value is written with its own field-14 tag rather
    /// than in one packed block. For example, three values produce three separate tag and varint
    /// pairs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _getCount = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(14, Name=@"getCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> getCount
    {
      get { return _getCount; }
    }

    /// <summary>
    /// Nested history-reward message, field 15. Even an instance whose two lists are empty still
    /// emits a zero-length field here, so the receiver gets a non-null object.
    /// </summary>
    private ArenaHistoryResponse _historyReward;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"historyReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArenaHistoryResponse historyReward
    {
      get { return _historyReward; }
      set { _historyReward = value; }
    }

    /// <summary>
    /// A second result code, independent of arenaResultType and stored as field 16. It uses the
    /// same fallback: ARENA_SUCCESS when unset.
    /// </summary>
    private global::ArenaService.eArenaResultType? _gainRewardResult;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"gainRewardResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eArenaResultType gainRewardResult
    {
      get { return _gainRewardResult ?? eArenaResultType.ARENA_SUCCESS; }
      set { _gainRewardResult = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainRewardResultSpecified
    {
      get { return _gainRewardResult != null; }
      // The same presence toggle as arenaResultTypeSpecified: switching it on stores
      // ARENA_SUCCESS, and switching it off clears the field.
      set { if (value == (_gainRewardResult == null)) _gainRewardResult = value ? this.gainRewardResult : (eArenaResultType?)null; }
    }
    private bool ShouldSerializegainRewardResult() { return gainRewardResultSpecified; }
    private void ResetgainRewardResult() { gainRewardResultSpecified = false; }

    /// <summary>
    /// Storage for fields that were read but do not match any ProtoMember here. It stays null until
    /// the library asks for it with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Ranking change carried in field 9 of the response. Fields 1, 2 and 4 are required, and
  /// goldAward (3) is optional, so the tag numbers do not follow the declaration order of required
  /// versus optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryRankingRise")]
  public class HistoryRankingRise : global::ProtoBuf.IExtensible
  {
    public HistoryRankingRise() {}
    
    /// <summary>
    /// Required: always written, including when the value is 0, because IsRequired bypasses the
    /// default-value check.
    /// </summary>
    private int _historyRanking;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"historyRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int historyRanking
    {
      get { return _historyRanking; }
      set { _historyRanking = value; }
    }
    private int _currentRanking;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"currentRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentRanking
    {
      get { return _currentRanking; }
      set { _currentRanking = value; }
    }
    /// <summary>
    /// The only optional member of this message. When it is absent the getter returns 0, and
    /// goldAwardSpecified distinguishes a missing award from an award of 0.
    /// </summary>
    private int? _goldAward;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goldAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldAward
    {
      get { return _goldAward ?? default(int); }
      set { _goldAward = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goldAwardSpecified
    {
      get { return _goldAward != null; }
      set { if (value == (_goldAward == null)) _goldAward = value ? this.goldAward : (int?)null; }
    }
    private bool ShouldSerializegoldAward() { return goldAwardSpecified; }
    private void ResetgoldAward() { goldAwardSpecified = false; }
    
    /// <summary>
    /// Required tag 4, which follows the optional tag 3. On the wire, fields are written in
    /// ascending tag order.
    /// </summary>
    private int _rankingUp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rankingUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankingUp
    {
      get { return _rankingUp; }
      set { _rankingUp = value; }
    }
    /// <summary>
    /// Keeps unknown fields of this message, created only on demand by the library.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Container with only two repeated fields. With both lists empty it serializes to zero bytes,
  /// which is still a valid message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaHistoryResponse")]
  public class ArenaHistoryResponse : global::ProtoBuf.IExtensible
  {
    public ArenaHistoryResponse() {}

    /// <summary>
    /// Readonly list for tag 1, filled by Add. Each entry becomes one length-prefixed
    /// ArenaHistoryRewardSum.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArenaHistoryRewardSum> _rewardSum = new global::System.Collections.Generic.List<ArenaHistoryRewardSum>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rewardSum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaHistoryRewardSum> rewardSum
    {
      get { return _rewardSum; }
    }

    /// <summary>
    /// Readonly list for tag 2. Deserialization appends into it, so reusing an instance for a
    /// second read accumulates entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArenaHisRewardView> _rewardView = new global::System.Collections.Generic.List<ArenaHisRewardView>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardView", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArenaHisRewardView> rewardView
    {
      get { return _rewardView; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Item id and count pair. Both are required, so both are written even when they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaHistoryRewardSum")]
  public class ArenaHistoryRewardSum : global::ProtoBuf.IExtensible
  {
    public ArenaHistoryRewardSum() {}
    
    private int _itemId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// Count stored as a plain varint. A negative count would cost ten bytes on the wire.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reward id paired with a flag. Both are required, so a false flag is still written explicitly
  /// as varint 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaHisRewardView")]
  public class ArenaHisRewardView : global::ProtoBuf.IExtensible
  {
    public ArenaHisRewardView() {}
    
    private int _rewardId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardId
    {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    /// <summary>
    /// The bool is encoded as a varint: 1 for true, 0 for false.
    /// </summary>
    private bool _gainReward;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gainReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool gainReward
    {
      get { return _gainReward; }
      set { _gainReward = value; }
    }
    /// <summary>
    /// Unknown-field storage, handled in the same way as the other messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
