/*
 * Describes a sign request as a protobuf message with a required request type and an optional sign
 * id. The id's presence is tracked separately from its value, and unknown fields are kept in an
 * extension object.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace SignService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSignRequest")]
  public class MsgSignRequest : global::ProtoBuf.IExtensible
  {
    public MsgSignRequest() {}
    
    private SignService.ERequestType _requestType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SignService.ERequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }
    private string _signId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string signId
    {
      get { return _signId ?? string.Empty; }
      set { _signId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool signIdSpecified
    {
      get { return _signId != null; }
      // Setting true on an unset id stores "", so an empty id is then written; setting false
      // clears it to null so field 2 is omitted.
      set { if (value == (_signId == null)) _signId = value ? this.signId : null; }
    }
    /// <summary>
    /// protobuf-net calls this by name to decide whether to write signId.
    /// </summary>
    private bool ShouldSerializesignId() { return signIdSpecified; }
    private void ResetsignId() { signIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
