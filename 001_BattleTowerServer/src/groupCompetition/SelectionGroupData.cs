/*
 * Describes one group in a selection ranking as a protobuf message with four optional fields:
 * fighting, name, ranking and upNum. It is used both for SelectionRspData.ownGroupData and for
 * each entry of SelectionRspData.rankings, so a change here alters both. Each field keeps its
 * presence in a nullable backing field, and an absent number reads as 0.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelectionGroupData")]
  public partial class SelectionGroupData : global::ProtoBuf.IExtensible
  {
    public SelectionGroupData() {}

    /// <summary>
    /// fighting is signed and varint-encoded: values up to 127 take one byte, larger ones more, and
    /// any negative value ten.
    /// </summary>
    private int? _fighting;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fighting
    {
      get { return _fighting ?? default(int); }
      set { _fighting = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fightingSpecified
    {
      get { return _fighting != null; }
      set { if (value == (_fighting == null)) _fighting = value ? this.fighting : (int?)null; }
    }
    private bool ShouldSerializefighting() { return fightingSpecified; }
    private void Resetfighting() { fightingSpecified = false; }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // An absent name reads as an empty string, so only nameSpecified shows whether a name was
      // sent.
      get { return _name ?? ""; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private int? _ranking;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ranking
    {
      // An unset ranking reads as 0, so only rankingSpecified tells a missing ranking from one
      // sent as 0.
      get { return _ranking ?? default(int); }
      set { _ranking = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankingSpecified
    {
      get { return _ranking != null; }
      set { if (value == (_ranking == null)) _ranking = value ? this.ranking : (int?)null; }
    }
    private bool ShouldSerializeranking() { return rankingSpecified; }
    private void Resetranking() { rankingSpecified = false; }

    /// <summary>
    /// upNum follows the same rule: it reads as 0 when absent and becomes present only once
    /// assigned or flagged through upNumSpecified.
    /// </summary>
    private int? _upNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"upNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upNum
    {
      get { return _upNum ?? default(int); }
      set { _upNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool upNumSpecified
    {
      get { return _upNum != null; }
      // Example: with upNum absent, setting this true stores 0 and serialization then writes tag 4
      // with value 0; setting it false afterwards makes upNum absent again.
      set { if (value == (_upNum == null)) _upNum = value ? this.upNum : (int?)null; }
    }
    private bool ShouldSerializeupNum() { return upNumSpecified; }
    private void ResetupNum() { upNumSpecified = false; }

    /// <summary>
    /// Unknown fields on each group entry are kept here and re-emitted on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
