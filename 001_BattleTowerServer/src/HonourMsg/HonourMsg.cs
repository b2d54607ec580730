/*
 * Defines protobuf-net message contracts in the HonourMsg namespace. HonourInfoReq names its kind
 * through the requestType enum and may carry lists of HonourBattle hero-id groups and teams, plus
 * an optional win value. HonourMatchInfo pairs an optional enemyUserId and score with a team list.
 * Reward data nests three deep: HonourRewardInfo lists LevelRewardInfo entries, and each entry
 * lists HonourItem id-and-count pairs. HonourTimesInfo and HonourRuleInfo carry required strings,
 * and HonourTimesInfo adds a ranking list. Required fields are always written, optional ones only
 * when their nullable backing field holds a value, and repeated fields as one tagged entry per
 * element.
 */
namespace HonourMsg
{
  using ProtoBuf;
  
  /// <summary>
  /// Tags 1 to 3 are required and so written on every serialization; rankingList at tag 4 is
  /// repeated and contributes nothing when empty.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="HonourTimesInfo")]
  public class HonourTimesInfo : global::ProtoBuf.IExtensible
  {
    public HonourTimesInfo() {}
    
    private string _weekHonour;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="weekHonour", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string weekHonour
    {
      get { return _weekHonour; }
      set { _weekHonour = value; }
    }

    /// <summary>
    /// Written as a varint 0 or 1 on every serialization, false included, because the field is
    /// required.
    /// </summary>
    private bool _isOpen;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOpen
    {
      get { return _isOpen; }
      set { _isOpen = value; }
    }

    private string _disparkTimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="disparkTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string disparkTimes
    {
      get { return _disparkTimes; }
      set { _disparkTimes = value; }
    }
    /// <summary>
    /// The list is created with the object and has no setter, so protobuf-net fills it by adding to
    /// this instance during deserialization, and callers change its contents rather than replace
    /// it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankService.RankInfo> _rankingList = new global::System.Collections.Generic.List<RankService.RankInfo>();
    [global::ProtoBuf.ProtoMember(4, Name="rankingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankService.RankInfo> rankingList
    {
      get { return _rankingList; }
    }
  
    /// <summary>
    /// Created on demand by Extensible.GetExtensionObject when createIfMissing is true; keeps wire
    /// fields whose tags this contract does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Three required strings under tags 1 to 3; disparkTimes has the same name and type as
  /// HonourTimesInfo's tag 3 but travels as tag 1 here, so the two messages place that value
  /// differently on the wire.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="HonourRuleInfo")]
  public class HonourRuleInfo : global::ProtoBuf.IExtensible
  {
    public HonourRuleInfo() {}
    
    private string _disparkTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="disparkTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string disparkTimes
    {
      get { return _disparkTimes; }
      set { _disparkTimes = value; }
    }

    private string _rewardDescribe;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="rewardDescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rewardDescribe
    {
      get { return _rewardDescribe; }
      set { _rewardDescribe = value; }
    }

    private string _ruleDescribe;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ruleDescribe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ruleDescribe
    {
      get { return _ruleDescribe; }
      set { _ruleDescribe = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// A required id and count pair, each written as a varint; under TwosComplement a negative value
  /// is sign-extended and takes ten bytes.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="HonourItem")]
  public class HonourItem : global::ProtoBuf.IExtensible
  {
    public HonourItem() {}
    
    private int _itemId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }

    /// <summary>
    /// Also required, so a count of 0 is still written.
    /// </summary>
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Every scalar field is optional and backed by a nullable, and the getters hide absence by
  /// returning 0 or string.Empty. An absent minScore or maxScore therefore looks the same as a
  /// bound of 0 unless minScoreSpecified or maxScoreSpecified is read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="LevelRewardInfo")]
  public class LevelRewardInfo : global::ProtoBuf.IExtensible
  {
    public LevelRewardInfo() {}
    
    private int? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set 
      {
        // Changes state only on a real transition: true on an unset level stores 0, false on a set
        // level clears it; e.g. level 5 with levelSpecified set true stays 5.
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net finds this private method by its name pattern and omits tag 1 from the output
    /// when it returns false.
    /// </summary>
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    private string _levelDesc;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="levelDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string levelDesc
    {
      get { return _levelDesc ?? string.Empty; }
      set { _levelDesc = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelDescSpecified
    {
      get { return _levelDesc != null; }
      set 
      {
        // Setting true on an unset levelDesc stores string.Empty, which is then written as a
        // present, zero-length string.
        if (value == (_levelDesc == null))
          _levelDesc = value ? this.levelDesc : (string)null;
      }
    }
    private bool ShouldSerializelevelDesc() { return levelDescSpecified; }
    private void ResetlevelDesc() { levelDescSpecified = false; }
    private int? _minScore;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="minScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minScore
    {
      get { return _minScore ?? default(int); }
      set { _minScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool minScoreSpecified
    {
      get { return _minScore != null; }
      set 
      {
        // With minScore unset, setting the flag true stores 0, so tag 3 is then written with value
        // 0.
        if (value == (_minScore == null))
          _minScore = value ? this.minScore : (int?)null;
      }
    }
    private bool ShouldSerializeminScore() { return minScoreSpecified; }
    private void ResetminScore() { minScoreSpecified = false; }
    private int? _maxScore;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="maxScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxScore
    {
      get { return _maxScore ?? default(int); }
      set { _maxScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxScoreSpecified
    {
      get { return _maxScore != null; }
      set 
      {
        if (value == (_maxScore == null))
          _maxScore = value ? this.maxScore : (int?)null;
      }
    }
    private bool ShouldSerializemaxScore() { return maxScoreSpecified; }
    private void ResetmaxScore() { maxScoreSpecified = false; }
    /// <summary>
    /// Repeated tag 5; each HonourItem is written as its own length-prefixed sub-message, in list
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HonourItem> _honourItems = new global::System.Collections.Generic.List<HonourItem>();
    [global::ProtoBuf.ProtoMember(5, Name="honourItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HonourItem> honourItems
    {
      get { return _honourItems; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Wraps only the repeated LevelRewardInfo list under tag 1, so an empty list adds no fields of
  /// its own to the output.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="HonourRewardInfo")]
  public class HonourRewardInfo : global::ProtoBuf.IExtensible
  {
    public HonourRewardInfo() {}
    private readonly global::System.Collections.Generic.List<LevelRewardInfo> _levelRewardInfo = new global::System.Collections.Generic.List<LevelRewardInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="levelRewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LevelRewardInfo> levelRewardInfo
    {
      get { return _levelRewardInfo; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// A repeated int list under tag 1; without IsPacked each id is written with its own tag and
  /// varint rather than in one packed block.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name="HonourBattle")]
  public class HonourBattle : global::ProtoBuf.IExtensible
  {
    public HonourBattle() {}
    private readonly global::System.Collections.Generic.List<int> _heroId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroId
    {
      get { return _heroId; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, ProtoContract(Name="HonourInfoReq")]
  public class HonourInfoReq : global::ProtoBuf.IExtensible
  {
    public HonourInfoReq() {}
    
    /// <summary>
    /// Required, so the enum is written as its integer varint on every serialization, even when it
    /// holds the zero value.
    /// </summary>
    private eHonourRequestType _requestType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eHonourRequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }
    /// <summary>
    /// Repeated sub-message lists at tags 2 and 3; either may be empty, and then nothing is written
    /// for it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HonourBattle> _honourBattle = new global::System.Collections.Generic.List<HonourBattle>();
    [global::ProtoBuf.ProtoMember(2, Name="honourBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HonourBattle> honourBattle
    {
      get { return _honourBattle; }
    }
  
    private readonly global::System.Collections.Generic.List<PeakArenaService.TeamInfo> _teams = new global::System.Collections.Generic.List<PeakArenaService.TeamInfo>();
    [global::ProtoBuf.ProtoMember(3, Name="teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PeakArenaService.TeamInfo> teams
    {
      get { return _teams; }
    }
  
    /// <summary>
    /// A nullable bool keeps an unsent result apart from false: win reads false when absent, and
    /// winSpecified shows which case applies.
    /// </summary>
    private bool? _win;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool win
    {
      get { return _win ?? default(bool); }
      set { _win = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winSpecified
    {
      get { return _win != null; }
      set 
      {
        // Setting winSpecified true on an unset field stores false, so the message then carries an
        // explicit false under tag 4.
        if (value == (_win == null))
          _win = value ? this.win : (bool?)null;
      }
    }
    private bool ShouldSerializewin() { return winSpecified; }
    private void Resetwin() { winSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, ProtoContract(Name="HonourMatchInfo")]
  public class HonourMatchInfo : global::ProtoBuf.IExtensible
  {
    public HonourMatchInfo() {}
    
    /// <summary>
    /// enemyUserId and score are both optional; an absent enemyUserId reads as string.Empty and an
    /// absent score as 0, so only the Specified flags show whether they were carried.
    /// </summary>
    private string _enemyUserId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="enemyUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string enemyUserId
    {
      get { return _enemyUserId ?? string.Empty; }
      set { _enemyUserId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyUserIdSpecified
    {
      get { return _enemyUserId != null; }
      set 
      {
        if (value == (_enemyUserId == null))
          _enemyUserId = value ? this.enemyUserId : (string)null;
      }
    }
    private bool ShouldSerializeenemyUserId() { return enemyUserIdSpecified; }
    private void ResetenemyUserId() { enemyUserIdSpecified = false; }
    private int? _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set 
      {
        // True on an unset score stores 0; false on a set score clears it; repeating the current
        // state does nothing.
        if (value == (_score == null))
          _score = value ? this.score : (int?)null;
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }
    /// <summary>
    /// Repeated tag 3 of team sub-messages; read-only, created with the object and filled in place
    /// on deserialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PeakArenaService.TeamInfo> _armyTeamInfo = new global::System.Collections.Generic.List<PeakArenaService.TeamInfo>();
    [global::ProtoBuf.ProtoMember(3, Name="armyTeamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PeakArenaService.TeamInfo> armyTeamInfo
    {
      get { return _armyTeamInfo; }
    }
  
    /// <summary>
    /// Stays null until requested with createIfMissing true or until unknown tags arrive during
    /// reading.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
