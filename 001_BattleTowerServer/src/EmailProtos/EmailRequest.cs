/*
 * Carries an email request as a protobuf message with two optional fields: an email id string and
 * a request type enum. Each field keeps a nullable backing value, so whether it is present is
 * tracked apart from its value. The getter turns null into an empty string or the enum's zero
 * value. The Specified property and the ShouldSerialize and Reset hooks read or clear presence,
 * and only fields with a non-null backing value are written.
 */
namespace EmailProtos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailRequest")]
  public partial class EmailRequest : global::ProtoBuf.IExtensible
  {
    public EmailRequest() {}

    private string _emailId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailId
    {
      get { return _emailId ?? ""; }
      set { _emailId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool emailIdSpecified
    {
      get { return _emailId != null; }
      // Acts only when the requested state differs from the current one. On a fresh object,
      // setting emailIdSpecified to true stores the getter's empty string, so an empty field is
      // then written. Setting it to false drops the value back to null.
      set { if (value == (_emailId == null)) _emailId = value ? this.emailId : (string)null; }
    }
    private bool ShouldSerializeemailId() { return emailIdSpecified; }
    private void ResetemailId() { emailIdSpecified = false; }

    private EmailProtos.EmailRequestType? _requestType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EmailProtos.EmailRequestType requestType
    {
      get { return _requestType ?? default(EmailProtos.EmailRequestType); }
      set { _requestType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestTypeSpecified
    {
      get { return _requestType != null; }
      set { if (value == (_requestType == null)) _requestType = value ? this.requestType : (EmailProtos.EmailRequestType?)null; }
    }
    private bool ShouldSerializerequestType() { return requestTypeSpecified; }
    private void ResetrequestType() { requestTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
