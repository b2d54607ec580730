/*
 * Defines a protobuf-net message with two optional fields, an int at tag 1 and a string at tag 2.
 * Unset fields stay null and are skipped when writing, while their getters return 0 or "". The
 * Specified properties report and clear presence.
 */
namespace GroupCopyCmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyDonateData")]
  public partial class GroupCopyDonateData : global::ProtoBuf.IExtensible
  {
    public GroupCopyDonateData() {}

    private int? _donateTime;
    /// <summary>
    /// TwosComplement writes a plain varint: 0 to 127 take one byte, while a negative value such as
    /// -1 takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"donateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int donateTime
    {
      get { return _donateTime ?? default(int); }
      set { _donateTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool donateTimeSpecified
    {
      get { return _donateTime != null; }
      set { if (value == (_donateTime == null)) _donateTime = value ? this.donateTime : (int?)null; }
    }
    private bool ShouldSerializedonateTime() { return donateTimeSpecified; }
    private void ResetdonateTime() { donateTimeSpecified = false; }

    private string _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string level
    {
      get { return _level ?? ""; }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      // Turning presence on while unset stores "", so an empty level is sent; turning it off
      // discards the current text.
      set { if (value == (_level == null)) _level = value ? this.level : (string)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
