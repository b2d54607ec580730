/*
 * Request message carrying a content string (field 1) and an eSettingRequestType (field 2) for
 * protobuf-net. Presence is tracked by whether each nullable backing field is null. Reading an
 * unset field yields "" or the enum default, so callers that must tell absent from default check
 * contentSpecified or requestTypeSpecified.
 */
namespace PlayerSetting
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSettingRequest")]
  public partial class MsgSettingRequest : global::ProtoBuf.IExtensible
  {
    public MsgSettingRequest() {}

    private string _content;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content ?? ""; }
      set { _content = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contentSpecified
    {
      get { return _content != null; }
      set { if (value == (_content == null)) _content = value ? this.content : (string)null; }
    }
    private bool ShouldSerializecontent() { return contentSpecified; }
    private void Resetcontent() { contentSpecified = false; }

    private PlayerSetting.eSettingRequestType? _requestType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PlayerSetting.eSettingRequestType requestType
    {
      get { return _requestType ?? default(PlayerSetting.eSettingRequestType); }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      // Setting the flag to true on an unset field stores default(eSettingRequestType) explicitly,
      // so it is written even though it equals the default. A repeated true, or a false on an
      // already unset field, changes nothing.
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (PlayerSetting.eSettingRequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    /// <summary>
    /// Holds incoming fields not declared in this class; Extensible.GetExtensionObject creates it
    /// only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
