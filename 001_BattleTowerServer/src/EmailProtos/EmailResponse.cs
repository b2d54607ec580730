/*
 * Holds the reply to an email request: a repeated list of EmailInfo entries, plus optional fail
 * text, the echoed request type and a result type. The scalar fields use nullable backing values,
 * and their Specified properties and ShouldSerialize hooks decide whether each goes on the wire.
 * The list always exists and is written only as its elements.
 */
namespace EmailProtos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailResponse")]
  public partial class EmailResponse : global::ProtoBuf.IExtensible
  {
    public EmailResponse() {}

    /// <summary>
    /// Readonly with no setter, so deserialization and callers add to this one instance. An empty
    /// list puts nothing on the wire and reads back as an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EmailProtos.EmailInfo> _emailList = new global::System.Collections.Generic.List<EmailProtos.EmailInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"emailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EmailProtos.EmailInfo> emailList
    {
      get { return _emailList; }
    }

    private string _failResult;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string failResult
    {
      // Returns an empty string when unset, so check failResultSpecified to tell missing failure
      // text from empty failure text.
      get { return _failResult ?? ""; }
      set { _failResult = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool failResultSpecified
    {
      get { return _failResult != null; }
      set { if (value == (_failResult == null)) _failResult = value ? this.failResult : (string)null; }
    }
    private bool ShouldSerializefailResult() { return failResultSpecified; }
    private void ResetfailResult() { failResultSpecified = false; }

    private EmailProtos.EmailRequestType? _requestType;
    /// <summary>
    /// This is tag 3 here, while EmailRequest uses tag 2 for the same enum. Tags are numbered per
    /// message, and changing either number breaks decoding with the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private EmailProtos.EmailResultType? _resultType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EmailProtos.EmailResultType resultType
    {
      // When unset this returns the enum's zero value, which is also what a reader gets when the
      // field is absent. resultTypeSpecified is the only way to tell the two apart.
      get { return _resultType ?? default(EmailProtos.EmailResultType); }
      set { _resultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultTypeSpecified
    {
      get { return _resultType != null; }
      set { if (value == (_resultType == null)) _resultType = value ? this.resultType : (EmailProtos.EmailResultType?)null; }
    }
    private bool ShouldSerializeresultType() { return resultTypeSpecified; }
    private void ResetresultType() { resultTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
