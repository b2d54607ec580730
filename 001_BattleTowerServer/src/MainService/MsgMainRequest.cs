/*
 * Defines a protobuf-net request with a single optional field, an EMainServiceType at tag 1,
 * stored as a nullable value so it is written only once assigned.
 */
namespace MainService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMainRequest")]
  public partial class MsgMainRequest : global::ProtoBuf.IExtensible
  {
    public MsgMainRequest() {}

    /// <summary>
    /// An unset type reads as default(EMainServiceType), the value 0; since it is then not written,
    /// a reader also sees 0 and cannot tell it from an explicit 0 without requestTypeSpecified.
    /// </summary>
    private MainService.EMainServiceType? _requestType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MainService.EMainServiceType requestType
    {
      get { return _requestType ?? default(MainService.EMainServiceType); }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (MainService.EMainServiceType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
