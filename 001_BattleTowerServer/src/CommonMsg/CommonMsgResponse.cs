/*
 * Protocol-buffer reply contract with an optional integer, an optional text and a required error
 * code. The optional fields use nullable backing values, so an unset field can be told from one
 * set to its default.
 */
namespace CommonMsg {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonMsgResponse")]
  public class CommonMsgResponse : global::ProtoBuf.IExtensible
  {
    private int? _type;
    private string _message;
    private ErrorService.ErrorType _error;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      // An absent type reads as 0; typeSpecified is the only way to tell it from a sent 0.
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // Acts only when the flag changes state: on an unset field, setting true stores 0 so the
      // field is then written, and setting false clears it back to null.
      set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string message
    {
      // Returns "" when absent, and assigning null clears it so messageSpecified turns false.
      get { return _message ?? ""; }
      set { _message = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool messageSpecified
    {
      get { return _message != null; }
      set { if (value == (_message == null)) _message = value ? this.message : (string)null; }
    }
    private bool ShouldSerializemessage() { return messageSpecified; }
    private void Resetmessage() { messageSpecified = false; }

    /// <summary>
    /// Required, so the error code is written on every reply, even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorService.ErrorType error
    {
      get { return _error; }
      set { _error = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
