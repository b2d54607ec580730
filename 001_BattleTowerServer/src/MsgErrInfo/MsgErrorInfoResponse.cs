/*
 * Carries an error message text and an EMsgErrorInfoType code as protobuf-net fields 1 and 2. Each
 * value sits in a nullable backing field, where null means not set. In that case the public getter
 * returns an empty string or the enum's default, while the matching Specified flag and
 * ShouldSerialize method report the field as absent so it is left out when writing.
 */
namespace MsgErrInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgErrorInfoResponse")]
  public partial class MsgErrorInfoResponse : global::ProtoBuf.IExtensible
  {
    public MsgErrorInfoResponse() {}

    private string _msgInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msgInfo
    {
      get { return _msgInfo ?? ""; }
      set { _msgInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool msgInfoSpecified
    {
      get { return _msgInfo != null; }
      // The setter acts only when the flag changes state. Turning it on from unset stores the
      // getter's fallback, so a fresh instance gets msgInfo = "" and writes an empty string.
      // Turning it off clears the field back to null.
      set { if (value == (_msgInfo == null)) _msgInfo = value ? this.msgInfo : (string)null; }
    }
    private bool ShouldSerializemsgInfo() { return msgInfoSpecified; }
    private void ResetmsgInfo() { msgInfoSpecified = false; }

    private MsgErrInfo.EMsgErrorInfoType? _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MsgErrInfo.EMsgErrorInfoType type
    {
      get { return _type ?? default(MsgErrInfo.EMsgErrorInfoType); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (MsgErrInfo.EMsgErrorInfoType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
