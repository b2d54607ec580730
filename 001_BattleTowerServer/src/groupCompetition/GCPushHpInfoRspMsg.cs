/*
 * Carries two hp percentages and an index as one protobuf message. Each optional field is held as
 * a nullable, so its absence survives a round trip. An absent field reads as 0 or 0.0, so a
 * consumer that must tell "not sent" from "zero" has to check the matching Specified flag. That
 * flag is also what ShouldSerialize hands to protobuf-net when it chooses which fields to write.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCPushHpInfoRspMsg")]
  public partial class GCPushHpInfoRspMsg : global::ProtoBuf.IExtensible
  {
    public GCPushHpInfoRspMsg() {}

    private float? _enemyHpPercent;
    /// <summary>
    /// FixedSize writes the float as four raw bytes after the tag, so every present value costs the
    /// same space, 0 included.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enemyHpPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float enemyHpPercent
    {
      get { return _enemyHpPercent ?? default(float); }
      set { _enemyHpPercent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyHpPercentSpecified
    {
      get { return _enemyHpPercent != null; }
      set { if (value == (_enemyHpPercent == null)) _enemyHpPercent = value ? this.enemyHpPercent : (float?)null; }
    }
    private bool ShouldSerializeenemyHpPercent() { return enemyHpPercentSpecified; }
    private void ResetenemyHpPercent() { enemyHpPercentSpecified = false; }

    private int? _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index ?? default(int); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      // Turning this on for an absent index stores 0 and marks it present; turning it off makes it
      // absent, so the next serialization leaves it out.
      set { if (value == (_index == null)) _index = value ? this.index : (int?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }

    private float? _mineHpPercent;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mineHpPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float mineHpPercent
    {
      get { return _mineHpPercent ?? default(float); }
      set { _mineHpPercent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mineHpPercentSpecified
    {
      get { return _mineHpPercent != null; }
      // Same rule as enemyHpPercentSpecified: turning it on when absent stores 0.0, and turning it
      // off makes the field absent again.
      set { if (value == (_mineHpPercent == null)) _mineHpPercent = value ? this.mineHpPercent : (float?)null; }
    }
    private bool ShouldSerializemineHpPercent() { return mineHpPercentSpecified; }
    private void ResetmineHpPercent() { mineHpPercentSpecified = false; }

    /// <summary>
    /// Keeps unknown incoming fields so they are written back out; protobuf-net creates it lazily
    /// when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
