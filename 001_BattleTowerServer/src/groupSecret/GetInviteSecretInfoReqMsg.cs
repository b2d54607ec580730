/*
 * Describes a protobuf-net message with an optional string id under tag 1 and an optional long
 * time under tag 2. Each has its own nullable field, Specified flag and ShouldSerialize method, so
 * a sender may send either, both or neither.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetInviteSecretInfoReqMsg")]
  public partial class GetInviteSecretInfoReqMsg : global::ProtoBuf.IExtensible
  {
    public GetInviteSecretInfoReqMsg() {}

    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (string)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// The code sets no unit or epoch for time; it is a 64-bit varint, and an unset time reads as 0
    /// with timeSpecified false.
    /// </summary>
    private long? _time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long time
    {
      get { return _time ?? default(long); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // As with the id flag, turning this on for an unset time stores 0 and makes tag 2 go out.
      set { if (value == (_time == null)) _time = value ? this.time : (long?)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
