/*
 * Describes one PvE activity with three optional ints: copyTpe (tag 1), remainSeconds (tag 2) and
 * remainTimes (tag 3). Each is kept in a nullable field, so unsent values are left off the wire
 * and read back as 0.
 */
namespace PveService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PveActivity")]
  public partial class PveActivity : global::ProtoBuf.IExtensible
  {
    public PveActivity() {}

    /// <summary>
    /// The proto Name matches the property spelling copyTpe. On the wire the field is identified by
    /// number 1, so renaming the property changes its callers but not the binary encoding.
    /// </summary>
    private int? _copyTpe;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"copyTpe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyTpe
    {
      get { return _copyTpe ?? default(int); }
      set { _copyTpe = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool copyTpeSpecified
    {
      get { return _copyTpe != null; }
      set { if (value == (_copyTpe == null)) _copyTpe = value ? this.copyTpe : (int?)null; }
    }
    private bool ShouldSerializecopyTpe() { return copyTpeSpecified; }
    private void ResetcopyTpe() { copyTpeSpecified = false; }

    private int? _remainSeconds;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"remainSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainSeconds
    {
      // A value of 0 and an absent field read the same here; only remainSecondsSpecified tells
      // them apart.
      get { return _remainSeconds ?? default(int); }
      set { _remainSeconds = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool remainSecondsSpecified
    {
      get { return _remainSeconds != null; }
      set { if (value == (_remainSeconds == null)) _remainSeconds = value ? this.remainSeconds : (int?)null; }
    }
    private bool ShouldSerializeremainSeconds() { return remainSecondsSpecified; }
    private void ResetremainSeconds() { remainSecondsSpecified = false; }

    private int? _remainTimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainTimes
    {
      get { return _remainTimes ?? default(int); }
      set { _remainTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool remainTimesSpecified
    {
      get { return _remainTimes != null; }
      // Turning this on with no value present stores 0, which causes remainTimes 0 to be written.
      // Turning it off when a count is set discards the count.
      set { if (value == (_remainTimes == null)) _remainTimes = value ? this.remainTimes : (int?)null; }
    }
    private bool ShouldSerializeremainTimes() { return remainTimesSpecified; }
    private void ResetremainTimes() { remainTimesSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
