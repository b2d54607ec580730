/*
 * Carries one optional string, userId, as protobuf tag 1. The backing field stays null until the
 * string is assigned, so a missing userId and an empty one remain distinct on the wire.
 */
namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PraiseSomeoneReqMsg")]
  public partial class PraiseSomeoneReqMsg : global::ProtoBuf.IExtensible
  {
    public PraiseSomeoneReqMsg() {}

    private string _userId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId ?? ""; }
      set { _userId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      // This setter acts only when the requested state differs from the current one. Turning it on
      // while unset stores "", so an empty string is then sent. Turning it off drops the value.
      set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
