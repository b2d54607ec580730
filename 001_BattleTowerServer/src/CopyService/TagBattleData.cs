/*
 * Describes one tag battle report as a protobuf-net message with two required ints, a repeated
 * hero id list, three optional scalars and an optional nested FortuneResult. Each optional scalar
 * keeps a nullable backing field whose null state means absent. Its Specified property and its
 * ShouldSerialize and Reset methods all read or clear that same field, so the serializer writes
 * only the fields that were set. Getters return a fallback when a field is absent, so callers must
 * check Specified to tell absence from that fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace CopyService
{
 [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagBattleData")]
  public class TagBattleData : global::ProtoBuf.IExtensible
  {
    public TagBattleData() {}
    
    /// <summary>
    /// Required, so it is written on every serialize, zero included. TwosComplement stores it as a
    /// varint, where a negative value takes ten bytes.
    /// </summary>
    private int _battleClearingTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleClearingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleClearingTime
    {
      get { return _battleClearingTime; }
      set { _battleClearingTime = value; }
    }
    private int _levelId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelId
    {
      get { return _levelId; }
      set { _levelId = value; }
    }
    /// <summary>
    /// Getter-only readonly list: change it with Add or Clear. On decode, protobuf-net adds entries
    /// to this existing instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _heroId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> heroId
    {
      get { return _heroId; }
    }
  
    private int? _starLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starLevel
    {
      get { return _starLevel ?? default(int); }
      set { _starLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool starLevelSpecified
    {
      get { return _starLevel != null; }
      // Changes state only when the flag differs. Setting true on an unset field stores 0, the
      // getter's fallback, which is then serialized; setting false nulls it.
      set { if (value == (_starLevel == null)) _starLevel = value ? this.starLevel : (int?)null; }
    }
    private bool ShouldSerializestarLevel() { return starLevelSpecified; }
    private void ResetstarLevel() { starLevelSpecified = false; }

    private EBattleStatus? _battleStatus;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EBattleStatus battleStatus
    {
      // An absent status reads as WIN, the same as an explicit WIN, so only battleStatusSpecified
      // shows whether the sender set it.
      get { return _battleStatus ?? EBattleStatus.WIN; }
      set { _battleStatus = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleStatusSpecified
    {
      get { return _battleStatus != null; }
      set { if (value == (_battleStatus == null)) _battleStatus = value ? this.battleStatus : (EBattleStatus?)null; }
    }
    private bool ShouldSerializebattleStatus() { return battleStatusSpecified; }
    private void ResetbattleStatus() { battleStatusSpecified = false; }

    private int? _fightTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fightTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightTime
    {
      get { return _fightTime ?? default(int); }
      set { _fightTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightTimeSpecified
    {
      get { return _fightTime != null; }
      set { if (value == (_fightTime == null)) _fightTime = value ? this.fightTime : (int?)null; }
    }
    private bool ShouldSerializefightTime() { return fightTimeSpecified; }
    private void ResetfightTime() { fightTimeSpecified = false; }

    private EBattleStatus? _fightResult;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fightResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EBattleStatus fightResult
    {
      // Shares the EBattleStatus type and the WIN fallback with battleStatus, but as field 7 it is
      // set, sent and read independently.
      get { return _fightResult ?? EBattleStatus.WIN; }
      set { _fightResult = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightResultSpecified
    {
      get { return _fightResult != null; }
      set { if (value == (_fightResult == null)) _fightResult = value ? this.fightResult : (EBattleStatus?)null; }
    }
    private bool ShouldSerializefightResult() { return fightResultSpecified; }
    private void ResetfightResult() { fightResultSpecified = false; }

    /// <summary>
    /// A reference type needs no Specified flag: null means absent and is skipped on write, and
    /// DefaultValue(null) marks null as the default.
    /// </summary>
    private FortuneResult _fortuneResult = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fortuneResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FortuneResult fortuneResult
    {
      get { return _fortuneResult; }
      set { _fortuneResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
