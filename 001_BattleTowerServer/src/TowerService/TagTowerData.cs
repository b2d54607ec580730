/*
 * Defines the protocol-buffer message contracts for the tower feature, which protobuf-net reads
 * and writes. TagTowerData holds a userId together with tower state lists and optional scalars.
 * MsgTowerRequest and MsgTowerResponse each carry a required towerType and can both embed a
 * TagTowerData. MsgTowerResponse also nests a TowerSweepRspMsg, which wraps a list of
 * RewardInfoMsg entries. Optional scalars live in nullable fields so that "unset" and "set to the
 * default" stay distinct on the wire, and each message keeps unknown fields in its own extension
 * object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace TowerService {
  #region Messages

  /// <summary>
  /// State record keyed by the required userId; it is embedded as towerData in both MsgTowerRequest
  /// and MsgTowerResponse, so changing any of its field numbers changes the wire format of both
  /// messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagTowerData")]
  public class TagTowerData : pb::IExtensible {
    private string _userId;
    /// <summary>
    /// Each element of these message lists is written as its own length-prefixed nested message
    /// under the list's field number.
    /// </summary>
    private readonly List<global::TowerService.TagTowerEnemyInfo> _enemys = new List<global::TowerService.TagTowerEnemyInfo>();
    private readonly List<global::TowerService.TagTowerHeroChange> _heroChageMap = new List<global::TowerService.TagTowerHeroChange>();
    /// <summary>
    /// These four bool lists are separate repeated fields; without IsPacked each element is written
    /// as its own tag-and-value pair, and nothing in this class keeps their lengths equal to one
    /// another.
    /// </summary>
    private readonly List<bool> _towerOpenList = new List<bool>();
    private readonly List<bool> _towerFirstList = new List<bool>();
    private readonly List<bool> _towerGetArardList = new List<bool>();
    private readonly List<bool> _towerBeatList = new List<bool>();
    private readonly List<global::TowerService.TagTowerHeadInfo> _headInfos = new List<global::TowerService.TagTowerHeadInfo>();
    /// <summary>
    /// Nullable backing fields let the matching Specified flag tell an absent field from one
    /// explicitly set to 0 or 0f.
    /// </summary>
    private int? _currTowerID;
    private int? _refreshTimes;
    private int? _enemyTowerID;
    private string _enemyArmyInfo;
    private float? _magicPercent;
    /// <summary>
    /// Plain int rather than int? because field 14 is required and is always written, even when it
    /// is 0.
    /// </summary>
    private int _canSweepFloor;
    /// <summary>
    /// Holds fields read from the wire that this contract does not declare, so they are written
    /// back out unchanged; it is created lazily through GetExtensionObject.
    /// </summary>
    private pb::IExtension extensionObject;

    /// <summary>
    /// Field 1 is marked required, so every serialized TagTowerData carries a userId entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currTowerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currTowerID
    {
      // An unset value reads as 0, so callers must check currTowerIDSpecified to tell "never set"
      // from tower 0.
      get { return _currTowerID ?? default(int); }
      set { _currTowerID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currTowerIDSpecified
    {
      get { return _currTowerID != null; }
      // The assignment runs only when the requested state differs from the current one. On a fresh
      // object, setting true stores this.currTowerID, which is 0, and setting false discards the
      // value. Setting true when a value is already held leaves it untouched.
      set { if (value == (_currTowerID == null)) _currTowerID = value ? this.currTowerID : (int?)null; }
    }
    /// <summary>
    /// protobuf-net looks up ShouldSerialize{Name} and Reset{Name} by name, so this keeps an unset
    /// currTowerID off the wire and Reset returns it to unset; renaming either method or the
    /// property breaks that link without any error.
    /// </summary>
    private bool ShouldSerializecurrTowerID() { return currTowerIDSpecified; }
    private void ResetcurrTowerID() { currTowerIDSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refreshTimes
    {
      get { return _refreshTimes ?? default(int); }
      set { _refreshTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool refreshTimesSpecified
    {
      get { return _refreshTimes != null; }
      set { if (value == (_refreshTimes == null)) _refreshTimes = value ? this.refreshTimes : (int?)null; }
    }
    private bool ShouldSerializerefreshTimes() { return refreshTimesSpecified; }
    private void ResetrefreshTimes() { refreshTimesSpecified = false; }

    /// <summary>
    /// Repeated fields expose only a getter over a readonly list; the deserializer appends into it,
    /// callers must Add or Clear rather than replace it, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"enemys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::TowerService.TagTowerEnemyInfo> enemys
    {
      get { return _enemys; }
    }
  
    [global::ProtoBuf.ProtoMember(5, Name=@"heroChageMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::TowerService.TagTowerHeroChange> heroChageMap
    {
      get { return _heroChageMap; }
    }
  
    [global::ProtoBuf.ProtoMember(6, Name=@"towerOpenList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> towerOpenList
    {
      get { return _towerOpenList; }
    }
  
    [global::ProtoBuf.ProtoMember(7, Name=@"towerFirstList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> towerFirstList
    {
      get { return _towerFirstList; }
    }
  
    [global::ProtoBuf.ProtoMember(8, Name=@"towerGetArardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> towerGetArardList
    {
      get { return _towerGetArardList; }
    }
  
    [global::ProtoBuf.ProtoMember(9, Name=@"towerBeatList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> towerBeatList
    {
      get { return _towerBeatList; }
    }
  
    [global::ProtoBuf.ProtoMember(10, Name=@"headInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::TowerService.TagTowerHeadInfo> headInfos
    {
      get { return _headInfos; }
    }
  
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"enemyTowerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enemyTowerID
    {
      get { return _enemyTowerID ?? default(int); }
      set { _enemyTowerID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyTowerIDSpecified
    {
      get { return _enemyTowerID != null; }
      set { if (value == (_enemyTowerID == null)) _enemyTowerID = value ? this.enemyTowerID : (int?)null; }
    }
    private bool ShouldSerializeenemyTowerID() { return enemyTowerIDSpecified; }
    private void ResetenemyTowerID() { enemyTowerIDSpecified = false; }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"enemyArmyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string enemyArmyInfo
    {
      // Unlike the int fields, assigning null through this setter clears the value so
      // enemyArmyInfoSpecified becomes false; an absent string reads back as the empty string.
      get { return _enemyArmyInfo ?? ""; }
      set { _enemyArmyInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyArmyInfoSpecified
    {
      get { return _enemyArmyInfo != null; }
      set { if (value == (_enemyArmyInfo == null)) _enemyArmyInfo = value ? this.enemyArmyInfo : (string)null; }
    }
    private bool ShouldSerializeenemyArmyInfo() { return enemyArmyInfoSpecified; }
    private void ResetenemyArmyInfo() { enemyArmyInfoSpecified = false; }

    /// <summary>
    /// FixedSize writes the float as a four-byte fixed32 value; unset reads as 0f.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"magicPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float magicPercent
    {
      get { return _magicPercent ?? default(float); }
      set { _magicPercent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicPercentSpecified
    {
      get { return _magicPercent != null; }
      set { if (value == (_magicPercent == null)) _magicPercent = value ? this.magicPercent : (float?)null; }
    }
    private bool ShouldSerializemagicPercent() { return magicPercentSpecified; }
    private void ResetmagicPercent() { magicPercentSpecified = false; }

    /// <summary>
    /// Required, so a value of 0 is still written and is indistinguishable on read from an explicit
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"canSweepFloor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canSweepFloor
    {
      get { return _canSweepFloor; }
      set { _canSweepFloor = value; }
    }
    /// <summary>
    /// Explicit IExtensible implementation: with createIfMissing false it returns the existing
    /// holder or null, with true it allocates one into extensionObject on first use.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both type and count are required, so each entry always writes two varints even when they are
  /// 0; a negative value takes ten bytes, as with any int32 varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardInfoMsg")]
  public class RewardInfoMsg : pb::IExtensible {
    private int _type;
    private int _count;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Wraps the repeated rewardInfoList so the whole list can be nested as
  /// MsgTowerResponse.sweepRspMsg; an empty list writes an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TowerSweepRspMsg")]
  public class TowerSweepRspMsg : pb::IExtensible {
    private readonly List<global::TowerService.RewardInfoMsg> _rewardInfoList = new List<global::TowerService.RewardInfoMsg>();
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, Name=@"rewardInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::TowerService.RewardInfoMsg> rewardInfoList
    {
      get { return _rewardInfoList; }
    }
  
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Request contract: towerType is mandatory and every other member is optional, and the field
  /// numbers 1, 2, 3, 4, 6 and 7 fix the wire layout regardless of member order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgTowerRequest")]
  public class MsgTowerRequest : pb::IExtensible {
    private readonly List<global::TowerService.TagTowerHeroChange> _enemyHeroChangeList = new List<global::TowerService.TagTowerHeroChange>();
    /// <summary>
    /// Required enum written as a varint of its underlying value; a freshly constructed request
    /// carries default(eTowerType).
    /// </summary>
    private eTowerType _towerType;
    private global::TowerService.TagTowerData _towerData;
    private int? _win;
    private int? _towerID;
    private float? _magicPercent;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"towerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eTowerType towerType
    {
      get { return _towerType; }
      set { _towerType = value; }
    }

    /// <summary>
    /// Nested message that stays null unless assigned; DefaultValue marks null as the default, and
    /// a null towerData is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"towerData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::TowerService.TagTowerData))]
    public global::TowerService.TagTowerData towerData
    {
      get { return _towerData; }
      set { _towerData = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win
    {
      // win reads as 0 when unset, so winSpecified is what separates an explicit 0 from absence.
      get { return _win ?? default(int); }
      set { _win = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winSpecified
    {
      get { return _win != null; }
      set { if (value == (_win == null)) _win = value ? this.win : (int?)null; }
    }
    private bool ShouldSerializewin() { return winSpecified; }
    private void Resetwin() { winSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, Name=@"enemyHeroChangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::TowerService.TagTowerHeroChange> enemyHeroChangeList
    {
      // Same Add-or-Clear rule as the lists in TagTowerData: the list instance is fixed for the
      // object's lifetime.
      get { return _enemyHeroChangeList; }
    }
  
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"towerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int towerID
    {
      get { return _towerID ?? default(int); }
      set { _towerID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool towerIDSpecified
    {
      get { return _towerID != null; }
      set { if (value == (_towerID == null)) _towerID = value ? this.towerID : (int?)null; }
    }
    private bool ShouldSerializetowerID() { return towerIDSpecified; }
    private void ResettowerID() { towerIDSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"magicPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float magicPercent
    {
      get { return _magicPercent ?? default(float); }
      set { _magicPercent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicPercentSpecified
    {
      get { return _magicPercent != null; }
      set { if (value == (_magicPercent == null)) _magicPercent = value ? this.magicPercent : (float?)null; }
    }
    private bool ShouldSerializemagicPercent() { return magicPercentSpecified; }
    private void ResetmagicPercent() { magicPercentSpecified = false; }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// towerType, enemyHeroChangeList and towerID share field numbers 1, 4 and 6 with
  /// MsgTowerRequest, but towerData is field 3 here and 2 there, so the two messages cannot be read
  /// as each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgTowerResponse")]
  public class MsgTowerResponse : pb::IExtensible {
    private readonly List<global::TowerService.TagTowerHeroChange> _enemyHeroChangeList = new List<global::TowerService.TagTowerHeroChange>();
    private eTowerType _towerType;
    private eTowerResultType? _towerResultType;
    private global::TowerService.TagTowerData _towerData;
    private string _awardListStr;
    private int? _towerID;
    private string _armyInfo;
    private string _tipMsg;
    private global::TowerService.TowerSweepRspMsg _sweepRspMsg;
    private pb::IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"towerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eTowerType towerType
    {
      get { return _towerType; }
      set { _towerType = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"towerResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eTowerResultType towerResultType
    {
      // An absent towerResultType reads as TOWER_SUCCESS, so a response that never set a result
      // still looks successful; check towerResultTypeSpecified to know whether a result was sent.
      get { return _towerResultType ?? eTowerResultType.TOWER_SUCCESS; }
      set { _towerResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool towerResultTypeSpecified
    {
      get { return _towerResultType != null; }
      // Setting the flag true on an unset response stores TOWER_SUCCESS, which the getter
      // supplies, and that value is then written.
      set { if (value == (_towerResultType == null)) _towerResultType = value ? this.towerResultType : (eTowerResultType?)null; }
    }
    private bool ShouldSerializetowerResultType() { return towerResultTypeSpecified; }
    private void ResettowerResultType() { towerResultTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"towerData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::TowerService.TagTowerData))]
    public global::TowerService.TagTowerData towerData
    {
      get { return _towerData; }
      set { _towerData = value; }
    }

    [global::ProtoBuf.ProtoMember(4, Name=@"enemyHeroChangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::TowerService.TagTowerHeroChange> enemyHeroChangeList
    {
      get { return _enemyHeroChangeList; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardListStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string awardListStr
    {
      // awardListStr, armyInfo and tipMsg all read as the empty string when absent, and assigning
      // null through their setters clears them.
      get { return _awardListStr ?? ""; }
      set { _awardListStr = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool awardListStrSpecified
    {
      get { return _awardListStr != null; }
      set { if (value == (_awardListStr == null)) _awardListStr = value ? this.awardListStr : (string)null; }
    }
    private bool ShouldSerializeawardListStr() { return awardListStrSpecified; }
    private void ResetawardListStr() { awardListStrSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"towerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int towerID
    {
      get { return _towerID ?? default(int); }
      set { _towerID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool towerIDSpecified
    {
      get { return _towerID != null; }
      set { if (value == (_towerID == null)) _towerID = value ? this.towerID : (int?)null; }
    }
    private bool ShouldSerializetowerID() { return towerIDSpecified; }
    private void ResettowerID() { towerIDSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"armyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string armyInfo
    {
      get { return _armyInfo ?? ""; }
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

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      get { return _tipMsg ?? ""; }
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

    /// <summary>
    /// Nested TowerSweepRspMsg, null and off the wire unless assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sweepRspMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::TowerService.TowerSweepRspMsg))]
    public global::TowerService.TowerSweepRspMsg sweepRspMsg
    {
      get { return _sweepRspMsg; }
      set { _sweepRspMsg = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
