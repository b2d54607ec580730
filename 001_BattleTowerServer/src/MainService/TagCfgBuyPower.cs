/*
 * Defines a protobuf-net message with three optional ints: needPurse at tag 1, power at tag 2 and
 * times at tag 3. Each is stored as int?, so an unassigned value is left off the wire while its
 * getter returns 0. The Specified properties report and clear presence field by field.
 */
namespace MainService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagCfgBuyPower")]
  public partial class TagCfgBuyPower : global::ProtoBuf.IExtensible
  {
    public TagCfgBuyPower() {}

    /// <summary>
    /// Written as a plain varint: 0 to 127 take one byte, 128 takes two, and any negative value
    /// takes ten.
    /// </summary>
    private int? _needPurse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"needPurse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needPurse
    {
      get { return _needPurse ?? default(int); }
      set { _needPurse = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool needPurseSpecified
    {
      get { return _needPurse != null; }
      // With the field null, setting needPurseSpecified to true stores 0 and marks it present;
      // with the field holding 50, setting it to false makes it null and the 50 is lost.
      set { if (value == (_needPurse == null)) _needPurse = value ? this.needPurse : (int?)null; }
    }
    private bool ShouldSerializeneedPurse() { return needPurseSpecified; }
    private void ResetneedPurse() { needPurseSpecified = false; }

    private int? _power;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power
    {
      get { return _power ?? default(int); }
      set { _power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerSpecified
    {
      get { return _power != null; }
      set { if (value == (_power == null)) _power = value ? this.power : (int?)null; }
    }
    private bool ShouldSerializepower() { return powerSpecified; }
    private void Resetpower() { powerSpecified = false; }

    /// <summary>
    /// Absent and 0 read the same here; a reader must check timesSpecified to know whether a count
    /// was sent.
    /// </summary>
    private int? _times;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times ?? default(int); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified
    {
      get { return _times != null; }
      set { if (value == (_times == null)) _times = value ? this.times : (int?)null; }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
