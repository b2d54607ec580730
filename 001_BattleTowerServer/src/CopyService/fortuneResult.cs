/*
 * Describes the gold and combat tallies carried in TagBattleData's fortuneResult as a protobuf-net
 * message with five optional fields. Each value sits in a nullable backing field where null means
 * absent. The matching Specified property and the ShouldSerialize and Reset methods all read or
 * clear that field, so unset values are left off the wire. Getters return zero when a value is
 * absent, so a sent zero and a missing value look the same unless the Specified flag is checked.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace CopyService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortuneResult")]
  public class FortuneResult : global::ProtoBuf.IExtensible
  {
    public FortuneResult() {}
    
    private int? _gainGoldCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gainGoldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gainGoldCount
    {
      get { return _gainGoldCount ?? default(int); }
      set { _gainGoldCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainGoldCountSpecified
    {
      get { return _gainGoldCount != null; }
      // Acts only when the flag changes: true on an absent count stores 0 so it gets written, and
      // false removes it. Setting true when a value is already present keeps that value.
      set { if (value == (_gainGoldCount == null)) _gainGoldCount = value ? this.gainGoldCount : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention before writing gainGoldCount; returning false
    /// skips the field.
    /// </summary>
    private bool ShouldSerializegainGoldCount() { return gainGoldCountSpecified; }
    private void ResetgainGoldCount() { gainGoldCountSpecified = false; }

    private float? _gainGoldPercent;
    /// <summary>
    /// FixedSize writes the float as a four-byte fixed32 value rather than a varint; it is the only
    /// non-varint scalar in this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gainGoldPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float gainGoldPercent
    {
      get { return _gainGoldPercent ?? default(float); }
      set { _gainGoldPercent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gainGoldPercentSpecified
    {
      get { return _gainGoldPercent != null; }
      set { if (value == (_gainGoldPercent == null)) _gainGoldPercent = value ? this.gainGoldPercent : (float?)null; }
    }
    private bool ShouldSerializegainGoldPercent() { return gainGoldPercentSpecified; }
    private void ResetgainGoldPercent() { gainGoldPercentSpecified = false; }

    /// <summary>
    /// For example, assigning 0 makes totalHurtSpecified true and 0 is sent, whereas never
    /// assigning it sends nothing.
    /// </summary>
    private int? _totalHurt;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalHurt
    {
      get { return _totalHurt ?? default(int); }
      set { _totalHurt = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalHurtSpecified
    {
      get { return _totalHurt != null; }
      set { if (value == (_totalHurt == null)) _totalHurt = value ? this.totalHurt : (int?)null; }
    }
    private bool ShouldSerializetotalHurt() { return totalHurtSpecified; }
    private void ResettotalHurt() { totalHurtSpecified = false; }

    private int? _killMonsterCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killMonsterCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonsterCount
    {
      get { return _killMonsterCount ?? default(int); }
      set { _killMonsterCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killMonsterCountSpecified
    {
      get { return _killMonsterCount != null; }
      set { if (value == (_killMonsterCount == null)) _killMonsterCount = value ? this.killMonsterCount : (int?)null; }
    }
    private bool ShouldSerializekillMonsterCount() { return killMonsterCountSpecified; }
    private void ResetkillMonsterCount() { killMonsterCountSpecified = false; }

    private int? _deductGoldCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deductGoldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deductGoldCount
    {
      get { return _deductGoldCount ?? default(int); }
      set { _deductGoldCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deductGoldCountSpecified
    {
      get { return _deductGoldCount != null; }
      set { if (value == (_deductGoldCount == null)) _deductGoldCount = value ? this.deductGoldCount : (int?)null; }
    }
    private bool ShouldSerializedeductGoldCount() { return deductGoldCountSpecified; }
    private void ResetdeductGoldCount() { deductGoldCountSpecified = false; }
    /// <summary>
    /// Holds wire fields that match no ProtoMember here, so they are kept when the message is
    /// written again. The object is created on demand when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
